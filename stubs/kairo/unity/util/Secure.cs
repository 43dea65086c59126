// Stand-ins for the maker's tamper-resistant values (kairo.unity.util.SecureInt/SecureString):
// here they simply hold the value.
namespace kairo.unity.util
{
	public partial class SecureInt
	{
		private int value_;
		public SecureInt() { }
		public SecureInt(int value) { value_ = value; }
		public int Get() { return value_; }
		public void Set(int value) { value_ = value; }
		public override string ToString() { return value_.ToString(); }
	}

	public partial class SecureString
	{
		private readonly string value_;
		public SecureString(string value) { value_ = value; }
		public static SecureString ValueOf(string value) { return new SecureString(value); }
		public static string ToString(SecureString s) { return s == null ? null : s.value_; }
		public bool EndsWith(string end) { return value_ != null && value_.EndsWith(end, System.StringComparison.Ordinal); }
		public bool Equals(string s) { return value_ == s; }
		public override string ToString() { return value_; }
	}

	public static partial class StringExtensions
	{
		// The string with JSON's special characters escaped.
		public static string Escape(this string s)
		{
			return s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t");
		}
	}
}
