/*
 * Models one person on a multi-floor map, and saves or loads that person's state as a binary
 * record for replay saving, as the banner above Serialize says. The state covers look, position
 * and facing, route nodes, target and passed map chips, script rows, up to four timed effect
 * slots, and type-specific extras. SetCharacter derives the look from a Character, its job and its
 * history. Serialize writes a fixed section, then tails chosen by type_, and Deserialize must read
 * the same fields in the same order. The static apdat_ and random_ are created by the first
 * InitInstance call and shared by every instance. Deserialize resolves ids, coordinates and
 * indexes through apdat_'s characters_, clothes_, map_ and allHumans_, so those must already be
 * loaded.
 */
using System;
using java.lang;
using java.io;
using java.util;
using kairo.common.cfg;
using kairo.unity.util;
using fukuya.data;
using fukuya.main;
namespace game
{
    public partial class Human
    {
        /// <summary>
        /// Acceleration levels in ascending order, from 150 up to 1000.
        /// </summary>
        public const int ACCEL_SLOW = 150;
        public const int ACCEL_NORMAL = 230;
        public const int ACCEL_MID = 330;
        public const int ACCEL_HIGH = 460;
        public const int ACCEL_MAX = 1000;
        /// <summary>
        /// Effect kind codes 0 to 6. Each fits the single signed byte that Serialize uses for an
        /// effect_ slot.
        /// </summary>
        public const int EFFECT_MEDAL = 0;
        public const int EFFECT_SATISFACTION = 1;
        public const int EFFECT_RESTORE_SOUL = 2;
        public const int EFFECT_FIND_ITEM = 3;
        public const int EFFECT_HELP = 4;
        public const int EFFECT_HIGH_TENSION = 5;
        public const int EFFECT_USE_MONEY = 6;
        /// <summary>
        /// Frame counts for each effect kind, listed in the same order as the codes above.
        /// </summary>
        public const int EFFECT_MEDAL_FRAME = 24;
        public const int EFFECT_SATISFACTION_FRAME = 50;
        public const int EFFECT_RESTORE_SOUL_FRAME = 24;
        public const int EFFECT_FIND_ITEM_FRAME = 54;
        public const int EFFECT_HELP_FRAME = 12;
        public const int EFFECT_HIGH_TENSION_FRAME = 40;
        public const int EFFECT_PAY_MONEY_FRAME = 20;

        /// <summary>
        /// Directions numbered clockwise from up. Serialize stores direction_ as one byte.
        /// </summary>
        public const int DIRECTION_UP = 0;
        public const int DIRECTION_RIGHT = 1;
        public const int DIRECTION_DOWN = 2;
        public const int DIRECTION_LEFT = 3;

        /// <summary>
        /// State codes for state_, which is stored as a short. The numbers 15 and 19 are not
        /// assigned.
        /// </summary>
        public const int STATE_HOME = 0;
        public const int STATE_WAIT = 1;
        public const int STATE_MOVE = 2;
        public const int STATE_PICK_CLOTH = 3;
        public const int STATE_FITTING_ROOM_CLOSE = 4;
        public const int STATE_FITTING_ROOM = 5;
        public const int STATE_FITTING_ROOM_OPEN = 6;
        public const int STATE_COUNTER_CLERK = 7;
        public const int STATE_COUNTER_MAIN_CLERK = 8;
        public const int STATE_COUNTER_FINISH_CLERK = 9;
        public const int STATE_COUNTER_CUSTOMER = 10;
        public const int STATE_COUNTER_MAIN_CUSTOMER = 11;
        public const int STATE_COUNTER_FINISH_CUSTOMER = 12;
        public const int STATE_REPAIR_RACK = 13;
        public const int STATE_COUNTER = 14;
        public const int STATE_MOVE_FORCE = 16;
        public const int STATE_REST = 17;
        public const int STATE_TALK = 18;
        public const int STATE_BUILD = 20;
        public const int STATE_IDEA_MAKING = 21;
        public const int STATE_CLEANER = 22;
        public const int STATE_RELEASE = 23;
        public const int STATE_CATCH = 24;
        public const int STATE_OZIGI = 25;
        public const int STATE_RAPPING = 26;
        public const int STATE_RAPPING_WAIT = 27;
        public const int STATE_HAND_UP = 28;
        public const int STATE_SHAKE_HAND = 29;
        public const int STATE_HIDE = 30;
        public const int STATE_PURIKURA = 31;
        public const int STATE_SEIZE = 32;
        public const int STATE_SIT = 33;
        public const int STATE_CLEAN = 34;
        public const int STATE_IDEA_FIND = 35;
        public const int STATE_STAGE_SEAT = 36;
        public const int STATE_HAIRCUT = 37;
        public const int STATE_STAGE_EVENTER = 38;
        public const int STATE_MOVE_FAST = 39;
        public const int STATE_FORCE = 40;

        /// <summary>
        /// Script command codes. Number 6 is not assigned, as the comment below says.
        /// </summary>
        public const int SCR_WAIT = 0;
        public const int SCR_MOVE_ROUTE = 1;
        public const int SCR_MOVE_PASSER = 2;
        public const int SCR_SEARCH_ROUTE = 3;
        public const int SCR_SEARCH_PASSER = 4;
        public const int SCR_SEARCH_OUTSIDE_ENTRANCE = 5;
        // 6 deleted.
        public const int SCR_SEARCH_HOME = 7;
        public const int SCR_MOVE_ENTRANCE = 8;
        public const int SCR_WAIT_QUEUE = 9;
        public const int SCR_INQUEUE = 10;
        public const int SCR_DEQUEUE = 11;
        public const int SCR_HOME = 12;
        public const int SCR_PICK_CLOTH = 13;
        public const int SCR_MOVE = 14;
        public const int SCR_ROTATE = 15;
        public const int SCR_CHANGE_STATE = 16;
        public const int SCR_UPDATE_DIRECTION = 17;
        public const int SCR_CLEANER_FINISH = 18;
        public const int SCR_CLEANER = 19;
        public const int SCR_PASS_SHOP = 20;
        public const int SCR_SET_EFFECT = 21;
        public const int SCR_SET_FUKIDASHI = 22;
        public const int SCR_USE_MONEY = 23;
        public const int SCR_CLEAN = 24;
        public const int SCR_FREE_WALK = 25;
        public const int SCR_RESERVE_CHIP = 26;
        public const int SCR_FIND_ITEM = 27;
        public const int SCR_MAKE_ITEM = 28;
        public const int SCR_CHANGE_CLOTH = 29;
        public const int SCR_SEARCH_CLEANER_ROUTE = 30;
        public const int SCR_SET_HAND = 31;
        public const int SCR_AFTER_CHANGE_JOB = 32; // 倉庫取得後、売り場に戻る
                                                    // 途中で退社したバイトなどを倉庫に返品させる前に、
                                                    // 同じ売り場の別人が売場に戻ったことを見られないように、
                                                    // まずは売り場に戻る。
        public const int SCR_CHANGE_JOB = 33;
        public const int SCR_CHECK_REQUEST = 34;

        /// <summary>
        /// Static, so every Human shares them. They are set only when still null, on the first
        /// InitInstance call.
        /// </summary>
        private static AppData apdat_;
        private static JRandom random_;

        public java.util.Vector tmpVec = new java.util.Vector();// for actions.
        /// <summary>
        /// Static, so a single count is shared by all instances.
        /// </summary>
        public static int snSearchRouteCount;

        public fukuya.data.Character chara_;
        public int type_;

        /// <summary>
        /// Deserialize uses floor_ to pick the map whose route graph resolves current_, next_, to_
        /// and route_. For that reason floor_ is read before those fields.
        /// </summary>
        public int floor_;
        /// <summary>
        /// InitInstance places a new person at (-100, -100). Both coordinates are saved as floats,
        /// so fractional positions round-trip.
        /// </summary>
        public float x_, y_;
        public int direction_;
        public int state_;
        public int frame_;
        public bool inShop_;

        public int bodyUpper_;
        public int bodyLower_;
        public int head_;
        public int hand_;

        public int fukidashi_;
        public int fukidashiFrame_;
        public int fukidashiWait_;

        /// <summary>
        /// These are saved by their node x_/y_, with int.MaxValue standing for null. On load they
        /// are looked up again in the route graph of map_[floor_].
        /// </summary>
        public RouteNode current_;
        public RouteNode next_;
        public RouteNode to_;

        /// <summary>
        /// Saved as floor, column and row bytes. A column of -1 marks a home, which Deserialize
        /// takes from the floor's homes_ array rather than from chips_.
        /// </summary>
        public MapChip dstChip_;
        /// <summary>
        /// Each chip is saved as three bytes (floor, column, row), so every part must fit in
        /// -128..127.
        /// </summary>
        public java.util.Vector passChips_;
        public java.util.Vector basket_;
        public int chargeFloor_;

        /// <summary>
        /// Saved only when type_ is 0, as positions in apdat_.allHumans_. On load, an out-of-range
        /// position leaves the link unset.
        /// </summary>
        public Human groupOwner_, groupChild_;
        public int failureSearchCount_;

        /// <summary>
        /// Saved only for types 0 and 1. Each chip is packed into one int with a byte each for
        /// floor, column and row.
        /// </summary>
        public java.util.Vector historyChip_;
        public int repairValue_;
        public bool dismissal_; // 退勤
        public bool suspend_; // 作業やすみ。作業中のバイトが倉庫取得に出るときにつかう。
        /// <summary>
        /// Script rows; the dimensions passed here ask for 32 rows of 4 values. Deserialize swaps
        /// in a 128-row array when a saved script has more rows than the current array.
        /// </summary>
        public int[][] script_ = JTool.MakeArray<int[][]>(new int[] { 32, 4 });
        /// <summary>
        /// Number of leading script_ rows in use. Only these rows are written by Serialize.
        /// </summary>
        public int scriptLength_;
        public int searchCount_;
        public int counterWaitFrame_;
        public int buildEndFrame_;
        /// <summary>
        /// Saved only for types 1 and 3. On load, the reader ignores element 0 and uses elements 1
        /// to 3 as floor, x and y for a map_ ExistGarbage lookup.
        /// </summary>
        public int[] dstGarbage_;
        public int itemFrame_;
        public int subState_;
        public int subStateRest_;
        /// <summary>
        /// Route nodes, each saved as two shorts. Deserialize replaces this vector and drops any
        /// node that its floor's route graph no longer returns.
        /// </summary>
        public java.util.Vector route_ = new java.util.Vector();
        private int chkFrame_;

        /// <summary>
        /// Four parallel effect slots. A kind of int.MaxValue marks a slot as empty, and Serialize
        /// writes slots only up to the first empty one.
        /// </summary>
        public int[] effect_;
        public int[] effectValue_;
        public int[] effectFrame_;

        /// <summary>
        /// Leaves chara_ null. SetCharacter must run before Serialize, because Serialize reads
        /// chara_.id_ first.
        /// </summary>
        public Human()
        {
            InitInstance();
        }

        /// <summary>
        /// Runs InitInstance first so that the shared statics exist before SetCharacter reads
        /// random_.
        /// </summary>
        public Human(Character chara)
        {
            InitInstance();
            SetCharacter(chara);
        }

        /// <summary>
        /// Chooses the look in three steps: the character's base body parts, then any job
        /// overrides, then, when no job override applied, a random outfit from the character's
        /// history. Head comes only from the character. Calling this does not reset other fields.
        /// </summary>
        public void SetCharacter(Character chara)
        {
            this.chara_ = chara;
            bool changed = false;
            bodyUpper_ = chara_.GetBodyUpper(false);
            bodyLower_ = chara_.GetBodyLower(false);

            // A job value of -1 means no override for that part. Setting either part marks the
            // look as changed, and that skips the history draw for both parts. For example, a job
            // upper of 5 with a lower of -1 gives upper 5, a base lower and no random draw.
            if (chara_.job_ != null)
            {
                if (chara_.job_.bodyUpper_ != -1)
                {
                    bodyUpper_ = chara_.job_.bodyUpper_;
                    changed = true;
                }
                if (chara_.job_.bodyLower_ != -1)
                {
                    bodyLower_ = chara_.job_.bodyLower_;
                    changed = true;
                }
            }

            // Only a character with no job override and a non-empty history wears a past outfit.
            // This is the only path that advances the shared random_.
            if (!changed && chara_.history_.Size() > 0)
            {
                // Picks a history entry uniformly by remainder. For example, NextInt of -7 with 3
                // entries gives 7 % 3 = 1, the second entry.
                int index = JMath.Abs(random_.NextInt()) % chara_.history_.Size();
                object[] objs = (object[])chara_.history_.ElementAt(index);
                Cloth cloth = (Cloth)objs[0];
                // A history entry is an object array with the Cloth at position 0. A cloth part of
                // -1 falls back to the base image for that part alone, so a top-only cloth still
                // keeps the base lower body.
                if (cloth.imgUpper_ != -1)
                {
                    bodyUpper_ = cloth.imgUpper_;
                }
                else
                {
                    bodyUpper_ = chara_.GetBodyUpper(false);
                }
                if (cloth.imgLower_ != -1)
                {
                    bodyLower_ = cloth.imgLower_;
                }
                else
                {
                    bodyLower_ = chara_.GetBodyLower(false);
                }
            }

            // Head is always the base head. Deserialize later overrides it for types 1 and 3.
            head_ = chara_.GetHead(false);
        }

        /// <summary>
        /// Resets only the fields InitInstance sets. type_, direction_, current_, next_, to_,
        /// dstChip_, route_, script_, scriptLength_ and the type-specific fields keep their values.
        /// </summary>
        public void ClearCharacter()
        {
            InitInstance();
        }

        /// <summary>
        /// Resets a person to an empty state with no character, on floor 1 and in STATE_HOME. All
        /// appearance and speech-bubble values are -1, and there are fresh empty vectors and four
        /// empty effect slots.
        /// </summary>
        private void InitInstance()
        {

            // Lazy creation: only the first instance fetches AppData and makes the JRandom, and
            // later instances reuse them.
            if (apdat_ == null)
            {
                apdat_ = AppData.GetInstance();
            }
            if (random_ == null)
            {
                random_ = new JRandom();
            }
            x_ = -100;
            y_ = -100;
            chara_ = null;
            floor_ = 1;
            frame_ = -1;
            state_ = STATE_HOME;

            fukidashi_ = -1;
            fukidashiFrame_ = -1;
            fukidashiWait_ = -1;

            bodyLower_ = -1;
            bodyUpper_ = -1;
            head_ = -1;
            hand_ = -1;

            basket_ = new java.util.Vector();
            passChips_ = new java.util.Vector();

            // Exactly four slots exist, which caps how many effects can be saved or loaded.
            effect_ = new int[4];
            effectValue_ = new int[4];
            effectFrame_ = new int[4];
            for (int i = 0; i < effect_.Length; i++)
            {
                // int.MaxValue marks the slot empty. Serialize counts slots up to the first empty
                // one, so filled slots must sit at the front.
                effect_[i] = int.MaxValue;
                effectValue_[i] = 0;
                effectFrame_[i] = -1;
            }

            chargeFloor_ = 1;
            historyChip_ = new java.util.Vector();
        }

        //----------------------------------------------------------
        // リプレイ保存
        //----------------------------------------------------------
        public void Serialize(java.io.OutputStream os)
        {

            // The character id comes first because Deserialize needs it to look up the Character
            // and call SetCharacter before reading the rest.
            StreamUtil.WriteShort(os, (short)chara_.id_);
            StreamUtil.WriteByte(os, (sbyte)type_);
            StreamUtil.WriteByte(os, (sbyte)floor_);
            StreamUtil.WriteByte(os, (sbyte)chargeFloor_);
            StreamUtil.WriteFloat(os, x_);
            StreamUtil.WriteFloat(os, y_);
            StreamUtil.WriteByte(os, (sbyte)direction_);
            StreamUtil.WriteShort(os, (short)state_);
            StreamUtil.WriteInt(os, frame_);
            StreamUtil.WriteBoolean(os, inShop_);
            StreamUtil.WriteShort(os, (short)bodyUpper_);
            StreamUtil.WriteShort(os, (short)bodyLower_);
            StreamUtil.WriteShort(os, (short)head_);
            StreamUtil.WriteShort(os, (short)hand_);
            StreamUtil.WriteShort(os, (short)fukidashi_);
            StreamUtil.WriteShort(os, (short)fukidashiFrame_);
            StreamUtil.WriteShort(os, (short)fukidashiWait_);

            // Route nodes are written as full ints so that the int.MaxValue sentinel for null
            // fits. Route_ entries later use shorts because they are never null.
            int x, y, floor;
            {
                // int.MaxValue on both axes stands for a null node. The reader skips the lookup
                // when either value is int.MaxValue.
                x = int.MaxValue;
                y = int.MaxValue;
                if (current_ != null)
                {
                    x = current_.x_;
                    y = current_.y_;
                }
                StreamUtil.WriteInt(os, x);
                StreamUtil.WriteInt(os, y);

                x = int.MaxValue;
                y = int.MaxValue;
                if (next_ != null)
                {
                    x = next_.x_;
                    y = next_.y_;
                }
                StreamUtil.WriteInt(os, x);
                StreamUtil.WriteInt(os, y);

                x = int.MaxValue;
                y = int.MaxValue;
                if (to_ != null)
                {
                    x = to_.x_;
                    y = to_.y_;
                }
                StreamUtil.WriteInt(os, x);
                StreamUtil.WriteInt(os, y);

                // A null destination chip is written as three -1 bytes. The reader skips the
                // lookup when the row is -1 and takes a column of -1 for a home.
                floor = -1;
                x = -1;
                y = -1;
                if (dstChip_ != null)
                {
                    floor = dstChip_.map_.floor_;
                    x = dstChip_.xi_;
                    y = dstChip_.yi_;
                    StreamUtil.WriteByte(os, (sbyte)floor);
                    StreamUtil.WriteByte(os, (sbyte)x);
                    StreamUtil.WriteByte(os, (sbyte)y);
                }
                else
                {
                    StreamUtil.WriteByte(os, (sbyte)(-1));
                    StreamUtil.WriteByte(os, (sbyte)(-1));
                    StreamUtil.WriteByte(os, (sbyte)(-1));
                }

                // Counts here are single signed bytes, so a vector must hold at most 127 chips to
                // round-trip. A larger count wraps negative, and the reader's loop then reads
                // nothing.
                StreamUtil.WriteByte(os, (sbyte)passChips_.Size());
                for (int i = 0; i < passChips_.Size(); i++)
                {
                    MapChip chip = (MapChip)passChips_.ElementAt(i);
                    StreamUtil.WriteByte(os, (sbyte)chip.map_.floor_);
                    StreamUtil.WriteByte(os, (sbyte)chip.xi_);
                    StreamUtil.WriteByte(os, (sbyte)chip.yi_);
                }

                // Node coordinates are shorts, so they must lie within -32768..32767.
                StreamUtil.WriteByte(os, (sbyte)route_.Size());
                for (int i = 0; i < route_.Size(); i++)
                {
                    RouteNode route = (RouteNode)route_.ElementAt(i);
                    StreamUtil.WriteShort(os, (short)route.x_);
                    StreamUtil.WriteShort(os, (short)route.y_);
                }
            }

            StreamUtil.WriteInt(os, failureSearchCount_);
            StreamUtil.WriteBoolean(os, suspend_);

            // Each row records its own length. Deserialize still passes only values 0 to 3 of each
            // row to AddScript, so a row needs at least four values.
            StreamUtil.WriteShort(os, (short)scriptLength_);
            for (int i = 0; i < scriptLength_; i++)
            {
                int[] script = script_[i];
                StreamUtil.WriteShort(os, (short)script.Length);
                for (int j = 0; j < script.Length; j++)
                {
                    StreamUtil.WriteInt(os, script[j]);
                }
            }

            // Counts filled slots from the front and stops at the first empty one. For example,
            // kinds {3, 1, MaxValue, 5} give a length of 2, and the slot holding 5 is not saved.
            int length = 0;
            for (int i = 0; i < effect_.Length; i++)
            {
                if (effect_[i] == int.MaxValue)
                {
                    break;
                }
                length++;
            }

            StreamUtil.WriteByte(os, (sbyte)length);
            for (int i = 0; i < length; i++)
            {
                StreamUtil.WriteByte(os, (sbyte)effect_[i]);
                StreamUtil.WriteInt(os, effectValue_[i]);
                StreamUtil.WriteInt(os, effectFrame_[i]);
            }

            // Type-specific tails follow. Each condition here must match the one in Deserialize,
            // or every later field is read from the wrong offset.
            if (type_ == 0)
            {
                StreamUtil.WriteByte(os, (sbyte)basket_.Size());
                for (int i = 0; i < basket_.Size(); i++)
                {
                    Human.BasketItem item = (Human.BasketItem)basket_.ElementAt(i);
                    StreamUtil.WriteShort(os, (short)item.cloth_.id_);
                    StreamUtil.WriteShort(os, (short)item.count_);
                    StreamUtil.WriteInt(os, item.price_);
                }

                // int.MaxValue cast to short keeps its low 16 bits, 0xFFFF, which reads back as
                // -1. Deserialize's index >= 0 check then leaves the link unset.
                int index = int.MaxValue;
                if (groupOwner_ != null)
                {
                    index = apdat_.GetHumanIndex(groupOwner_);
                }
                StreamUtil.WriteShort(os, (short)index);

                index = int.MaxValue;
                if (groupChild_ != null)
                {
                    index = apdat_.GetHumanIndex(groupChild_);
                }
                StreamUtil.WriteShort(os, (short)index);

                StreamUtil.WriteByte(os, (sbyte)searchCount_);
                StreamUtil.WriteInt(os, counterWaitFrame_);
            }

            // Types 0, 1 and 4 save subState_ as a byte and subStateRest_ as a short.
            if (type_ == 0 || type_ == 1 || type_ == 4)
            {
                StreamUtil.WriteByte(os, (sbyte)subState_);
                StreamUtil.WriteShort(os, (short)subStateRest_);
            }

            // The count is a short, so up to 32767 history chips can be saved.
            if (type_ == 0 || type_ == 1)
            {
                StreamUtil.WriteShort(os, (short)this.historyChip_.Size());
                for (int i = 0; i < historyChip_.Size(); i++)
                {
                    MapChip chip = (MapChip)historyChip_.ElementAt(i);
                    // Packs floor, column and row into one int. For example, floor 2, column 5,
                    // row 7 gives 0x020507 = 132359. Each part must be within 0..255 for the
                    // reader's 0xff masks to recover it.
                    int data = (chip.map_.floor_ << 16) | (chip.xi_ << 8) | chip.yi_;
                    StreamUtil.WriteInt(os, data);
                }
            }

            // Worker-only fields for type_ 1: repair value, the leaving flag, and two frame
            // counters.
            if (type_ == 1)
            {
                StreamUtil.WriteInt(os, repairValue_);
                StreamUtil.WriteBoolean(os, dismissal_);
                StreamUtil.WriteInt(os, buildEndFrame_);
                StreamUtil.WriteInt(os, itemFrame_);
            }

            // A length of int.MaxValue stands for a null dstGarbage_.
            if (type_ == 1 || type_ == 3)
            {
                if (dstGarbage_ == null)
                {
                    StreamUtil.WriteInt(os, int.MaxValue);
                }
                else
                {
                    StreamUtil.WriteInt(os, dstGarbage_.Length);
                    for (int i = 0; i < dstGarbage_.Length; i++)
                    {
                        StreamUtil.WriteInt(os, dstGarbage_[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Restores the fields in the exact order Serialize wrote them, looking up characters,
        /// route nodes, chips, clothes and other people through apdat_. It appends to basket_,
        /// passChips_ and historyChip_ without clearing them, so these should be empty, as after
        /// the constructor or ClearCharacter. Fields not covered by the record keep their current
        /// values.
        /// </summary>
        public void Deserialize(java.io.InputStream stream)
        {
            // Progress marker. It is raised at each stage, so the catch block can log how far
            // reading got before a failure.
            int 処理途中 = 0;
            try
            {
                int character;
                {
                    character = StreamUtil.ReadShort(stream);
                    処理途中 = 1;
                    // The saved id is used directly as a position in apdat_.characters_.
                    Character chara = apdat_.characters_[character];
                    // SetCharacter may draw from random_ and pick a look. The look values read
                    // just below then overwrite bodyUpper_, bodyLower_ and head_.
                    SetCharacter(chara);
                    処理途中 = 2;
                    // These fields are read back with the same widths they were written with.
                    type_ = StreamUtil.ReadByte(stream);
                    floor_ = StreamUtil.ReadByte(stream);
                    chargeFloor_ = StreamUtil.ReadByte(stream);
                    x_ = StreamUtil.ReadFloat(stream);
                    y_ = StreamUtil.ReadFloat(stream);
                    direction_ = StreamUtil.ReadByte(stream);
                    state_ = StreamUtil.ReadShort(stream);
                    frame_ = StreamUtil.ReadInt(stream);
                    inShop_ = StreamUtil.ReadBoolean(stream);
                    bodyUpper_ = StreamUtil.ReadShort(stream);
                    bodyLower_ = StreamUtil.ReadShort(stream);
                    head_ = StreamUtil.ReadShort(stream);
                    hand_ = StreamUtil.ReadShort(stream);
                    fukidashi_ = StreamUtil.ReadShort(stream);
                    fukidashiFrame_ = StreamUtil.ReadShort(stream);
                    fukidashiWait_ = StreamUtil.ReadShort(stream);
                    処理途中 = 10;
                }

                {
                    // Uses floor_, read above, to pick the route graph. A node is looked up only
                    // when neither coordinate is the int.MaxValue sentinel.
                    int x = StreamUtil.ReadInt(stream);
                    int y = StreamUtil.ReadInt(stream);
                    if (x != int.MaxValue && y != int.MaxValue)
                    {
                        current_ = apdat_.map_[floor_].route_.GetRouteNode(x, y);
                    }
                }
                処理途中 = 11;
                {
                    int x = StreamUtil.ReadInt(stream);
                    int y = StreamUtil.ReadInt(stream);
                    if (x != int.MaxValue && y != int.MaxValue)
                    {
                        next_ = apdat_.map_[floor_].route_.GetRouteNode(x, y);
                    }
                }
                処理途中 = 12;
                {
                    int x = StreamUtil.ReadInt(stream);
                    int y = StreamUtil.ReadInt(stream);
                    if (x != int.MaxValue && y != int.MaxValue)
                    {
                        to_ = apdat_.map_[floor_].route_.GetRouteNode(x, y);
                    }
                }
                処理途中 = 13;
                {
                    // Unlike the route nodes, the chip carries its own floor, so it may come from
                    // a different map than floor_.
                    int floor = StreamUtil.ReadByte(stream);
                    int x = StreamUtil.ReadByte(stream);
                    int y = StreamUtil.ReadByte(stream);
                    // Both parts set means an ordinary chip in chips_, indexed row first and then
                    // column.
                    if (x != -1 && y != -1)
                    {
                        dstChip_ = apdat_.map_[floor].chips_[y][x];
                    }
                    else if (y != -1)
                    {
                        // A home (column -1): the end of the street whose spot the walk goes to.
                        dstChip_ = apdat_.map_[floor].homes_[apdat_.map_[floor].homes_[0].points_[0] == to_ ? 0 : 1];
                    }
                }
                処理途中 = 14;
                {
                    // A negative count from a wrapped byte makes this loop read nothing.
                    int length = StreamUtil.ReadByte(stream);
                    for (int i = 0; i < length; i++)
                    {
                        int floor = StreamUtil.ReadByte(stream);
                        int x = StreamUtil.ReadByte(stream);
                        int y = StreamUtil.ReadByte(stream);
                        MapChip chip = apdat_.map_[floor].chips_[y][x];
                        passChips_.AddElement(chip);
                    }
                }

                処理途中 = 20;
                {
                    // Replaces route_ instead of appending to it, unlike the other vectors
                    // restored here.
                    int length = StreamUtil.ReadByte(stream);
                    route_ = new java.util.Vector();
                    for (int i = 0; i < length; i++)
                    {
                        int x = StreamUtil.ReadShort(stream);
                        int y = StreamUtil.ReadShort(stream);
                        RouteNode route = apdat_.map_[floor_].route_.GetRouteNode(x, y);
                        // Nodes that the route graph does not return are dropped, so the restored
                        // route can be shorter than the saved one.
                        if (route != null)
                        {
                            route_.AddElement(route);
                        }
                    }
                }
                処理途中 = 40;
                failureSearchCount_ = StreamUtil.ReadInt(stream);
                処理途中 = 41;
                suspend_ = StreamUtil.ReadBoolean(stream);

                // A saved script longer than the current array swaps in a 128-row array before the
                // rows are added back.
                int scriptLength = StreamUtil.ReadShort(stream);
                if (scriptLength > this.script_.Length)
                {
                    this.script_ = JTool.MakeArray<int[][]>(new int[] { 128, 4 });
                }
                処理途中 = 42;
                for (int i = 0; i < scriptLength; i++)
                {
                    int length = StreamUtil.ReadShort(stream);
                    int[] array = new int[length];
                    for (int j = 0; j < length; j++)
                    {
                        array[j] = StreamUtil.ReadInt(stream);
                    }
                    // Rebuilds each row through AddScript from its first four values. Any extra
                    // values that were read are discarded.
                    this.AddScript(array[0], array[1], array[2], array[3]);
                }
                処理途中 = 43;
                {
                    // Refills slots from the front. Slots after the saved count keep their current
                    // contents, which are empty on a fresh instance.
                    int length = StreamUtil.ReadByte(stream);
                    for (int i = 0; i < length; i++)
                    {
                        effect_[i] = StreamUtil.ReadByte(stream);
                        effectValue_[i] = StreamUtil.ReadInt(stream);
                        effectFrame_[i] = StreamUtil.ReadInt(stream);
                    }
                }
                処理途中 = 44;
                // Must test the same types as Serialize, in the same order, for the remaining
                // tails.
                if (type_ == 0)
                {
                    int length = StreamUtil.ReadByte(stream);
                    for (int i = 0; i < length; i++)
                    {
                        int cloth_id = StreamUtil.ReadShort(stream);
                        int count = StreamUtil.ReadShort(stream);
                        int price = StreamUtil.ReadInt(stream);
                        // Clothes are looked up by id. A missing cloth skips that basket entry,
                        // but its bytes have already been read.
                        Cloth cloth = apdat_.clothes_[cloth_id];
                        if (cloth != null)
                        {
                            basket_.AddElement(new BasketItem(cloth, count, price));
                        }
                    }

                    // The -1 written for a null owner fails the >= 0 test, which leaves
                    // groupOwner_ unchanged.
                    int index = StreamUtil.ReadShort(stream);
                    if (index >= 0 && index < apdat_.allHumans_.Size())
                    {
                        groupOwner_ = (Human)apdat_.allHumans_.ElementAt(index);
                    }

                    処理途中 = 27;
                    index = StreamUtil.ReadShort(stream);
                    if (index >= 0 && index < apdat_.allHumans_.Size())
                    {
                        groupChild_ = (Human)apdat_.allHumans_.ElementAt(index);
                    }
                    searchCount_ = StreamUtil.ReadByte(stream);
                    counterWaitFrame_ = StreamUtil.ReadInt(stream);
                }
                処理途中 = 45;
                if (type_ == 0 || type_ == 1 || type_ == 4)
                {
                    subState_ = StreamUtil.ReadByte(stream);
                    subStateRest_ = StreamUtil.ReadShort(stream);
                }

                処理途中 = 46;
                if (type_ == 0 || type_ == 1)
                {
                    // Unpacks each int with the 0xff masks. For example, 132359 gives floor 2,
                    // column 5, row 7.
                    int length = StreamUtil.ReadShort(stream);
                    for (int i = 0; i < length; i++)
                    {
                        int data = StreamUtil.ReadInt(stream);
                        int floor = (data >> 16) & 0xff;
                        int x = (data >> 8) & 0xff;
                        int y = (data) & 0xff;
                        MapChip chip = apdat_.map_[floor].chips_[y][x];
                        historyChip_.AddElement(chip);
                    }
                }

                処理途中 = 47;
                if (type_ == 1)
                {
                    repairValue_ = StreamUtil.ReadInt(stream);
                    dismissal_ = StreamUtil.ReadBoolean(stream);
                    buildEndFrame_ = StreamUtil.ReadInt(stream);
                    itemFrame_ = StreamUtil.ReadInt(stream);
                }

                処理途中 = 48;
                if (type_ == 1 || type_ == 3)
                {
                    // A length of int.MaxValue means Serialize had a null dstGarbage_, so no
                    // elements follow it.
                    int length = StreamUtil.ReadInt(stream);
                    if (length != int.MaxValue)
                    {
                        // Element 0 of the saved array is read and discarded. The next three ints
                        // are taken as floor, x and y.
                        StreamUtil.ReadInt(stream);
                        int floor = StreamUtil.ReadInt(stream);
                        int x = StreamUtil.ReadInt(stream);
                        int y = StreamUtil.ReadInt(stream);
                        // A floor that is negative or int.MaxValue leaves dstGarbage_ unset.
                        if (floor != int.MaxValue && floor >= 0)
                        {
                            dstGarbage_ = apdat_.map_[floor].ExistGarbage(x, y);
                        }
                    }
                }
                処理途中 = 49;
                // Types 3 and 1 get a fixed look after loading, which replaces the saved
                // appearance values.
                if (type_ == 3)
                {
                    head_ = apdat_.characters_[2].head_;
                    bodyUpper_ = apdat_.characters_[2].bodyUpper_;
                    bodyLower_ = apdat_.characters_[2].bodyLower_;
                }
                else if (type_ == 1)
                {
                    // Worker images are chosen by gender. The lower body is set to -1 and the head
                    // comes from GetHead(true).
                    if (chara_.gender_ == 0)
                    {
                        bodyUpper_ = 80; // 業者作業員用画像
                    }
                    else
                    {
                        bodyUpper_ = 81; // 業者作業員用画像
                    }
                    bodyLower_ = -1;
                    head_ = chara_.GetHead(true);
                }
        		処理途中 = EFFECT_SATISFACTION_FRAME;
            }
            catch (System.Exception eForSet)
            {
                // Logs the last progress marker when printing is enabled, then rethrows so the
                // caller still sees the failure.
                if (Config.PRINT)
                    Log.Info("Human.deserialize:" + 処理途中 + "\t", null);
                throw eForSet;
            }
        }
    }
}
