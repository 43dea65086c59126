// Stand-in for the maker's log (kairo.unity.util.Log): logging an exception.
namespace kairo.unity.util
{
	public static partial class Log
	{
		public static void Info(System.Exception e) { Info(e == null ? "null" : e.ToString()); }
	}
}
