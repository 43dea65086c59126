/*
 * Defines two records for friend data, each held in SecureInt and SecureString wrappers. Friend is
 * one friend entry (ID, display name, state, minutes, updated value) and can be built empty, from
 * values, from raw bytes or from a pipe-separated server line. FriendPlayTimeData is the smaller
 * history record of ID, minutes and state. Both write their fields to a stream in a fixed order
 * and read them back in that same order, which FriendData uses to pack its save blocks.
 */
using System;
using java.lang;
using kairo.unity.util;
using java.io;

namespace system.friend.ui
{
	public class Friend        
    {
        /// <summary>
        /// FriendData's list fetch puts state 1 into the apply list and state 3 into the friend
        /// list, and drops any other value such as 2.
        /// </summary>
        public const int STATE_APPLY = 1;
        public const int STATE_APPLY_WAIT = 2;
        public const int STATE_FRIEND = 3;

	    public SecureInt   state_   = new SecureInt();
	    public SecureString   friendId_;
	    public SecureString   name_;
	    public SecureInt minute_ = new SecureInt();
        public SecureInt updated_ = new SecureInt();

		public Friend()
        {
            // A default entry is an incoming request with zero minutes; the ID stays null until
            // the string parse or Deserialize sets it.
            this.friendId_ = null;
            this.name_ = SecureString.ValueOf("");
            this.state_ = new SecureInt(STATE_APPLY);
            this.minute_ = new SecureInt(0);
            this.updated_ = new SecureInt(0);
        }
		
		public Friend(String friendId, String name, int state, int minute, int updated)
		{
			this.friendId_ = SecureString.ValueOf(friendId);
			this.name_ = SecureString.ValueOf(name);
			this.state_ = new SecureInt(state);
			this.minute_ = new SecureInt(minute);
            this.updated_ = new SecureInt(updated);
            // Names carry one trailing backspace character: "abc" becomes "abc\b", and "abc\b" is
            // left unchanged instead of getting a second one.
            if (!this.name_.EndsWith("\b")) this.name_ = SecureString.ValueOf(this.name_ + "\b");
		}
		
		public Friend(byte[] src) : this(JString.New(src))
		{
		}
		public Friend(String src) : this()
		{
			// The server line is ID|name|state|minute|updated, and trailing fields that are
			// missing keep the defaults of the parameterless constructor; for example "A1|abc"
			// gives state 1, minute 0 and name "abc\b". The name field is URL-decoded before
			// storing.
			String[] str = StringUtil.Split(src, "|");
			if (0 < str.Length) this.friendId_ = new SecureString(str[0]);
			if (1 < str.Length) this.name_ = new SecureString(java.net.URLDecoder.Decode(str[1]));
			if (2 < str.Length) this.state_ = new SecureInt((int)JInteger.ValueOf(str[2]));
			if (3 < str.Length) this.minute_ = new SecureInt((int)JInteger.ValueOf(str[3]));
            if (4 < str.Length) this.updated_ = new SecureInt((int)JInteger.ValueOf(str[4]));
            if (!this.name_.EndsWith("\b")) this.name_ = new SecureString(this.name_ + "\b");
        }
        /// <summary>
        /// The write order is ID, state, minute, updated, name, which differs from the constructor
        /// order; Deserialize must read in exactly this order or every later field shifts.
        /// </summary>
        public void Serialize(OutputStream os)
        {
            StreamUtil.WriteString(os, SecureString.ToString(this.friendId_));
            StreamUtil.WriteInt(os, this.state_.Get());
            StreamUtil.WriteInt(os, this.minute_.Get());
            StreamUtil.WriteInt(os, this.updated_.Get());
            StreamUtil.WriteString(os, SecureString.ToString(this.name_));
        }
        public void Deserialize(InputStream stream)
        {

            this.friendId_ = new SecureString(StreamUtil.ReadString(stream));
            this.state_ = new SecureInt(StreamUtil.ReadInt(stream));
            this.minute_ = new SecureInt(StreamUtil.ReadInt(stream));
            this.updated_ = new SecureInt(StreamUtil.ReadInt(stream));
            // The name is read back exactly as written, so it keeps its trailing marker without a
            // new check.
            this.name_ = new SecureString(StreamUtil.ReadString(stream));

        }
    }

    /// <summary>
    /// FriendData keeps one of these per friend in its history; minute_ is the friend's reported
    /// minute count at the last refresh, so the next refresh can add only the increase.
    /// </summary>
    public class FriendPlayTimeData
    {
        public SecureInt minute_ = new SecureInt(); //ゲーム上でプレイ時間として保存してるもの
        public SecureString friendId_;
        public SecureInt state_ = new SecureInt();

        public FriendPlayTimeData()
        {
        }
        public FriendPlayTimeData(String friendId, int minute, int state)
        {
            this.friendId_ = SecureString.ValueOf(friendId);
            this.minute_ = new SecureInt(minute);
            this.state_ = new SecureInt(state);
        }

        /// <summary>
        /// Writes ID, minute, state; Deserialize below reads them in the same order.
        /// </summary>
        public void Serialize(OutputStream os)
        {
            StreamUtil.WriteString(os, SecureString.ToString(this.friendId_));
            StreamUtil.WriteInt(os, this.minute_.Get());
            StreamUtil.WriteInt(os, this.state_.Get());
        }
        public void Deserialize(InputStream stream)
        {
             this.friendId_ = SecureString.ValueOf(StreamUtil.ReadString(stream));
            this.minute_ = new SecureInt(StreamUtil.ReadInt(stream));
            this.state_ = new SecureInt(StreamUtil.ReadInt(stream));
        }
    }
}
