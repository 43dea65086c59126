namespace fukuya.cfg
{
	// The app's run-time switches: what the shop view draws and runs, and the update times
	// measured in a debug build (Config.DEBUG and Config.COUNT_ENABLE).
	public static class MyConfig
	{
		public static bool enableEvent_ = true;
		public static bool enableSE_ = true;
		public static bool enableDrawFukidashi_ = true;
		public static bool enableDrawHumanInfo_;
		public static bool enableDrawRoute_;
		public static bool enableDrawUpdateTime_;

		public static long updateTime_;
		public static long timeProgressTime_;
		public static long timeUpdateChip_;
		public static long timeUpdateChip0_;
		public static long timeUpdateChip1_;
		public static long timeUpdateChip2_;
		public static long timeUpdateChip3_;
		public static long timeUpdateClerk_;
		public static long timeUpdateCustomer_;
		public static long timeUpdatePasser_;
	}
}
