using System;
using kairo.unity.form;
using kairo.unity.io;
using kairo.unity.system;
using kairo.unity.ui;
using kairo.unity.util;
using system.friend.ui;
using system.panel;

namespace system.form
{
	/// <summary>
	/// The friend screens FriendData opens, by number: 0 registering the friend name (then the
	/// friend given, if any), 2 the friend list (up and down choose an application, left and right
	/// approving or refusing it), 4 a friend (applying to be friends), 12 the present for friends'
	/// play time, 14 the present for new friends. Select acts, the right soft key closes.
	/// </summary>
	public class FriendForm : FormBase
	{
		public Friend friend_;
		private readonly int type_;
		private string message_ = "";
		// The application chosen on the friend list, and whether select refuses it.
		private int select_;
		private bool refuse_;

		public FriendForm(int type) : base(type)
		{
			type_ = type;
		}

		public override bool Init()
		{
			FriendData data = FriendData.GetInstance();
			SetSoftLabel("決定", "閉じる");
			if (type_ == 2)
			{
				Connect(() => data.RefreshFriendList());
			}
			else if (type_ == 12)
			{
				// The minutes given as presents are used up; the rest count towards the next.
				int bonus = data.GetPlayBonus();
				data.PlayBonus(bonus);
				data.friSave_.ints[FriendData.FRISAVEI_MINUTE_DIFF] = new SecureInt(data.friSave_.ints[FriendData.FRISAVEI_MINUTE_DIFF].Get() - bonus * data.PLAY_BONUS_INTERVAL_MINUTE);
				data.alreadyCheckPlayTimeBonus_ = true;
				message_ = KairoText.LT("フレンドのプレイ時間でプレゼント") + " x" + bonus;
			}
			else if (type_ == 14)
			{
				data.PlayBonus(data.PLAY_NEW_FRIEND_BONUS);
				data.newFriendList_.RemoveAllElements();
				data.alreadyCheckNewFriendBonus_ = true;
				message_ = KairoText.LT("新しいフレンドからプレゼント") + " x" + data.PLAY_NEW_FRIEND_BONUS;
			}
			return true;
		}

		public override bool Update()
		{
			Canvas canvas = Canvas.GetInstance();
			FriendData data = FriendData.GetInstance();
			if (canvas.CheckKeyPulse(SoftKey.KEY_RIGHT)) return Pop();
			if (type_ == 2 && data.applyList_.Size() > 0)
			{
				if (canvas.CheckKeyPulse(CustomKeyCode.KEY_UP)) select_ = (select_ + data.applyList_.Size() - 1) % data.applyList_.Size();
				if (canvas.CheckKeyPulse(CustomKeyCode.KEY_DOWN)) select_ = (select_ + 1) % data.applyList_.Size();
				if (canvas.CheckKeyPulse(CustomKeyCode.KEY_LEFT) || canvas.CheckKeyPulse(CustomKeyCode.KEY_RIGHT)) refuse_ = !refuse_;
			}
			if (!canvas.CheckKeyPulse(CustomKeyCode.KEY_OK) && !canvas.CheckKeyPulse(SoftKey.KEY_LEFT)) return true;
			if (type_ == 0)
			{
				string name = new InputPanel(KairoText.LT("フレンド名"), data.GetFriendName()).Show(canvas);
				if (!FriendData.IsEffectiveRegistName(name, 14)) return true;
				if (!Connect(() => data.CgiRegistFriend(name, data.friSave_.ints[FriendData.FRISAVEI_MINUTE_MY].Get()))) return true;
				data.SetFriendName(name);
				KairoBase.GetInstance().Save();
				// A friend given before the name was registered is shown next.
				if (friend_ != null) return FormManager.GetInstance().ChangeCurrentForm(data.GetCurrentForm(friend_), false);
			}
			else if (type_ == 4)
			{
				if (!Connect(() => data.CgiApplyFriend(SecureString.ToString(friend_.friendId_)))) return true;
			}
			else if (type_ == 2 && data.applyList_.Size() > 0)
			{
				string id = SecureString.ToString(((Friend)data.applyList_.ElementAt(select_)).friendId_);
				if (!Connect(() => { if (refuse_) data.CgiRefuseFriend(id); else data.CgiApproveFriend(id); })) return true;
				message_ = KairoText.LT(refuse_ ? "申請を拒否しました" : "申請を承認しました");
				select_ = 0;
				Connect(() => data.RefreshFriendList());
				return true;
			}
			return Pop();
		}

		// Runs a server call; on failure its error text is shown and false returned.
		private bool Connect(Action call)
		{
			try
			{
				call();
				return true;
			}
			catch (Exception)
			{
				message_ = Http.GetErrorCode() != 0 ? Http.GetErrorText() : KairoText.LT("通信に失敗しました");
				return false;
			}
		}

		public override void Draw(Graphics g)
		{
			FriendData data = FriendData.GetInstance();
			int y = 40;
			g.DrawString(KairoText.LT("フレンド") + " ID:" + data.GetFriendID(), 8, y);
			if (type_ == 0) g.DrawString(KairoText.LT("フレンド名を登録してください"), 8, y += 24);
			if (type_ == 2)
			{
				for (int i = 0; i < data.friendList_.Size(); i++) g.DrawString(SecureString.ToString(((Friend)data.friendList_.ElementAt(i)).name_), 8, y += 24);
				for (int i = 0; i < data.applyList_.Size(); i++) g.DrawString((i == select_ ? "> " : "") + SecureString.ToString(((Friend)data.applyList_.ElementAt(i)).name_) + " " + KairoText.LT("(申請)") + (i == select_ ? " " + KairoText.LT(refuse_ ? "拒否" : "承認") : ""), 8, y += 24);
			}
			if (type_ == 4) g.DrawString(SecureString.ToString(friend_.name_) + " " + KairoText.LT("に申請する"), 8, y += 24);
			g.DrawString(message_, 8, y += 24);
		}
	}
}
