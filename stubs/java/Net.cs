// Stand-in for the maker's Java compatibility layer (java.net): URL encoding in UTF-8.
namespace java.net
{
	public static partial class URLEncoder
	{
		public static string Encode(string s) { return System.Net.WebUtility.UrlEncode(s ?? ""); }
	}

	public static partial class URLDecoder
	{
		public static string Decode(string s) { return System.Net.WebUtility.UrlDecode(s ?? ""); }
	}
}
