// Stand-in for the maker's language layer (kairo.unity.util): the player's language is
// Japanese, the language the game's texts are written in, so texts are shown as they are.
namespace kairo.unity.util
{
	public static partial class Language
	{
		public static string code_ = "ja-JP";
		public static bool Japanese() { return code_ == "ja-JP"; }
		public static bool English() { return code_ == "en-US"; }
		public static string LT(string text) { return text; }
	}

	public static partial class KairoText
	{
		public static string LT(string text) { return Language.LT(text); }
	}
}
