// Stand-in for the maker's Java compatibility layer (java.lang.Thread): running work on a
// background thread, and giving way to other threads.
using System.Threading;

namespace java.lang
{
	public partial class JThread
	{
		private readonly Thread thread_;

		public JThread(ThreadStart action) { thread_ = new Thread(action) { IsBackground = true }; }
		public void Start() { thread_.Start(); }
		public static void Yield() { Thread.Yield(); }
	}
}
