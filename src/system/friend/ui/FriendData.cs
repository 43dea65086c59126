/*
 * Holds the player's friend state and sends the friend requests to the server. Saved values live
 * in friSave_, a SecureProperty whose int slots, single string slot and two binary slots are
 * indexed by the FRISAVE constants. Write packs the history and new-friend lists into the binary
 * slots before serializing, and Load unpacks them again. RefreshFriendList fetches the server list
 * and compares each friend's minute count with the stored history; the growth is added to counters
 * that GetPlayBonus and UpdatePlayTime turn into bonuses. Most requests need a registered name
 * first, and a subclass sets the single instance.
 */
using System;
using java.lang;
using java.util;
using java.io;
using kairo.unity.util;
using kairo.unity.system;

using kairo.unity.system.lineup.ui;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.common.cfg;
using FriendForm = system.form.FriendForm;

namespace system.friend.ui
{
    public abstract class FriendData
    {
        /// <summary>
        /// These default layouts go to SecureProperty: no property slots, FRISAVEI_END int slots,
        /// no long slots, one empty string, and FRISAVEB_END binary slots that JTool.MakeArray
        /// creates with inner size 0.
        /// </summary>
        public static readonly SecureProperty[] defFriSaveP_ = new SecureProperty[0];
        public static readonly int[] defFriSaveI_ = new int[FriendData.FRISAVEI_END];
        public static readonly long[] defFriSaveL_ = new long[0];
        public static readonly String[] defFriSaveS_ = { "" };
        public static readonly  byte[][] defFriSaveB_ = JTool.MakeArray<byte[][]>(new int[] { FRISAVEB_END, 0 });

        public const int FRISAVEP_END = 0;

        /// <summary>
        /// MINUTE_MY counts this player's own minutes. RefreshFriendList adds the same
        /// friend-minute growth to both MINUTE_DIFF and MINUTE_TOTAL, but GetPlayBonus reads only
        /// DIFF. Load copies TOTAL into MINUTE_PREVIOUS.
        /// </summary>
        public  const int FRISAVEI_FLAG              =  0;
	    public  const int FRISAVEI_MINUTE_MY         =  1;
	    public  const int FRISAVEI_MINUTE_PREVIOUS   =  2;	    
	    public	const int FRISAVEI_MINUTE_DIFF	     =  3;
	    public	const int FRISAVEI_MINUTE_TOTAL	     =  4;
	    public	const int FRISAVEI_SAVE_VERSION	     =  5;
	    public	const int FRISAVEI_END               =  6;

        public	const int FRISAVE_FLAG_ABOUT_FRIEND  =  1;

        public	const int FRISAVEL_END               =  0;

        public const int FRISAVES_FRIEND_NAME        =  0;
        public const int FRISAVES_END                =  1;

        /// <summary>
        /// Slot 0 holds the packed history and slot 1 the packed new-friend list;
        /// UnpackFriendBinalyData indexes them as literal 0 and 1, so renumbering must change both
        /// places.
        /// </summary>
        public const int FRISAVEB_FRIEND_HISTORY     =  0;
        public const int FRISAVEB_NEW_FRIEND         =  1;
        public const int FRISAVEB_END                =  2;

        //フレンド名保存用プロパティ
        internal static FriendData instance_;
        public SecureProperty friSave_;

        public abstract void PlayBonus(int value);

        public int FRIEND_MAX = 5;

        //フレンド関連の動作テキスト
        public String INTRODUCTION_APPLY_SUBJECT = KairoText.LT("フレンド申請 お住まい夢物語");
        public String INTRODUCTION_APPLY_TEXT = KairoText.LT("お住まい夢物語for Androidで\nフレンド申請したよ!\n承認してね。");
        public String INTRODUCTION_SUBJECT = KairoText.LT("フレンド申請 お住まい夢物語");
        public String INTRODUCTION_TEXT = KairoText.LT("お住まい夢物語for Androidをインストールして\nフレンドで\nID：「<0>」\nを探してね。\n\nDLはこっちだよ\n") + "http://friends.example/friend/?gm=" + Config.PID + "&dl=store";

        //自分が取得したフレンドの履歴
        private  Vector  friendHistory_ = new Vector();
		public   Vector  friendList_ = new Vector();	//自分フレンド情報登録済みフレンドの情報
        public   Vector  applyList_ = new Vector();	    //自分フレンド情報未登録で申請してきたフレンドの情報
        //自分がフレンド申請をしているフレンドの情報
        public  Vector newFriendList_ = new Vector();

        //時間経過によるボーナスに関する情報
        public  int PLAY_BONUS_INTERVAL_MINUTE = 40;			//時間経過によるプレゼント GetFriendPresent を獲得できるタイミング[分]
	    public  int PLAY_BONUS_MAX             = 20;			//時間経過によるプレゼント GetFriendPresentの最大数
	    public  int PLAY_NEW_FRIEND_BONUS      = 7;			//新しいフレンドがいた場合の GetFriendPresent の数
        /// <summary>
        /// A value of -1 means UpdatePlayTime's per-second timer has not started; playTimeSec_
        /// counts the whole seconds toward the next minute.
        /// </summary>
        private long playTimeBegin_ = -1;
        private long playTimeSec_;

        private bool friendDataUpdated_;            //フレンド情報が更新された
        public bool alreadyCheckPlayTimeBonus_ = false;
        public bool alreadyCheckNewFriendBonus_ = false;

        private Friend randomFriend_;

        public SecureInt previousUpdateMinute_ = new SecureInt(-1);

        internal FriendData()
        {
            this.friSave_ = new SecureProperty(defFriSaveP_, defFriSaveI_, defFriSaveL_, defFriSaveS_, defFriSaveB_);
        }

        public static FriendData GetInstance()
        {
            return instance_;
        }

        public void Init()
        { 
        }

        //保存データを展開
        public void Load(byte[] data)
        {
            this.friSave_ = new SecureProperty(defFriSaveP_, defFriSaveI_, defFriSaveL_, defFriSaveS_, defFriSaveB_);
            this.friSave_.Load(data);
            UnpackFriendBinalyData();
            // After unpacking, the previous-minute slot takes the loaded total, recording the
            // total as of this load.
            this.friSave_.ints[FRISAVEI_MINUTE_PREVIOUS] = new SecureInt(this.friSave_.ints[FRISAVEI_MINUTE_TOTAL]);
        }

        //保存が必要なデータを取得
        public byte[] Write()
        {
            // Packing must come first, because the lists exist only in memory and reach friSave_
            // only through the binary slots; without it ToByteArray would write the bins from the
            // last pack or load.
            PackFriendBinalyData();
            return this.friSave_.ToByteArray();
        }

        //新規ゲームを開始する際に行う初期化処理
        public void NewGame(bool take)
        {
            InitializeData();
        }

        //ゲームデータを読み込んだ際に行う初期化処理
        public void LoadGame(byte[] data)
        {
            InitializeData();
        }

        //ゲームを保存するときに読み込む処理
        public byte[] WriteGame()
        {
            ByteArrayOutputStream os = null;
            try
            {
                os = new ByteArrayOutputStream();
                return os.ToByteArray();
            }
            finally
            {
                if (os != null) os.Close();
                os = null;
            }
        }


        //フレンドデータを保存に使うデータに展開
        private void PackFriendBinalyData()
        {
            ByteArrayOutputStream ostream = null;

            try
            {
                ostream = new ByteArrayOutputStream();
                // Each block is a count followed by that many records in the record's own
                // Serialize order; for example, two history entries give an int 2 and then two
                // ID/minute/state triples.
                int size = friendHistory_.Size();
                StreamUtil.WriteInt(ostream, size);

                for (int i = 0; i < friendHistory_.Size(); i++)
                {
                    FriendPlayTimeData data = (FriendPlayTimeData)friendHistory_.ElementAt(i);
                    data.Serialize(ostream);
                }
                this.friSave_.bins[FRISAVEB_FRIEND_HISTORY] = ostream.ToByteArray();
                ostream.Close();

                ostream = new ByteArrayOutputStream();
                size = newFriendList_.Size();
                StreamUtil.WriteInt(ostream, size);

                for (int i = 0; i < newFriendList_.Size(); i++)
                {
                    Friend data = (Friend)newFriendList_.ElementAt(i);
                    data.Serialize(ostream);
                }
                this.friSave_.bins[FRISAVEB_NEW_FRIEND] = ostream.ToByteArray();

                ostream.Close();
            }
            finally
            {
                if (ostream != null) ostream.Close();
                ostream = null;
            }
        }

        //保存データをフレンドデータに展開
         private void UnpackFriendBinalyData()
        {
            ByteArrayInputStream istream = null;

            // A missing or empty history block makes the method return early, and both in-memory
            // lists then keep their current contents.
            if(this.friSave_.bins[0] == null || this.friSave_.bins[0].Length == 0) return;

            try
            {
                friendHistory_.Clear();
                istream = new ByteArrayInputStream(this.friSave_.bins[0]);

                // The Available check skips a zero-length stream; otherwise the first int is the
                // record count and the records follow back to back.
                if(istream.Available() > 0)
                {
                    int size = StreamUtil.ReadInt(istream);
                    for (int i = 0; i < size; i++)
                    {
                        FriendPlayTimeData data = new FriendPlayTimeData();
                        data.Deserialize(istream);
                        friendHistory_.AddElement(data);
                    }

                }
                istream.Close();

                newFriendList_.Clear();
                istream = new ByteArrayInputStream(this.friSave_.bins[1]);

                if (istream.Available() > 0)
                {
                    int size = StreamUtil.ReadInt(istream);
                    for (int i = 0; i < size; i++)
                    {
                        Friend data = new Friend();
                        data.Deserialize(istream);
                        newFriendList_.AddElement(data);
                    }
                }
                istream.Close();
            }
            finally
            {

            }
        }


        //フレンド情報機能の実装
        #region フレンド情報機能の実装

        //フレンドに登録機能
        public void CgiRegistFriend(String name, long minute)
        {
            // KairoBase.MakeQuery builds each query and the parts are appended to the script path;
            // a minute of -1 is sent as an empty m parameter, and any other value as its decimal
            // text.
            String query_name = KairoBase.MakeQuery("name", name);
            String query_min = KairoBase.MakeQuery("m", minute == -1 ? "" : JString.ValueOf(minute));
            KairoBase.Connect("friend/regist_friend.php" + query_name + query_min);
        }

        //フレンド申請IDを使ってフレンド情報取得
        public virtual Vector CgiGetFriendList()
        {
			// Both lists are emptied first so they reflect only this response; on an empty reply
			// they stay empty and the empty friend list is returned.
			friendList_             .RemoveAllElements();
			applyList_              .RemoveAllElements();
			
		    byte[] result = null;
			try
			{
				result = KairoBase.Connect("friend/friend_get.php");
                if (result.Length == 0)
                {
                    return friendList_;
                }

				// The reply is a comma-separated list of Friend lines, each parsed by the Friend
				// string constructor. For example, "A|x|1,B|y|3" puts A in applyList_ and B in
				// friendList_, and entries with any other state go to neither list.
				String[]  friendSt = StringUtil.Split(JString.New(result), ",");
				for(int i = 0 ; i < friendSt.Length ; i++)
				{
					Friend friendOne = new Friend(friendSt[i]);
					if(friendOne.state_.Get() == Friend.STATE_APPLY)
						applyList_.AddElement(friendOne);
					else if(friendOne.state_.Get() == Friend.STATE_FRIEND)
						friendList_.AddElement(friendOne);
				}
				
				return friendList_;
			}
			catch(System.Exception exception)
			{
				// On failure both lists are cleared again before rethrowing, so a partly parsed
				// reply does not stay in them.
				friendList_             .RemoveAllElements();
				applyList_              .RemoveAllElements();
				throw exception;
			}
        }

        //フレンドを検索する
		public Friend CgiSearchFriend(String friendId)
		{
		    // Search, apply, approve and refuse throw a plain exception when no friend name is
		    // registered, while CgiRandomFriend returns null instead.
		    if(!CheckRegistFriend()) throw new System.Exception();
			
            // Only the search trims the ID; apply, approve and refuse send it as given.
            String query = KairoBase.MakeQuery("friendid", friendId.Trim());

            byte[] result = KairoBase.Connect("friend/friend_search.php" + query);
			// An empty reply means no match; otherwise the whole reply is parsed as one Friend
			// line.
			if (result.Length == 0) return null;
			return new Friend(result);
		}

        //フレンドを申請する
        public void CgiApplyFriend(String friendId)
        {
		    if(!CheckRegistFriend()) throw new System.Exception();

            String query_f = KairoBase.MakeQuery("friendid", friendId);
            String query_m = KairoBase.MakeQuery("max", JString.ValueOf(FRIEND_MAX));
            KairoBase.Connect("friend/friend_apply.php" + query_f + query_m);
        }

        //フレンドを承認する
        public void CgiApproveFriend(String friendId)
        {
		    if(!CheckRegistFriend()) throw new System.Exception();
            String query_f = KairoBase.MakeQuery("friendid", friendId);
            String query_m = KairoBase.MakeQuery("max", JString.ValueOf(FRIEND_MAX));
            KairoBase.Connect("friend/friend_approve.php" + query_f + query_m);
        }

        //フレンドを拒否する
        public void CgiRefuseFriend(String friendId)
        {
		    if(!CheckRegistFriend()) throw new System.Exception();
            String query_f = KairoBase.MakeQuery("friendid", friendId);
            KairoBase.Connect("friend/friend_refuse.php" + query_f);
        }

        //ランダムでフレンドを取得する
		public Friend CgiRandomFriend()
		{
		    // Without a registered name this returns null rather than throwing, and
		    // UpdateRandomFriend then stores no random friend.
		    if(!CheckRegistFriend()) return null;
            
            byte[] result = KairoBase.Connect("friend/friend_random.php");
			if (result.Length == 0) return null;
			return new Friend(result);
		}
        #endregion

        //フレンドIDを取得 
        public String GetFriendName()
        {
            // Returns the registered name kept in the save string slot; the ID itself comes from
            // KairoBase through GetFriendID.
            return SecureString.ToString(this.friSave_.strs[FriendData.FRISAVES_FRIEND_NAME]);
        }

        public String GetFriendID()
        {
            KairoBase instance = KairoBase.GetInstance();
            // Gives an empty string while KairoBase has no instance.
            if (instance == null) return "";
            return instance.GetFriendId();
        }

        //フレンド名をセット
        public void SetFriendName(String name)
        {
            this.friSave_.strs[FriendData.FRISAVES_FRIEND_NAME] = SecureString.ValueOf(name);
        }

        //フレンド名を登録しているか
        public bool CheckRegistFriend()
        {
            // A name counts as registered when string slot 0 (FRISAVES_FRIEND_NAME) holds a
            // non-null value of non-zero length.
            return (this.friSave_.strs[0] != null && this.friSave_.strs[0].Length() > 0);
        }

        //プレゼントのもらえる数を取得
        public int GetPlayBonus()
        {
            // A zero max or a zero interval turns the bonus off and also keeps the division below
            // from dividing by zero.
            if (PLAY_BONUS_MAX == 0 || PLAY_BONUS_INTERVAL_MINUTE == 0) return 0;

            // One bonus is given per full interval of accumulated friend minutes, up to the cap.
            // With interval 40 and max 20, a diff of 95 gives 2, and a diff of 900 gives 22, which
            // is capped to 20.
            int bonus = this.friSave_.ints[FRISAVEI_MINUTE_DIFF].Get() / PLAY_BONUS_INTERVAL_MINUTE;

            if (bonus > PLAY_BONUS_MAX) bonus = PLAY_BONUS_MAX;

            return bonus;
        }

        //リフレッシュ後プレイした時間を保存
        public void RefreshFriendList()
        {
            // Does nothing, and fetches nothing, until a friend name is registered.
            if (!CheckRegistFriend()) return;

            try
            {
                // The updated flag is cleared first and set again only when a listed entry has no
                // history record.
                this.friendDataUpdated_ = false;
                this.CgiGetFriendList();

                int playTime = 0;

                // Accepted friends and incoming requests are merged so that both are matched
                // against the history.
                Vector allFriendList = new Vector();

                for (int i = 0; i < this.friendList_.Size(); i++) allFriendList.AddElement(this.friendList_.ElementAt(i));
                for (int i = 0; i < this.applyList_.Size(); i++) allFriendList.AddElement(this.applyList_.ElementAt(i));

                for (int i = 0; i < allFriendList.Size(); i++)
                {
                    Friend friend = (Friend)allFriendList.ElementAt(i);
                    bool flg = false;

                    for (int j = 0; j < this.friendHistory_.Size(); j++)
                    {
                        FriendPlayTimeData data = (FriendPlayTimeData)this.friendHistory_.ElementAt(j);
                        // For a known accepted friend, only the increase over the stored minute
                        // count is added, and a drop adds nothing: stored 100 and now 130 adds 30,
                        // while now 90 adds 0. The stored minute is replaced in both cases. The
                        // stored state follows the server for every known entry.
                        if (friend.friendId_.Equals(data.friendId_))
                        {
                            flg = true;
                            if (friend.state_.Get() == Friend.STATE_FRIEND)
                            {
                                int diffTime = friend.minute_.Get() - data.minute_.Get();
                                if (diffTime > 0)
                                {
                                   playTime += diffTime;
                                }
                                data.minute_ = new SecureInt(friend.minute_);
                            }
                            data.state_ = new SecureInt(friend.state_);
                            break;
                        }
                    }

                    // An unknown accepted friend is added to the history and queued in
                    // newFriendList_, and its full minute count counts as new play time. An
                    // unknown request is not stored, so it sets the updated flag again on each
                    // refresh until it is accepted.
                    if (!flg)
                    {
                        if (friend.state_.Get() == Friend.STATE_FRIEND)
                        {
                            FriendPlayTimeData data = new FriendPlayTimeData(SecureString.ToString(friend.friendId_), friend.minute_.Get(), friend.state_.Get());
                            this.friendHistory_.AddElement(data);
                            playTime += friend.minute_.Get();
                            this.newFriendList_.AddElement(friend);
                        }

                        this.friendDataUpdated_ = true;
                    }
                }

                //プレイ時間更新処理
                this.friSave_.ints[FRISAVEI_MINUTE_DIFF] = new SecureInt(this.friSave_.ints[FRISAVEI_MINUTE_DIFF].Get() + playTime);
                // Both counters grow by the same amount.
                this.friSave_.ints[FRISAVEI_MINUTE_TOTAL] = new SecureInt(this.friSave_.ints[FRISAVEI_MINUTE_TOTAL].Get() + playTime);

                // History entries marked as friends but absent from the fetched friend list get
                // state -1, so they stop counting. If such a friend returns, its growth is
                // measured from the last stored count.
                for (int i = 0; i < this.friendHistory_.Size(); i++)
                {
                    FriendPlayTimeData data = (FriendPlayTimeData)this.friendHistory_.ElementAt(i);
                    if (data.state_.Get() != Friend.STATE_FRIEND) continue;

                    bool flg = false;
                    for (int j = 0; j < this.friendList_.Size(); j++)
                    {
                        Friend friend = (Friend)this.friendList_.ElementAt(j);
                        if (data.friendId_.Equals(friend.friendId_))
                        {
                            flg = true;
                            break;
                        }
                    }
                    if (!flg) data.state_ = new SecureInt(-1);
                }

                KairoBase instance = KairoBase.GetInstance();
			    // KairoBase's Save is called only after the counters and history have been
			    // updated.
			    instance.Save();
            }
            catch (System.Exception exception)
            {
                if(Config.PRINT) Log.Info(exception);
                // On failure the updated flag is cleared before rethrowing, so IsFriendDataUpdated
                // reports false.
                this.friendDataUpdated_ = false;
                throw exception;
            }
        }

        public bool UpdateRandomFriend()
        {
            Friend friend = null;
            try
            {
                // Any error is logged only when Config.PRINT is set, and it leaves the random
                // friend null.
                friend = this.CgiRandomFriend();
            }
            catch (System.Exception exception)
            {
                if (Config.PRINT) Log.Info(exception);
            }

            // The previous random friend is replaced even when the fetch failed or returned
            // nothing.
            this.randomFriend_ = friend;

            return (this.randomFriend_ != null);
        }

        public bool ExistRandomFriend()
        {
            return (this.randomFriend_ != null);
        }

        public Friend GetRandomFriend()
        {
            return this.randomFriend_;
        }

        //フレンドの背景表示を作成(ランダムフレンド履歴で使用)
        private static void DrawGradation(Graphics g, int dx, int dy, int sx, int sy, int w, int h,
		    int sr, int sg, int sb, int dr, int dg, int db)
	    {
		    if (w <= 0 || h <= 0)
		    {
			    return;
		    }

		    int	x	= dx;
		    int	INC	= 4;
		    int	y	= dy;
		    int	x_	= dx + w;
		    int	y_	= dy + h;

		    // The colour moves from (sr,sg,sb) toward (dr,dg,db) in h/4+1 equal steps. sy starts
		    // the colour (sy/4, integer division) steps along, so a band drawn from an offset
		    // continues the colours of a larger gradient.
		    double	DR	= (dr - sr) / (h / INC + 1.0);
		    double	DG	= (dg - sg) / (h / INC + 1.0);
		    double	DB	= (db - sb) / (h / INC + 1.0);
		    double	R	= sr + sy / INC * DR;
		    double	G	= sg + sy / INC * DG;
		    double	B	= sb + sy / INC * DB;

		    while (y < y_)
		    {
			    // Each channel is clamped to 0..255, since the start offset can carry it past the
			    // end colour.
			    R = R > 255 ? 255 : R;
			    R = R < 0 ? 0 : R;
			    G = G > 255 ? 255 : G;
			    G = G < 0 ? 0 : G;
			    B = B > 255 ? 255 : B;
			    B = B < 0 ? 0 : B;
			    g.SetColor(Graphics.GetColorOfRGB((int)R, (int)G, (int)B));
			    int	hh;
			    // The area is filled top to bottom in bands of 4 pixels. The first band is sy%4
			    // high so that later bands line up with the 4-pixel grid, and the last band is cut
			    // to fit. For example, h 10 and sy 6 give bands of 2, 4 and 4.
			    if (y == dy && sy % INC != 0)
			    {
				    hh = sy % INC;
			    }
			    else
			    {
				    if (y + INC > y_)
				    {
					    hh = y_ - y;
				    }
				    else
				    {
					    hh = INC;
				    }
			    }
			    g.FillRect((float)(x), (float)(y), (float)(w), (float)(hh));
			    y += hh;
			    R += DR;
			    G += DG;
			    B += DB;
		    }
	    }

        //エディットなどで起動しても固まらないメーラー起動
        public static void ActionSendMail(String subject, String text)
        {
            
           native.AppPlugin.LaunchMailer(subject, text);
        }

        public bool IsFriendDataUpdated()
        {
            return this.friendDataUpdated_;
        }

        //データ使用の初期化
        public void InitializeData()
        {
            // Clears both per-session checks so UpdatePlayTime may push the bonus forms again;
            // NewGame and LoadGame both call this.
            alreadyCheckPlayTimeBonus_ = false;
            alreadyCheckNewFriendBonus_ = false;
        }

        public static bool IsEffectiveRegistName(String name)
        {
            return IsEffectiveRegistName(name, -1);
        }
        /// <summary>
        /// Rejects null, empty and all-whitespace names, names longer than max unless max is -1,
        /// and names whose UTF-8 URL encoding throws or comes out blank. For example, "  " fails,
        /// and a 15-character name fails with max 14.
        /// </summary>
        public static bool IsEffectiveRegistName(String name, int max)
        {
            if (name == null) return false;
            if (name.Length == 0) return false;
            if (name.Trim().Length == 0) return false;
            if (max != -1 && name.Length > max) return false;
            String encode;
            try
            {
                encode = java.net.URLEncoder.Encode(name, "UTF-8");
                if (encode == null) return false;
                if (encode.Length == 0) return false;
                if (encode.Trim().Length == 0) return false;
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        public FriendForm GetCurrentForm()
        {
            return GetCurrentForm(null);
        }

        public FriendForm GetCurrentForm(Friend friend)
        {
            // Picks the form mode: 0, with the given friend attached, when no name is registered;
            // 2 when a name is registered and no friend is given; and 4, with the friend attached,
            // otherwise.
            if (!CheckRegistFriend())
            {
                 FriendForm form = new FriendForm(0);
                 form.friend_ = friend;
                return form;
            }
            else if (friend == null)
            {
                 return new FriendForm(2);
            }
            else
            {
                 FriendForm form = new FriendForm(4);
                 form.friend_ = friend;
                 return form;
            }
        }

        public void UpdatePlayTime()
	    {
		    // Each call that comes more than a second after the last counted one adds exactly one
		    // second, however long the gap was. Every 60 counted seconds add one minute to
		    // MINUTE_MY.
		    long currentTimeMillis = JSystem.CurrentTimeMillis();
		    if (this.playTimeBegin_ == -1)
		    {
			    this.playTimeSec_ = 0;
			    this.playTimeBegin_ = currentTimeMillis;
		    }
            long timeDiffrence = currentTimeMillis - this.playTimeBegin_;
		    if (timeDiffrence > 1000)
		    {
			    this.playTimeSec_++;
			    this.playTimeBegin_ = currentTimeMillis;
		    }
		    if (this.playTimeSec_ >= 60)
		    {
			    this.friSave_.ints[FriendData.FRISAVEI_MINUTE_MY] = new SecureInt(this.friSave_.ints[FriendData.FRISAVEI_MINUTE_MY].Get() + 1);
			    this.playTimeSec_ = 0;
		    }

            FormManager formManager = FormManager.GetInstance();

            // The new-friend form 14 takes priority while new friends are queued; otherwise form
            // 12 is pushed once the diff reaches one interval. This method only reads the
            // already-checked flags, so it pushes again on every call while the condition holds.
            if (!alreadyCheckNewFriendBonus_ && this.newFriendList_.Size() > 0 && this.PLAY_NEW_FRIEND_BONUS > 0)
            {
                formManager.Push(new FriendForm(14));
            }
            else if(!alreadyCheckPlayTimeBonus_ && this.friSave_.ints[FRISAVEI_MINUTE_DIFF].Get() >= PLAY_BONUS_INTERVAL_MINUTE && PLAY_BONUS_INTERVAL_MINUTE > 0)
            {
                formManager.Push(new FriendForm(12));
            }

        }
    }
}
