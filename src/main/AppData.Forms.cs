using kairo.unity.form;
using kairo.unity.ui;
using form;

namespace fukuya.main
{
	// The forms of the app and the soft-key labels they show.
	public partial class AppData
	{
		// Soft-label texts; forms show two of them (left, right) and test them with IsPushSoftLabel.
		public static readonly string[] softLabels_ = {
			"決定", "選択", "はい", "戻る", "いいえ", "閉じる", "前へ", "セーブ", "メニュー", "はじめから",
			"スタート", "公式サイト", "撤去", "切替", "フロア", "詳細", "クリア", "詳細", "メーカー", "終了",
		};

		public GameForm frmGame_;
		public FormBase frmTitle_;

		// True when the soft button that shows label id on the form being updated (else the top form)
		// was pushed this frame.
		public bool IsPushSoftLabel(int id)
		{
			FormBase top = FormManager.GetInstance().GetCurrentForm();
			if (top == null) return false;
			Canvas canvas = Canvas.GetInstance();
			return (top.softLabels_[0] == softLabels_[id] && canvas.CheckKeyPulse(SoftKey.KEY_LEFT))
				|| (top.softLabels_[1] == softLabels_[id] && canvas.CheckKeyPulse(SoftKey.KEY_RIGHT));
		}
	}
}
