// Stand-in for the maker's Java compatibility layer (java.lang.Thread): pausing the caller.
namespace java.lang
{
	public partial class JThread
	{
		public static void Sleep(long millis) { System.Threading.Thread.Sleep((int)millis); }
	}
}
