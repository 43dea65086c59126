using kairo.unity.ui;
using kairo.unity.form;
using fukuya.main;

namespace form
{
	/// <summary>
	/// The high score: the best clear points and the shop that made them. Back closes it.
	/// </summary>
	public class RankForm : MyFormBase
	{
		private AppData apdat_;

		public RankForm() : base(5)
		{
		}

		public override bool Init()
		{
			apdat_ = AppData.GetInstance();
			SetSoftLabel(null, AppData.softLabels_[SoftKey.INDEX_BACK]);
			return true;
		}

		public override bool Update()
		{
			if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK)) return Pop();
			return true;
		}

		public override void Draw(Graphics g)
		{
			apdat_.DrawWindow(g, 210, 110, 25, "ハイスコア");
			apdat_.DrawBox(g, 26, 102, 213, 160);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(apdat_.sysSave_.strs[0], 120, 110, 2);
			g.DrawString(AppData.CommaSeparate(apdat_.GetHighScore()) + "P", 120, 130, 2);
		}
	}
}
