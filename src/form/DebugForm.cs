using fukuya.main;

namespace form
{
	// The debug build's form (Config.DEBUG), opened over the shop; the back label closes it.
	public class DebugForm : MyFormBase
	{
		public DebugForm() : base(3)
		{
			SetSoftLabel(null, AppData.softLabels_[3]);
		}

		public override bool Update()
		{
			if (AppData.GetInstance().IsPushSoftLabel(3)) return Pop();
			return true;
		}
	}
}
