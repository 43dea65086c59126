using kairo.unity.io;

namespace fukuya.main
{
	// Temporary: the one AppData and its saved records, until the AppData core is merged.
	public partial class AppData
	{
		private static AppData instance_;

		public Property save_ = new Property();
		public Property sysSave_ = new Property();

		public static AppData GetInstance()
		{
			if (instance_ == null) instance_ = new AppData();
			return instance_;
		}
	}
}
