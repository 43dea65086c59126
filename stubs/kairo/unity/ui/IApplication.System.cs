// Stand-in for the maker's running app (kairo.unity.ui.IApplication): its UI thread is the thread
// that created it (the host's); work asked to run there runs at once on the caller.
using System;
using System.Threading;

namespace kairo.unity.ui
{
	public partial class IApplication
	{
		private readonly Thread uiThread_ = Thread.CurrentThread;

		public bool CheckUiThread() { return Thread.CurrentThread == uiThread_; }
		public object RunOnUiThread(Func<object> func, bool wait) { return func(); }
		public void RunOnUiThread(Action action, bool wait) { action(); }
	}
}
