// Stand-in for the maker's language layer (kairo.unity.util.Language): texts with values put into
// their marks <0>, <1>, ... (given as an array, or tab-separated).
namespace kairo.unity.util
{
	public static partial class Language
	{
		public static string LT(string text, string[] values) { return StringUtil.Replace(LT(text), string.Join("\t", values)); }
		public static string LT(string text, string values) { return StringUtil.Replace(LT(text), values); }
	}
}
