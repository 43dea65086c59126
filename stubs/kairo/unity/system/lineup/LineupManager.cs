// Stand-in for the maker's lineup manager (kairo.unity.system.lineup.ui), which shows the
// maker's other apps: the app's manager (a subclass, one per app) starts it; the list lives on
// the maker's servers, so here starting it is only logged.
using kairo.unity.util;

namespace kairo.unity.system.lineup.ui
{
	public abstract partial class LineupManager
	{
		protected static LineupManager instance_;

		public void Start(int type) { Log.Info("lineup: start " + type); }
	}
}
