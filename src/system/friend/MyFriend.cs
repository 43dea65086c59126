/*
 * Provides the concrete friend-data singleton. GetInstance creates a MyFriend on the first call
 * and stores it in the shared FriendData.instance_ field, so later FriendData.GetInstance calls
 * return the same object. The constructor replaces the base limits and bonus settings and picks
 * the introduction subject and texts by the current language, appending a download address that
 * carries Config.PID. PlayBonus does nothing here, and the friend-list fetch goes straight to the
 * base implementation.
 */
using System;
using java.io;
using system.friend.ui;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;

namespace system.friend
{

    public class MyFriend : FriendData
    {
        internal MyFriend()
        {
            // FriendData reads these values later: FRIEND_MAX is sent as the max query value in
            // apply and approve requests, and the three play-bonus numbers drive GetPlayBonus and
            // the form checks in UpdatePlayTime.
            this.FRIEND_MAX = 5;

            this.PLAY_BONUS_INTERVAL_MINUTE = 40;
            this.PLAY_BONUS_MAX = 20;
            this.PLAY_NEW_FRIEND_BONUS = 7;

            String subject;
            // Both branches set the same four text fields and use one subject for the plain and
            // apply subjects; the <0> marker in the introduction text is not replaced here.
            if (Language.Japanese())
            {
                this.INTRODUCTION_SUBJECT = this.INTRODUCTION_APPLY_SUBJECT = subject = KairoText.LT("フレンド申請 お住まい夢物語");
                this.INTRODUCTION_APPLY_TEXT = KairoText.LT("お住まい夢物語for Androidで\nフレンド申請したよ!\n承認してね。");
                this.INTRODUCTION_TEXT = KairoText.LT("お住まい夢物語for Androidをインストールして\nフレンドで\nID：「<0>」\nを探してね。\n\nDLはこっちだよ\n") +
                    "http://friends.example/friend/?gm=" + kairo.common.cfg.Config.PID + "&dl=store";
            }
            else
            {

                this.INTRODUCTION_SUBJECT = this.INTRODUCTION_APPLY_SUBJECT = subject = KairoText.LT("Friend Request (Dream House Days)"); 
                this.INTRODUCTION_APPLY_TEXT = KairoText.LT("I'd like to be friends in Dream House Days for Android. Please approve my request!");
                this.INTRODUCTION_TEXT = KairoText.LT("Try Dream House Days for Android and search for the ID \"<0>\" to find me.<br><br>You can download the app here:<br>") +
                    "http://friends.example/friend/?gm=" + kairo.common.cfg.Config.PID + "&dl=store";

            }
        }

        public override void PlayBonus(int value)
        {
        }

        public static MyFriend GetInstance()
        {
            // The first GetInstance call on this class makes the instance; until then
            // FriendData.GetInstance returns null.
            if (FriendData.instance_ == null) FriendData.instance_ = new MyFriend();
            return (MyFriend)FriendData.instance_;
        }

		//フレンド申請IDを使ってフレンド情報取得
		public override java.util.Vector CgiGetFriendList()
		{
			return base.CgiGetFriendList();
		}
	}
}
