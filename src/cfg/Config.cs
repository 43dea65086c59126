namespace kairo.common.cfg
{
	// The app's build settings. This is the Lite build: TRIAL_VERSION stays true (DESIGN.md 8).
	public static class Config
	{
		public const bool TRIAL_VERSION = true;

		public const bool DEBUG = false;
		public const bool DEBUG_CMD = false;
		public const bool DEBUG_FAST = false;
		public const bool SHOW_DEBUG = false;
		public const bool SHOW_FPS = false;
		public const bool PRINT = false;
		public const bool COUNT_ENABLE = false;
		public const bool UNITY_EDITOR = false;

		public const string PID = "fukuya";

		public const int ANDROID = 1;
		public const int IOS = 2;
		public const int APPLI_TYPE = ANDROID;

		// Flags of a billing item.
		public const int CON = 1;
		public const int GAME = 2;
		public const int INVALID = 4;
	}
}
