// Stand-in for java.lang.Integer, the boxed number: what a Vector or an object[] holds.
namespace java.lang
{
	public partial class JInteger
	{
		private readonly int value_;

		public JInteger(int value) { value_ = value; }
		public int IntValue() { return value_; }
	}
}
