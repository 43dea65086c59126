using kairo.unity.form;
using kairo.unity.ui;
using fukuya.main;

namespace form
{
	/// <summary>
	/// The title. Select opens the save-data menu (SubForm 9); its result_ is read when the
	/// title is on top again: 0 goes on with the saved game, 1 starts a new one, 2 deletes the
	/// save. Both games go on in apdat_.frmGame_.
	/// </summary>
	public class TitleForm : MyFormBase
	{
		AppData apdat_;
		Canvas canvas_;
		SubForm saveMenu_;

		public TitleForm() : base(1)
		{
		}

		/// <summary>
		/// The start's call: makes the shop form and the title (apdat_.frmGame_, frmTitle_) and
		/// shows the title.
		/// </summary>
		public static bool Open()
		{
			AppData apdat = AppData.GetInstance();
			apdat.frmGame_ = new GameForm();
			apdat.frmTitle_ = new TitleForm();
			return FormManager.GetInstance().ChangeCurrentForm(apdat.frmTitle_, true);
		}

		public override bool Init()
		{
			base.Init();
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			saveMenu_ = null;
			SetSoftLabel(AppData.softLabels_[10], AppData.softLabels_[19]);
			return true;
		}

		public override bool Update()
		{
			base.Update();
			if (saveMenu_ != null) {
				int result = saveMenu_.result_;
				saveMenu_ = null;
				if (result == 0) {
					if (apdat_.LoadGame()) {
						return FormManager.GetInstance().ChangeCurrentForm(apdat_.frmGame_, true);
					}
				} else if (result == 1) {
					apdat_.InitializeAppData();
					return FormManager.GetInstance().ChangeCurrentForm(apdat_.frmGame_, true);
				} else if (result == 2) {
					apdat_.DeleteGame();
				}
				return true;
			}
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK) || apdat_.IsPushSoftLabel(10)) {
				saveMenu_ = new SubForm(9);
				return Push(saveMenu_);
			}
			if (apdat_.IsPushSoftLabel(19)) {
				return FormManager.GetInstance().RemoveAllForms();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(LT("決定キーを押してください"), view_.GetGameWidth() / 2, view_.GetGameHeight() * 2 / 3, 2);
		}
	}
}
