// Stand-in for the maker's tamper-resistant string (kairo.unity.util.SecureString): length and
// comparison by value.
namespace kairo.unity.util
{
	public partial class SecureString
	{
		public int Length() { return value_ == null ? 0 : value_.Length; }
		public bool Equals(SecureString s) { return s != null && value_ == s.value_; }
	}
}
