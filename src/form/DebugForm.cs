using kairo.unity.form;
using fukuya.main;

namespace form
{
	// The debug build's form (Config.DEBUG), opened over the shop; the back label closes it.
	public class DebugForm : MyFormBase
	{
		public DebugForm() : base(3)
		{
			SetSoftLabel(null, AppData.softLabels_[SoftKey.INDEX_BACK]);
		}

		public override bool Update()
		{
			if (AppData.GetInstance().IsPushSoftLabel(SoftKey.INDEX_BACK)) return Pop();
			return true;
		}
	}
}
