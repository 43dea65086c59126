// Stand-in for the maker's system dialog ids and soft keys (kairo.unity.ui, kairo.unity.form): the ids are
// indices of the app's soft-label texts (AppData.softLabels_).
namespace kairo.unity.ui
{
	public static partial class DialogForm
	{
		public const int SYSTEM_CANCEL = 3;
		public const int SYSTEM_SAVE = 7;
		public const int SYSTEM_PLAY_NEW = 9;
		public const int SYSTEM_NEW_START = 10;
	}
}

namespace kairo.unity.form
{
	public static partial class SoftKey
	{
		public const int INDEX_BACK = 3;
		// The keys of the left and right soft buttons.
		public const int KEY_LEFT = 1 << 21;
		public const int KEY_RIGHT = 1 << 22;
	}
}
