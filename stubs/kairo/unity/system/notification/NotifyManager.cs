// Stand-in for the maker's notification manager (kairo.unity.system.notification.ui): the app's
// manager (a subclass, one per app) gets the values of the notifications the platform hands over
// (Receive) and takes them from the list it keeps.
using System.Collections.Generic;

namespace kairo.unity.system.notification.ui
{
	public abstract partial class NotifyManager
	{
		protected static NotifyManager instance_;
		private readonly List<string> values_ = new List<string>();

		public abstract void OnNotify();
		public abstract void OnReceiveValue();

		// The platform hands over the values of received notifications.
		public static void Receive(params string[] values)
		{
			if (instance_ == null) return;
			lock (instance_.values_) instance_.values_.AddRange(values);
			instance_.OnNotify();
			instance_.OnReceiveValue();
		}

		public int GetValuesNum() { lock (values_) return values_.Count; }
		public string GetValue(int index) { lock (values_) return values_[index]; }

		public void RemoveValues(int[] indices)
		{
			List<int> sorted = new List<int>(indices);
			sorted.Sort();
			lock (values_) for (int i = sorted.Count - 1; i >= 0; i--) values_.RemoveAt(sorted[i]);
		}
	}
}
