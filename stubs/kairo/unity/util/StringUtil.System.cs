// Stand-in for the maker's string helpers (kairo.unity.util.StringUtil): padding on the left.
namespace kairo.unity.util
{
	public static partial class StringUtil
	{
		// s padded on the left with pad to at least length characters, e.g. ("5", 2, '0') = "05".
		public static string FormatString(string s, int length, char pad) { return (s ?? "").PadLeft(length, pad); }
	}
}
