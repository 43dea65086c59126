// Stand-in for the maker's key codes (kairo.unity.ui.CustomKeyCode): the back key.
namespace kairo.unity.ui
{
	public static partial class CustomKeyCode
	{
		public const int KEY_BACK = 1 << 25;
	}
}
