// Stand-in for the maker's log (kairo.unity.util.Log): an exception is logged as its text.
namespace kairo.unity.util
{
	public static partial class Log
	{
		public static void Info(System.Exception e) { Info(e.ToString()); }
	}
}
