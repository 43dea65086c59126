// Stand-in for the maker's tamper-resistant int (kairo.unity.util.SecureInt): a copy of another.
namespace kairo.unity.util
{
	public partial class SecureInt
	{
		public SecureInt(SecureInt other) { value_ = other == null ? 0 : other.Get(); }
	}
}
