// Stand-in for the maker's Java compatibility layer (java.net.URLEncoder): the charset form
// (UTF-8 is the only one used).
namespace java.net
{
	public static partial class URLEncoder
	{
		public static string Encode(string s, string charset) { return Encode(s); }
	}
}
