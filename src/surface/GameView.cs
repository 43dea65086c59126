/*
 * Runs the game surface: it loads two texture files, draws every form through FormManager, and
 * registers rectangular touch regions whose ids pick their margins, collision and drawing rules
 * from the TOUCHPARAMS table. Drawing code calls the static AddTouch overloads during a frame, and
 * they all funnel into _addTouch, which may draw an icon, scroll bar or highlight, then widens,
 * clamps and registers the rectangle and splits overlaps with colliding regions. EndTouchRegist
 * then reworks that frame's regions (scroll list edges, scroll buttons, a full-screen unmarker
 * region) and paints the queued focus markers. Touch events come back through OnTouchEvent, which
 * dispatches by id to handlers that either send key masks to Canvas or write values into the top
 * form through Set and Get. One instance in instance_ holds the marker key, the frame counters and
 * the delay-paint queue, so GetInstance must run before the static AddTouch helpers.
 */
using System;
using System.Collections.Generic;
using kairo.unity.surface;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.common.cfg;
using java.lang;

namespace surface {
    public class GameView : SurfaceBase {

    //画像ファイル
    internal static readonly string[] FILENAMES = {
        "buttoneffect.png",
        "notes.png",
    };

    /// <summary>
    /// Widths in pixels that the TEXTURES source coordinates assume for each FILENAMES entry,
    /// paired by index. DrawScaledImage and AddEffect scale source rectangles by actual width /
    /// IMAGE_WIDTH, so a buttoneffect.png 256 pixels wide gives a rate of 2 and TEX_PLUS's u of 24
    /// becomes 48.
    /// </summary>
    internal static readonly int[] IMAGE_WIDTH = { 128, 63 };

    //画像定義
    public const int TEX_LEFT_ARW = 0;
    /// <summary>
    /// Row indices into TEXTURES, passed to DrawImage, DrawScaledImage, GetImageRect and AddEffect;
    /// each table row must stay at the position of its constant.
    /// </summary>
    public const int TEX_RIGHT_ARW = 1;
    public const int TEX_LEFT_ARW_L = 2;
    public const int TEX_RIGHT_ARW_L = 3;
    public const int TEX_MINUS = 4;
    public const int TEX_PLUS = 5;
    public const int TEX_MINUS_L = 6;
    public const int TEX_PLUS_L = 7;
    public const int TEX_MARKER_LEFT = 8;
    public const int TEX_MARKER_CENTER = 9;
    public const int TEX_MARKER_RIGHT = 10;
    public const int TEX_TRACK_BAR = 11;
    public const int TEX_NOTES = 12;

    //TEXTURESの項目
    internal const int T_IMG = 0;
    /// <summary>
    /// Columns of a TEXTURES row: T_IMG picks the images_ entry, T_X and T_Y are the draw offset
    /// from the anchor point, and T_U, T_V, T_W, T_H are the source rectangle in IMAGE_WIDTH units.
    /// Offsets and sizes are drawn at 0.75 scale.
    /// </summary>
    internal const int T_X = 1;
    internal const int T_Y = 2;
    internal const int T_U = 3;
    internal const int T_V = 4;
    internal const int T_W = 5;
    internal const int T_H = 6;

    /// <summary>
    /// Filled by Load; a slot stays null when its file is absent from the jar, and the drawing
    /// helpers read it without a null check.
    /// </summary>
    internal static Image[] images_;

    //id値
    public const int ID_TITLEMENU = 0; //タイトルメニュー項目
    /// <summary>
    /// Each touch id is also its row in TOUCHPARAMS and, for collision masks, the bit position 1
    /// &lt;&lt; id, so a new id needs a matching TOUCHPARAMS row.
    /// </summary>
    public const int ID_DLGPAGE = 1; //メッセージのページ送り
    public const int ID_DLGCMD = 2; //メッセージのコマンド表示
    public const int ID_DLGSEL = 3; //メッセージのカーソル(選択肢)
    public const int ID_KEYCLICK = 4; //右下に表示されるクリック系キー(完了、選択、ＯＫ等)
    public const int ID_KEYPRESS = 5; //キー一番右下の＋－系(プラスマイナスなどボタン長押し系)
    public const int ID_KEYDOWN = 6; //右下に表示されるダウン系キー
    public const int ID_KEYUP = 7; //右下に表示されるアップ系キー
    public const int ID_MAINMENU = 8; //メニューのメインタブ
    public const int ID_SUBMENU = 9; //メニューのサブタブ
    public const int ID_LIST = 10; //リスト項目
    public const int ID_SLIST = 11; //スクロールリスト項目
    public const int ID_VSCROLLBAR = 12; //縦スクロールバー
    public const int ID_VSCROLLBTN = 13; //縦スクロールの操作ボタン
    public const int ID_VSCROLLBAR2 = 14; //縦スクロールバー(マーカー連動)
    public const int ID_VSCROLLBAR3 = 15; //縦スクロールバー(マーカー連動)
    public const int ID_UNMARKER = 16; //マーカー解除用画面全体領域
    public const int ID_CAMERA = 17; //カメラ操作用領域

    public const int ID_ARROW = 18; //左右方向の＜＞キー
    public const int ID_TRACKBAR = 19; //トラックバー
    public const int ID_PLUS = 20; //＋キー
    public const int ID_MINUS = 21; //−キー
    public const int ID_OVER = 22;
    public const int ID_NEXT = 23;
    public const int ID_PREV = 24;
    public const int ID_NO = 25;

    //TouchComponentの登録情報を格納するTOUCHPARAMS内の項目
    const int TPARAM_LEFT = 0;
    /// <summary>
    /// Columns of a TOUCHPARAMS row. The first four are pixels added outward on each side of the
    /// drawn rectangle, and a negative value shrinks it. COLLISION 1 puts the id's own bit into the
    /// overlap mask. SCREEN 1 clamps the region to the surface unless the option has flag 32.
    /// Example: ID_SLIST's row 80,-10,3,3 turns x=100, w=200 into a region from 20 to 290.
    /// </summary>
    const int TPARAM_RIGHT = 1;
    const int TPARAM_TOP = 2;
    const int TPARAM_BOTTOM = 3;
    const int TPARAM_COLLISION = 4;
    const int TPARAM_SCREEN = 5;

    //value値
    public const int VALUE_KEY = 0x00010000;
    /// <summary>
    /// Value types live in the upper 16 bits. A component's value combines one of them with an
    /// index in the lower half, and Set and Get mask with 0xffff0000 to find the slot in the top
    /// form, so VALUE_SELECT | 3 is stored under type 0x00020000.
    /// </summary>
    public const int VALUE_SELECT = 0x00020000;
    public const int VALUE_SELMENU = 0x00030000;
    public const int VALUE_SCROLL = 0x00040000;
    public const int VALUE_BUILDCATEGORY = 0x00050000;
    public const int VALUE_QUALITY = 0x00060000;
    public const int VALUE_GAMESPEED = 0x00070000;
    public const int VALUE_BGM_VOLUME = 0x00080000;
    public const int VALUE_SE_VOLUME = 0x00090000;
    public const int VALUE_CURRENCY = 0x000a0000;
    public const int VALUE_ORIENTATION = 0x000b0000;
    public const int VALUE_MAINMENU = 0x000c0000;
    public const int VALUE_YESNOX = 0x000d0000;
    public const int VALUE_EVENTYESNO = 0x000e0000;
    public const int VALUE_STATUSX = 0x000f0000;
    /// <summary>
    /// VALUE_NO is 0x00100000, the same bit as 1 &lt;&lt; KEYID_SELECT, and the handlers pass it to
    /// Canvas.KeyClick as the default key.
    /// </summary>
    public const int VALUE_NO = 0x00100000;

    /// <summary>
    /// Key ids are bit positions: the key handlers send 1 &lt;&lt; id to Canvas, so KEYID_SELECT
    /// (20) becomes 0x100000, and a touch value of 0 is turned into 20 before shifting.
    /// </summary>
    public const int KEYID_0 = 0;
    public const int KEYID_1 = 1;
    public const int KEYID_2 = 2;
    public const int KEYID_3 = 3;
    public const int KEYID_4 = 4;
    public const int KEYID_5 = 5;
    public const int KEYID_6 = 6;
    public const int KEYID_7 = 7;
    public const int KEYID_8 = 8;
    public const int KEYID_9 = 9;
    public const int KEYID_ASTERISK = 10;
    public const int KEYID_POUND = 11;
    public const int KEYID_LEFT = 16;
    public const int KEYID_UP = 17;
    public const int KEYID_RIGHT = 18;
    public const int KEYID_DOWN = 19;
    public const int KEYID_SELECT = 20;
    public const int KEYID_SOFT1 = 21;
    public const int KEYID_SOFT2 = 22;
    public const int KEYID_SOFT3 = 23;
    public const int KEYID_SOFT4 = 24;
    public const int KEYID_USER1 = 25;
    public const int KEYID_USER2 = 26;
    public const int KEYID_USER3 = 27;
    public const int KEYID_USER4 = 28;
    public const int KEYID_USER5 = 29;
    public const int KEYID_USER6 = 30;

    /// <summary>
    /// Created lazily by GetInstance. The AddTouch helpers dereference it directly and throw while
    /// it is null, whereas CheckMarker and ClearMarker return early.
    /// </summary>
    internal static GameView instance_ = null;

    /// <summary>
    /// Overlay paints queued while regions are added, drawn at the end of EndTouchRegist and then
    /// emptied. Each entry is the caller's array plus the graphics scale times 100 as its last
    /// element; a first element of 0 means a focus marker with x, y, w, h following.
    /// </summary>
    internal java.util.Vector<int[]> delayPaintBuffer_ = new java.util.Vector<int[]>();

    internal IApplication app_;

    internal Canvas canvas_;
    internal TouchEffectManager effMan_;

    internal FormManager formMan_;

    internal Image render_;

    internal Graphics g_;

    /// <summary>
    /// Counts EndTouchRegist calls and drives the pulsing list background and the blinking frame in
    /// _addTouch; taking the remainder by Int32.MaxValue wraps it to 0 before it can overflow.
    /// </summary>
    private int loopFrame_ = 0;

    /// <summary>
    /// Private so only GetInstance constructs it; the marker key starts at -1, the value
    /// CheckMarker treats as no marked component.
    /// </summary>
    private GameView() {
        app_ = IApplication.GetCurrentApp();

        canvas_ = Canvas.GetInstance();
        effMan_ = TouchEffectManager.GetInstance();
        formMan_ = FormManager.GetInstance();

        IApplication app = IApplication.GetCurrentApp();
        base.SetScaleRatio(app.GetScaleRatio(false));

        font_ = new Font();

        markComponentKey_ = -1;
        markComponentFrame_ = 0;
    }

    /// <summary>
    /// Reads each file from the jar, skipping those whose size is reported as -1. Any exception is
    /// swallowed, so images_ can be left partly filled. It must run before anything draws a
    /// texture.
    /// </summary>
    public static void Load(JarInflater jar) {
        try {
            images_ = new Image[FILENAMES.Length];
            for (int i = 0; i < images_.Length; i++) {
                if (jar.GetSize(FILENAMES[i]) == -1) continue;
                images_[i] = Image.Load(jar.GetData(FILENAMES[i]), (Image.Format)(-1), (Image.Filter)(-1));
            }
        } catch (System.Exception) { }
    }

    /// <summary>
    /// The first call also binds the Canvas, effect manager and form manager that the instance
    /// keeps.
    /// </summary>
    public static GameView GetInstance() {
        if (instance_ == null)
            instance_ = new GameView();
        return instance_;
    }

    /// <summary>
    /// Only pad mode 2 reserves side space; the pad's side size is converted from the pad's scale
    /// ratio to this surface's. Example: side 100, pad ratio 200 and surface ratio 150 give
    /// (int)(133.3 + 0.01) = 133.
    /// </summary>
    public int GetSideSoftWidth() {
        GamePad pad = GamePad.GetInstance();
        if (pad.GetMode() == 2) {
            int size = pad.GetSideSize();
            return (int)(size * pad.GetScaleRatio() / GetScaleRatio() + 0.01f);
        }
        return 0;
    }

    public override bool IsGameSurface() {
        return true;
    }

    //--------------------------------------------------
    public override void BeginTouchRegist(Graphics g) {
        base.BeginTouchRegist(g);
    }

    //--------------------------------------------------
    public override void EndTouchRegist(Graphics g) {
        // Runs after all regions of a frame are registered. It finds the scroll bar and the top
        // and bottom rows of the scroll list, enlarges those rows, and adds scroll buttons above
        // and below the list. It widens the list when nothing scrolls, adds a full-screen unmarker
        // region, paints the queued markers and then hands over to the base class.
        TouchComponent scrollListMin = null;
        TouchComponent scrollListMax = null;
        TouchComponent scrollbar = null;
        TouchComponent unmarker = null;

        int len = GetComponentLength();
        for (int i = 0; i < len; i++) {
            TouchComponent c = GetComponent(i);
            // If several scroll bars exist, the last in registration order wins; ID_VSCROLLBAR2 is
            // not considered here.
            if (c.id == ID_VSCROLLBAR || c.id == ID_VSCROLLBAR3) {
                scrollbar = c;
            } else if (c.id == ID_SLIST) {
                // Top and bottom rows are chosen by the second element of BitUtil.Split of the
                // value; on ties the earlier component is kept.
                int v = BitUtil.Split(c.value)[1];
                if (scrollListMin == null ||
                    BitUtil.Split(scrollListMin.value)[1] > v)
                    scrollListMin = c;
                if (scrollListMax == null ||
                    BitUtil.Split(scrollListMax.value)[1] < v)
                    scrollListMax = c;
            }

            // Any component whose Check(ID_UNMARKER) is true causes one extra full-screen
            // ID_UNMARKER region further down.
            if (c.Check(ID_UNMARKER))
                unmarker = c;
        }

        // Collects every list item that shares the top row's y and every item that shares the
        // bottom row's bottom edge, so items side by side in a row are treated together.
        List<TouchComponent> mins = new List<TouchComponent>();
        List<TouchComponent> maxs = new List<TouchComponent>();

        for (int i = 0; i < len; i++) {
            TouchComponent c = GetComponent(i);
            if (c.id == ID_SLIST) {
                if (scrollListMin != null && scrollListMin.y == c.y)
                    mins.Add(c);
                if (scrollListMax != null && scrollListMax.y + scrollListMax.height == c.y + c.height)
                    maxs.Add(c);
            }
        }

        // Top-row items grow 10 pixels upward and bottom-row items 10 pixels downward; the scroll
        // button regions below start from these enlarged edges.
        for (int i = 0; i < mins.Count; i++) {
            mins[i].y -= 10;
            mins[i].height += 10;
        }
        for (int i = 0; i < maxs.Count; i++) {
            maxs[i].height += 10;
        }

        // Horizontal span of all edge items. The buttons that use it are only added when
        // scrollListMin exists, and that item is always in mins because its own y matches.
        int x1 = Int32.MaxValue;
        int x2 = Int32.MinValue;
        for (int i = 0; i < mins.Count; i++) {
            if (mins[i].x < x1)
                x1 = mins[i].x;
            if (mins[i].x + mins[i].width > x2)
                x2 = mins[i].x + mins[i].width;
        }
        for (int i = 0; i < maxs.Count; i++) {
            if (maxs[i].x < x1)
                x1 = maxs[i].x;
            if (maxs[i].x + maxs[i].width > x2)
                x2 = maxs[i].x + maxs[i].width;
        }

        // The buttons get a copy of the bar's args, so OnTouchVScrollButton can read the maximum,
        // the page size and the linked marker type from the button itself.
        if (scrollListMin != null && scrollbar != null) {
            int[] n = new int[scrollbar.option.args.Length];
            System.Array.Copy(scrollbar.option.args, 0, n, 0, n.Length);

            bool hitMin = false;
            bool hitMax = false;
            for (int i = 0; i < mins.Count; i++) {
                if (CheckTouch(ID_SLIST, mins[i].value))
                    hitMin = true;
            }
            for (int i = 0; i < maxs.Count; i++) {
                if (CheckTouch(ID_SLIST, maxs[i].value))
                    hitMax = true;
            }

            TouchOption opt = TouchOption.Create(n);
            // The upper button (low bit 0) runs from the top of the screen to the top row. It is
            // registered only when CheckTouch reports a top-row item or the button itself, so
            // holding it keeps it alive across frames.
            if (hitMin || CheckTouch(ID_VSCROLLBTN, scrollbar.value))
                AddTouchComponent(ID_VSCROLLBTN, x1, 0, x2 - x1, scrollListMin.y, scrollbar.value, opt);
            // The lower button takes the bar's value with bit 0 set, which OnTouchVScrollButton
            // reads as down, and reaches 240 pixels below the bottom row.
            if (hitMax || CheckTouch(ID_VSCROLLBTN, scrollbar.value | 1))
                AddTouchComponent(ID_VSCROLLBTN, x1, scrollListMax.y + scrollListMax.height, x2 - x1, 240, scrollbar.value | 1, opt);
        }

        if (scrollbar != null) {
            int maximum = scrollbar.option.args[0];
            int largeChange = scrollbar.option.args[1];

            // When the content fits (maximum not greater than the page size), bit 2 is set on the
            // bar, the bar moves 20 pixels right and every list item grows 20 pixels wider into
            // that room.
            if (!(maximum > largeChange)) {
                scrollbar.option.flag |= 2;
                scrollbar.x += 20;
                for (int i = 0; i < len; i++) {
                    TouchComponent c = GetComponent(i);
                    if (c.id == ID_SLIST)
                        c.width += 20;
                }
            }
        }

        // Full game area; TouchOption.Create(1) supplies its option.
        if (unmarker != null)
            AddTouchComponent(ID_UNMARKER, 0, 0, base.GetGameWidth(), base.GetGameHeight(), 0, TouchOption.Create(1));

        int orgX = g.GetOriginX();
        int orgY = g.GetOriginY();
        float orgScale = g.GetScale();

        // Saves the caller's origin and scale, then sets the origin to the surface position
        // divided by the application's scale ratio as a percentage; both are restored after the
        // queue is painted.
        g.SetOrigin((int)(base.GetX() * 100 / app_.GetScaleRatio(false) + 0.01f), (int)(base.GetY() * 100 / app_.GetScaleRatio(false) + 0.01f));
        g.Scale(base.GetScaleRatio() + 1);

        for (int i = 0; i < delayPaintBuffer_.Size(); i++) {
            int[] v = delayPaintBuffer_.ElementAt(i);
            // Restores the scale the entry was queued with: a stored 150 becomes 1.5.
            g.Scale(v[v.Length - 1] / 100.0f);

            if (v[0] == 0) {
                int frameCount = 6;
                int frameDelay = 2;

                int padding = 2;
                int expand = 3;

                int x = v[1];
                int y = v[2];
                int w = v[3];
                int h = v[4];

                // Boxes larger than 30 by 30 get a marker inset by 4 and 3 pixels per side and a
                // slower pulse of 3 frames per step.
                if (v[3] > 30 && v[4] > 30) {
                    padding = 2;
                    expand = 3;
                    x += 4;
                    y += 3;
                    w -= 8;
                    h -= 6;

                    frameDelay = 3;
                }

                // Six-step pulse: frame 7 with a delay of 2 gives step 3 and alpha 160, and alpha
                // falls from 255 to 96 as the step grows.
                int step = (markComponentFrame_ / frameDelay) % frameCount;

                int alpha;
                if (step == 0) alpha = 255;
                else if (step == 1) alpha = 224;
                else if (step == 2) alpha = 192;
                else if (step == 3) alpha = 160;
                else if (step == 4) alpha = 128;
                else alpha = 96;

                // The marker is 2 pixels narrower than the box on each side and 3 pixels taller at
                // top and bottom, with 5-pixel end caps outside the centre piece.
                int markX = x + padding;
                int markY = y - expand;

                int w2 = w - padding * 2;
                int h2 = h + expand * 2;

                g.SetRenderMode(1, alpha, (255 - alpha));

                DrawScaledImage(g, markX - 5, markY, 5, h2, TEX_MARKER_LEFT);
                DrawScaledImage(g, markX, markY, w2, h2, TEX_MARKER_CENTER);
                DrawScaledImage(g, markX + w2, markY, 5, h2, TEX_MARKER_RIGHT);

                // From step 1 on, a second copy grows by step pixels on every side, giving an
                // outward ripple.
                if (step > 0) {
                    DrawScaledImage(g, markX - 5 - step, markY - step, 5, h2 + step * 2, TEX_MARKER_LEFT);
                    DrawScaledImage(g, markX - step, markY - step, w2 + step * 2, h2 + step * 2, TEX_MARKER_CENTER);
                    DrawScaledImage(g, markX + w2 + step, markY - step, 5, h2 + step * 2, TEX_MARKER_RIGHT);
                }

                g.SetRenderMode(0, 255, 0);

                // Advances only when a marker entry is painted, so the pulse restarts from the 0
                // that ClearMarker sets.
                markComponentFrame_ = (markComponentFrame_ + 1) % Int32.MaxValue;
            }
        }

        // The queue holds a single frame; anything not painted now is dropped.
        delayPaintBuffer_.RemoveAllElements();

        loopFrame_ = (loopFrame_ + 1) % Int32.MaxValue;

        // Scale and origin are put back in reverse order of the changes above, before the base
        // class finishes.
        g.Scale(orgScale);
        g.SetOrigin(orgX, orgY);

        base.EndTouchRegist(g);
    }


    //--------------------------------------------------
    public override void DoEnd() {
        base.DoEnd();
    }

    //--------------------------------------------------
    internal static readonly int[][] TOUCHPARAMS = {
        new int[] {  10, 10, 10, 10, 1, 1 }, //id=0 タイトルメニュー項目
        new int[] { 120,120,120, 20, 1, 1 }, //id=1 メッセージ送り
        new int[] {  31, 31, 18, 18, 1, 1 }, //id=2 メッセージコマンド
        new int[] {  16, 16,  8,  8, 1, 1 }, //id=3 メッセージ選択
        new int[] {   0,  0,  0,  0, 0, 1 }, //id=4 キークリック系
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=5 キー＋−系
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=6 キーダウン系
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=7 キーアップ系
        new int[] {  40, 40, 10, 10, 1, 1 }, //id=8 メニューメイン
        new int[] {  40, 40, 10, 10, 1, 1 }, //id=9 メニューサブ
        new int[] { 240,240, 10, 10, 1, 1 }, //id=10 リスト項目
        new int[] {  80,-10,  3,  3, 1, 1 }, //id=11 スクロールリスト項目
        new int[] {  20, 40,  0,  0, 0, 1 }, //id=12 スクロールバー
        new int[] {   0,  0,  0,  0, 0, 0 }, //id=13 スクロールバーの更新ボタン
        new int[] {  20, 40,  0,  0, 0, 1 }, //id=14 スクロールバー(マーカー連動)
        new int[] {  20, 40,  0,  0, 0, 1 }, //id=15 スクロールバー(マーカー連動)
        new int[] {   0,  0,  0,  0, 0, 1 }, //id=16 マーカー解除用背景タッチ
        new int[] {   0,  0,  0,  0, 0, 1 }, //id=17 カメラ操作用領域
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=18 ARROW
        new int[] {   0,  0,  0,  0, 0, 0 }, //id=19 TRACKBAR
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=20 PLUS
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=21 MINUS
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=22 OVER
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=23 NEXT
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=24 PREV
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=25 NO
        new int[] {   0,  0,  0,  0, 0, 1 }, //id=26 (未使用)
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=27 お店の設定の項目(行が重なるので分割)
        new int[] {   0,  0,  0,  0, 1, 1 }, //id=28 お店の設定の選択肢(横に重なるので分割)
        new int[] {   0,  0,  0,  0, 0, 1 }, //id=29 (未使用)
        new int[] {   0,  0,  0,  0, 0, 1 }, //id=30 (未使用)
        new int[] {   0,  0,  0,  0, 0, 1 }, //id=31 (未使用)
        new int[] {   0,  0,  0,  0, 0, 1 }, //id=32 売上グラフの月(衝突マスクは31まで)
    };

    internal Font font_;

    /// <summary>
    /// Key of the component that carries the focus marker, compared with TouchComponent.GetKey(id,
    /// value); -1 means none. The list and selection handlers set it on a first tap, and
    /// ClearMarker resets it.
    /// </summary>
    internal long markComponentKey_;
    /// <summary>
    /// Pulse counter for the marker, reset with the key and on each unmarker touch-down.
    /// </summary>
    private int markComponentFrame_;

    //============================================================
    // グラフィック系
    //============================================================


    private bool capture_ = false;
    private string captureFile_;
    private int captureScale_ = 0;

    private string toastText_ = null;

    //--------------------------------------------------
    public static TouchComponent AddTouch(int id) {
        // The overloads without a rectangle register over the whole game area with no graphics, so
        // nothing is drawn and the origin and scale adjustments are skipped.
        return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight(), 0, null);
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(int id, int value) {
        return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight(), value, null);
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(int id, TouchOption opt) {
        return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight(), 0, opt);
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(int id, int value, TouchOption opt) {
        return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight(), value, opt);
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(Graphics g, int id, int x, int y, int w, int h) {
        return instance_._addTouch(g, id, x, y, w, h, 0, null);
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(Graphics g, int id, int x, int y, int w, int h, int value) {
        return instance_._addTouch(g, id, x, y, w, h, value, null);
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt) {
        return instance_._addTouch(g, id, x, y, w, h, value, opt);
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(Graphics g, int id, Image img, int x, int y, int u, int v, int w, int h) {
        return AddTouch(g, id, img, x, y, u, v, w, h, 0);
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(Graphics g, int id, Image img, int x, int y, int u, int v, int w, int h, int value) {
        return AddTouch(g, id, img, x, y, u, v, w, h, value, null);
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(Graphics g, int id, Image img, int x, int y, int u, int v, int w, int h, int value, TouchOption opt) {
        // Draws the image, then registers its rectangle. The paint position stored on the
        // component includes the origin, so effects can use absolute coordinates. When
        // registration is refused it returns null after the image was already drawn.
        int x2 = x;
        int y2 = y;
        int w2 = w;
        int h2 = h;

        g.DrawImage(img, x, y, u, v, w, h);
        TouchComponent ret = instance_._addTouch(g, id, x2, y2, w2, h2, value, opt);
        if (ret == null)
            return null;

        if (g == null)
            ret.SetPaint(x, y);
        else
            ret.SetPaint(g.GetOriginX() + x, g.GetOriginY() + y);

        return ret;
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame) {
        return AddTouch(g, id, x, y, seb, frame, 0, null);
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value) {
        return AddTouch(g, id, x, y, seb, frame, value, null);
    }

    //--------------------------------------------------
    public static TouchComponent AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value, TouchOption opt) {
        // Registers a sprite frame by its bounding rectangle relative to x, y. With graphics,
        // ID_DLGPAGE and ID_ARROW draw a built-in arrow texture at the sprite's centre and use
        // that texture's box instead.
        short[] rect = seb.GetBoundingRect(frame, false);

        int x2 = x + rect[0];
        int y2 = y + rect[1];
        int w2 = rect[2];
        int h2 = rect[3];

        if (g != null) {
            // 画像差し替え
            switch (id) {
                case ID_DLGPAGE:
                case ID_ARROW:
                    int img;
                    int dir = -1;
                    // Frames 0 and 3 count as left-pointing; img only decides which way the
                    // ID_ARROW hit area is widened.
                    switch (frame) {
                        default:
                            img = 1;
                            break;
                        case 0:
                        case 3:
                            img = 3;
                            break;
                    }

                    // Touched arrows use the larger textures: dir 2 or 3 (TEX_LEFT_ARW_L,
                    // TEX_RIGHT_ARW_L) when touched, 0 or 1 (TEX_LEFT_ARW, TEX_RIGHT_ARW)
                    // otherwise.
                    if (instance_.CheckTouch(id, value)) {
                        switch (frame) {
                            default:
                                dir = 3;
                                break;
                            case 0:
                            case 3:
                                dir = 2;
                                break;
                        }
                    } else {
                        switch (frame) {
                            default:
                                dir = 1;
                                break;
                            case 0:
                            case 3:
                                dir = 0;
                                break;
                        }
                    }

                    // GetImageRect returns one shared array, so rt has to be read before any
                    // further call to it.
                    float[] rt = GetImageRect(dir);
                    // Moves the anchor so the texture's centre meets the centre of the sprite box.
                    // Example: box 0,0,40,40 and TEX_RIGHT_ARW give rt -3,-6,11.25,15, so x grows
                    // by (int)(20 - 2.625) = 17 and the texture spans 14 to 25.25.
                    x += (int)(rect[0] + rect[2] / 2 - (rt[0] + rt[2] / 2f));
                    y += (int)(rect[1] + rect[3] / 2 - (rt[1] + rt[3] / 2f));

                    x2 = (int)(x + rt[0]);
                    y2 = (int)(y + rt[1]);
                    w2 = (int)rt[2];
                    h2 = (int)rt[3];
                    // Arrow hit areas grow by 40 by 20 pixels, biased outward: left arrows extend
                    // 30 to the left and 10 to the right, right arrows 10 to the left and 30 to
                    // the right.
                    if (id == ID_ARROW) {
                        if (img == 3) {
                            x2 -= 30;
                            y2 -= 10;
                            w2 += 40;
                            h2 += 20;
                        } else if (img == 1) {
                            x2 -= 10;
                            y2 -= 10;
                            w2 += 40;
                            h2 += 20;
                        }
                    }

                    instance_.DrawImage(g, x, y, dir);
                    break;
            }
        }
        // Without graphics the sprite's own box is registered unchanged; the stored paint frame
        // later lets OnTouchDlgPage pick the effect texture.
        TouchComponent ret = instance_._addTouch(g, id, x2, y2, w2, h2, value, opt);
        if (ret == null)
            return null;

        if (g == null)
            ret.SetPaint(x, y, frame);
        else
            ret.SetPaint(g.GetOriginX() + x, g.GetOriginY() + y, frame);

        return ret;
    }

    //--------------------------------------------------
    internal TouchComponent _addTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt) {
        // Common path of every AddTouch. With graphics it draws id-specific decoration, then it
        // may refuse registration, converts the rectangle to absolute coordinates, and applies
        // margins, per-id adjustments, screen clamping and scale. Finally it adds the component
        // and splits overlaps with colliding components of equal priority. It returns null
        // whenever nothing is registered.
        if (id == ID_DLGCMD) {
            if (opt == null)
                opt = new TouchOption();
            // Dialog command regions carry flag 1024 in every case, and an option is created when
            // none was passed.
            opt.Flag(opt.flag | 1024);
        }

        if (g != null) {
            // Plus, minus and arrow icons switch to their larger texture while CheckTouch reports
            // the region. DrawImage anchors them at the given point: plus and minus sit 15 pixels
            // inside the edge and are centred vertically.
            if (id == ID_MINUS) {
                if (CheckTouch(id, value))
                    DrawImage(g, x + w - 15, y + h / 2, TEX_MINUS_L);
                else
                    DrawImage(g, x + w - 15, y + h / 2, TEX_MINUS);
            } else if (id == ID_PLUS) {
                if (CheckTouch(id, value))
                    DrawImage(g, x + 15, y + h / 2, TEX_PLUS_L);
                else
                    DrawImage(g, x + 15, y + h / 2, TEX_PLUS);
            } else if (id == ID_NEXT) {
                if (CheckTouch(id, value))
                    DrawImage(g, x + w / 2 + 1, y + h / 2, TEX_RIGHT_ARW_L);
                else
                    DrawImage(g, x + w / 2 + 1, y + h / 2, TEX_RIGHT_ARW);
            } else if (id == ID_PREV) {
                if (CheckTouch(id, value))
                    DrawImage(g, x + w / 2, y + h / 2, TEX_LEFT_ARW_L);
                else
                    DrawImage(g, x + w/2, y + h / 2, TEX_LEFT_ARW);
            } else if (id == ID_TRACKBAR) {
                // Draws a 4-pixel groove with trimmed corners. opt must be non-null and carry
                // dragCell, whose element 4 is the number of positions.
                int yy = y + (h - 4) / 2;
                g.SetColor(30, 30, 30);
                g.FillRect(x + 1, yy, w - 2, 4);
                g.FillRect(x, yy + 1, w, 2);

                // Pixels per position: w = 102 with 11 positions gives 10, so value 3 puts the
                // thumb at x + 30.
                int v = (w - 2) / (opt.dragCell[4] - 1);
                DrawImage(g, x + Get(value) * v, yy + 2, TEX_TRACK_BAR);

                // The hit region shrinks to a 32-pixel band starting 15 pixels left of the thumb.
                x = x + Get(value) * v - 15;
                w = 32;
            } else if (id == ID_VSCROLLBAR || id == ID_VSCROLLBAR2 || id == ID_VSCROLLBAR3) {
                // opt and its args are read without a check, so scroll bars must pass an option
                // holding maximum and page size.
                int maximum = opt.args[0];
                int largeChange = opt.args[1];

                // A bar that is being dragged clears any focus marker; a bar with nothing to
                // scroll is treated as not dragged.
                bool first = base.CheckFirstTouch(id, value);
                int[] n = null;

                if (!(maximum > largeChange))
                    first = false;

                if (first)
                    ClearMarker();

                // Kept for the list items registered after this bar: a bar with flag 512 widens
                // each following ID_SLIST region 120 pixels to the right.
                addScrollMargin_ = opt != null && ((opt.flag & 512) != 0);
                // Types 0 and 1 pick the two colour styles of DrawVerticalScroll; the maximum
                // passed is the index of the last row.
                if (id == ID_VSCROLLBAR || id == ID_VSCROLLBAR2)
                    n = DrawVerticalScroll(g, x, y, w, h, Get(value), maximum - 1, largeChange, first, id == ID_VSCROLLBAR ? 0 : 1);
                if (n != null) {
                    // While dragging a bar that can scroll, flag 36 is added (its 32 bit skips the
                    // screen clamp below) and the drag geometry is filled in.
                    if (first && maximum - largeChange > 0) {
                        opt.flag |= 36;
                        if (id == ID_VSCROLLBAR3) {
                            int tx = x;
                            int ty = y;
                            int tw = w;
                            int th = h;

                            int orgX = 0;
                            int orgY = 0;
                            if (g != null) {
                                orgX = g.GetOriginX();
                                orgY = g.GetOriginY();
                                tx += orgX;
                                ty += orgY;
                            }

                            if (g != null && g.GetScale() != GetScaleRatio()) {
                                double ratio = g.GetScale() / (double)GetScaleRatio();
                                tx = orgX + (int)((tx - orgX) * ratio);
                                ty = orgY + (int)((ty - orgY) * ratio);
                                tw = (int)(tw * ratio);
                                th = (int)(th * ratio);

                                tx += (int)(g.GetRenderRect()[0] * 100f / GetScaleRatio() + 0.01f);
                                ty += (int)(g.GetRenderRect()[1] * 100f / GetScaleRatio() + 0.01f);
                            }

                            opt.dragCell = new int[] { tx, ty, tw, th, 0, maximum, Get(value), largeChange };
                        } else {
                            int tx = x;
                            int ty = y;

                            if (g != null) {
                                tx += g.GetOriginX();
                                ty += g.GetOriginY();
                            }

                            if (largeChange == 1) {
                                opt.dragCell = new int[] { tx, ty, w, h, 0, maximum };
                            } else {
                                // Pixels per scroll step over the free track: h = 100, thumb 25,
                                // maximum 20 and page 5 give 75 / 15 = 5; a result at or below
                                // zero becomes 1.
                                opt.dragGridH = (h - n[1]) / (float)(maximum - largeChange);
                                if (opt.dragGridH <= 0) opt.dragGridH = 1;
                            }
                        }

                        // While dragging, the region becomes a tall band around the bar, so the
                        // finger can leave the bar without losing the drag.
                        x -= 30;
                        y = -1000;
                        w = 125;
                        h = 2000;
                    } else {
                        // Otherwise only the thumb is touchable: its top and height from
                        // DrawVerticalScroll, 5 pixels wide.
                        y = n[0];
                        w = 5;
                        h = n[1];
                    }
                }
            }
        }

        // When another form is above the current one, nothing is registered unless both are the
        // same menu SubForm with id 4. The id-specific drawing above has happened in either case.
        if (formMan_.GetCurrentForm() != formMan_.GetTopForm()) {
            FormBase f1 = formMan_.GetTopForm();
            FormBase f2 = formMan_.GetCurrentForm();
            if (f1.GetId() != f2.GetId() ||
                f1.GetId() != 4 ||
                !((form.SubForm)f1).IsMenu() ||
                !((form.SubForm)f2).IsMenu())
                return null;
        }

        // Flag 64 draws without registering.
        if (opt != null && (opt.flag & 64) != 0)
            return null;

        // Negative values are rejected only when Config.PRINT is set; the code then shows a dialog
        // and terminates the application.
        if (value < 0 && Config.PRINT) {
            Dialog d = new Dialog(1, "GameTouch._addTouch");
            d.SetText("valueの値が不正です(value=" + value + ")");
            d.Show();
            app_.Terminate();
            return null;
        }

        //座標調整
        int orgx = 0;
        // From here coordinates are absolute: the origin is added to x and y and then cleared, and
        // the finally block puts it back.
        int orgy = 0;
        if (g != null) {
            orgx = g.GetOriginX();
            orgy = g.GetOriginY();
            x += orgx;
            y += orgy;
            g.SetOrigin(0, 0);
        }

        // Paint position before margins and clamping, stored on the component through SetPaint.
        int rpx = x;
        int rpy = y;

        try {
            if (g != null && opt != null) {
                //注目マーカー
                if ((opt.flag & 16) != 0) {
                    // A marked component queues its pulsing marker for EndTouchRegist, but only
                    // while IsTouch() is false.
                    if (CheckMarker(id, value) && !IsTouch()) {
                        AddDelayPaintBuffer(g, new int[] { 0, x + g.GetOriginX(), y + g.GetOriginY(), w, h });
                    }
                }

                int color = g.GetColor();
                int mainColor = Graphics.GetColorOfRGB(239, 154, 22);

                //第1リスト背景
                if ((opt.flag & 256) != 0) {
                    // Pulses the main colour behind items whose value is 0 or differs from the
                    // value stored for its type, so the item currently chosen gets no pulse.
                    // opt.args, when present, gives the rectangle relative to the caller's origin.
                    if (value == 0 || Get(value) != (value & 0xffff)) {
                        g.SetColor(mainColor);

                        // Alpha follows a sine at 4 degrees per frame over 45 frames, rising from
                        // 0 to about 96 and back; frame 22 gives 88 degrees and alpha 95.
                        int a = (int)(96d * JMath.Sin(JMath.ToRadians((loopFrame_ % 45) * 4)));
                        g.SetRenderMode(1, a, (255 - a));

                        if (opt.args != null) {
                            g.FillRect(opt.args[0] + orgx, opt.args[1] + orgy, opt.args[2], opt.args[3]);
                        } else {
                            g.FillRect(x, y, w, h);
                        }

                        g.SetRenderMode();
                    }
                }

                //枠線あり
                if ((opt.flag & 128) != 0) {
                    g.SetColor(mainColor);

                    // The frame alternates between the full rectangle and a one-pixel inset every
                    // 12 frames.
                    int f = (loopFrame_ / 12) % 2;
                    int px = x + f;
                    int py = y + f;
                    int pw = w - f * 2;
                    int ph = h - f * 2;
                    g.DrawRect(px, py, pw, ph);
                }

                //タッチしたら輝く
                if ((opt.flag & 2048) != 0) {
                    // While CheckTouch reports the region, draws a white overlay over it or over
                    // the opt.args rectangle.
                    if (CheckTouch(id, value)) {
                        g.SetColor(255, 255, 255);
                        g.PushRenderMode(1, 64, 255);

                        if (opt != null && opt.args != null) {
                            g.FillRect(opt.args[0] + orgx, opt.args[1] + orgy, opt.args[2], opt.args[3]);
                        } else {
                            g.FillRect(x, y, w, h);
                        }

                        g.PopRenderMode();
                    }
                }

                g.SetColor(color);
            }

            // When the base class is not registering, the call only draws.
            if (!registTouch)
                return null;

            // Margins come from the id's TOUCHPARAMS row unless the option supplies its own margin
            // array, read with the same four leading columns.
            int[] rect = TOUCHPARAMS[id];
            if (opt != null && opt.margin != null)
                rect = opt.margin;

            int dx1 = x - rect[TPARAM_LEFT];
            int dx2 = x + w + rect[TPARAM_RIGHT];
            int dy1 = y - rect[TPARAM_TOP];
            int dy2 = y + h + rect[TPARAM_BOTTOM];

            switch (id) {
                // Main menu tabs lose their right margin while another form is on top.
                case ID_MAINMENU:
                    if (formMan_.GetCurrentForm() != formMan_.GetTopForm())
                        dx2 = x + w;
                    break;
                // Sub-menu tabs lose their left margin when main-menu tabs exist, so the two rows
                // do not claim the same space.
                case ID_SUBMENU:
                    if (base.GetComponentId(ID_MAINMENU) != null)
                        dx1 = x;
                    break;
                case ID_VSCROLLBTN: { //スクロールバーの操作ボタン
                        int count = GetComponentLength();
                        for (int i = 0; i < count; i++) {
                            TouchComponent c = GetComponent(i);
                            if (c.id != ID_DLGCMD && c.id != ID_DLGSEL)
                                continue;

                            // For the upper button (key 0) the top edge moves below any
                            // overlapping dialog command or selection; for the lower button (key
                            // 1) the bottom edge moves above it.
                            int key = value & 0xffff;
                            if (key == 0) {
                                if (CheckHitRect(dx1, dy1, dx2 - dx1, dy2 - dy1, c.x, c.y, c.width, c.height))
                                    dy1 = c.y + c.height;
                            }
                            if (key == 1) {
                                if (CheckHitRect(dx1, dy1, dx2 - dx1, dy2 - dy1, c.x, c.y, c.width, c.height))
                                    dy2 = c.y;
                            }
                        }
                        break;
                    }
                case ID_VSCROLLBAR:
                case ID_VSCROLLBAR2:
                case ID_VSCROLLBAR3:
                    // A bar under its first touch gets flag 8; an idle bar gets 20 extra pixels
                    // above and below.
                    if (base.CheckFirstTouch(id, value)) {
                        if (opt == null)
                            opt = new TouchOption();
                        opt.flag |= 8;
                    } else {
                        dy1 -= 20;
                        dy2 += 20;
                    }
                    break;
                case ID_TRACKBAR:
                    // During its first touch the trackbar covers the whole game area with flag 8,
                    // so the drag continues anywhere on screen.
                    if (base.CheckFirstTouch(id, value)) {
                        opt.flag |= 8;
                        dx1 = 0;
                        dy1 = 0;
                        dx2 = base.GetGameWidth();
                        dy2 = base.GetGameHeight();
                    }
                    break;
                case ID_SLIST:
                    // addScrollMargin_ comes from the latest scroll bar drawn, so within a frame
                    // the bar must be added before its list items.
                    if (addScrollMargin_)
                        dx2 += 120;
                    break;
            }

            // Screen-bound ids are clamped to the surface's width and height divided by the
            // current scale as a percentage, unless flag 32 is set.
            if (TOUCHPARAMS[id][TPARAM_SCREEN] == 1 &&
                (opt == null || (opt.flag & 32) == 0)) {
                float ratio3 = (g != null ? g.GetScale() : GetScaleRatio());
                int w2 = (int)(GetWidth() * 100 / ratio3 + 0.01f);
                int h2 = (int)(GetHeight() * 100 / ratio3 + 0.01f);

                if (dx1 < 0)
                    dx1 = 0;
                if (dy1 < 0)
                    dy1 = 0;
                if (dx2 > w2)
                    dx2 = w2;
                if (dy2 > h2)
                    dy2 = h2;
            }

            x = dx1;
            y = dy1;
            w = dx2 - dx1;
            h = dy2 - dy1;

            // When drawing at a scale other than the surface ratio, the region is scaled about the
            // origin by the ratio of the two, so it covers what was drawn.
            if (g != null && g.GetScale() != GetScaleRatio()) {
                double ratio = g.GetScale() / (double)GetScaleRatio();
                x = orgx + (int)((x - orgx) * ratio);
                y = orgy + (int)((y - orgy) * ratio);
                w = (int)(w * ratio);
                h = (int)(h * ratio);
            }

            // The paint position recorded is the drawn position, not the widened hit area.
            TouchComponent c2 = AddTouchComponent(id, x, y, w, h, value, opt);
            c2.SetPaint(rpx, rpy);

            // A component's mask holds its own id bit when its row's COLLISION is 1, plus any
            // option bits. A pair is adjusted when either mask contains the other's id.
            int collision = 0;
            if (TOUCHPARAMS[id][TPARAM_COLLISION] == 1)
                collision |= (1 << id);
            if (opt != null)
                collision |= opt.collisionBits;

            int len = GetComponentLength();
            for (int i = 0; i < len; i++) {
                TouchComponent c3 = GetComponent(i);
                if (c3 == c2)
                    continue;

                int collision3 = 0;
                if (TOUCHPARAMS[c3.id][TPARAM_COLLISION] == 1)
                    collision3 |= (1 << c3.id);
                if (c3.option != null)
                    collision3 |= c3.option.collisionBits;

                if ((collision3 & (1 << c2.id)) == 0 && (collision & (1 << c3.id)) == 0)
                    continue;

                // Only components of equal priority whose rectangles overlap or touch (edges are
                // inclusive) are split.
                if (c2.GetPriority() != c3.GetPriority())
                    continue;

                if (!CheckHitRect(c2.x, c2.y, c2.width, c2.height, c3.x, c3.y, c3.width, c3.height))
                    continue;

                // w4 and h4 are the horizontal and vertical overlap, measured from whichever
                // component starts further left or higher.
                int w4 = c2.width - (c3.x - c2.x);
                if (c3.x < c2.x)
                    w4 = c3.width - (c2.x - c3.x);
                int h4 = c2.height - (c3.y - c2.y);
                if (c3.y < c2.y)
                    h4 = c3.height - (c2.y - c3.y);

                // The smaller overlap decides the split direction. Equal x and width force a
                // vertical split, equal y and height a horizontal one, and the latter wins when
                // both hold.
                bool red = w4 < h4;
                if (c2.x == c3.x && c2.width == c3.width)
                    red = false;
                if (c2.y == c3.y && c2.height == c3.height)
                    red = true;

                TouchComponent cx = c2, cy = c3;
                if (red) {
                    if (cy.x < cx.x) {
                        cx = c3;
                        cy = c2;
                    }
                    // The overlap is halved between the pair. Example: same row, c2 at x 0 width
                    // 100, c3 at x 80 width 100: w4 is 20, c2 shrinks to 90 and c3 starts at 90
                    // with width 90.
                    cx.width -= w4 / 2;
                    w4 -= w4 / 2;
                    cy.x += w4;
                    cy.width -= w4;
                } else {
                    if (cy.y < cx.y) {
                        cx = c3;
                        cy = c2;
                    }
                    cx.height -= h4 / 2;
                    h4 -= h4 / 2;
                    cy.y += h4;
                    cy.height -= h4;
                }
            }

            return c2;
        } finally {
            // Restores the caller's origin, including on the null return after the origin was
            // cleared.
            if(g != null)
                g.SetOrigin(orgx, orgy);
        }
    }

    //--------------------------------------------------

    private bool addScrollMargin_;

    /// <summary>
    /// Draw advances it once per frame after something makes it non-zero; at 0 it stays 0.
    /// </summary>
    private int notesFrame_ = 0;

    public long notesEffect_;

    //--------------------------------------------------
    public static bool CheckMarker(long key) {
        // Both overloads answer false before the instance exists.
        if (instance_ == null)
            return false;
        return instance_.markComponentKey_ == key;
    }

    //--------------------------------------------------
    public static bool CheckMarker(int id, int value) {
        if (instance_ == null)
            return false;
        return instance_.markComponentKey_ == TouchComponent.GetKey(id, value);
    }

    //--------------------------------------------------
    public static void ClearMarker() {
        // Resets both the key and the pulse; called on key presses, rotation, bar drags and
        // unmarker touches.
        if (instance_ == null)
            return;

        instance_.markComponentKey_ = -1;
        instance_.markComponentFrame_ = 0;
    }

    //--------------------------------------------------
    public override void OnKeyDown(int key) {
        // Any hardware key press removes the focus marker.
        ClearMarker();
    }


    //--------------------------------------------------
    internal void Set(int value, TouchComponent c) {
        // Splits a packed value into its type (the upper 16 bits) and the second element of
        // BitUtil.Split, and stores it in the top form; VALUE_SELECT | 3 writes under 0x00020000.
        Set(GetTouchValueAccessor(), (int)((value & 0xffff0000L)), (int)BitUtil.Split(value)[1], c);
    }

    internal void Set(TouchValueAccessor va, int value, TouchComponent c) {
        Set(va, (int)((value & 0xffff0000L)), (int)BitUtil.Split(value)[1], c);
    }

    //--------------------------------------------------
    internal void Set(int type, int value, TouchComponent c) {
        Set(GetTouchValueAccessor(), type, value, c);
    }

    internal void Set(TouchValueAccessor va, int type, int value, TouchComponent c) {
        // A type of 0 after masking skips the main write, but the option's extendValues are still
        // written, each split the same way, so one touch can set several values.
        type = (int)(type & 0xffff0000L);
        if (type != 0)
            va.SetTouchValue(type, value);
        if (c != null && c.option != null && c.option.extendValues != null) {
            int[] exval = c.option.extendValues;
            for (int i = 0; i < exval.Length; i++) {
                va.SetTouchValue((int)(exval[i] & 0xffff0000L), (int)BitUtil.Split(exval[i])[1]);
            }
        }
    }

    //--------------------------------------------------
    internal int Get(int type) {
        return Get(GetTouchValueAccessor(), type);
    }

    internal int Get(TouchValueAccessor va, int type) {
        // Only the upper 16 bits pick the slot, so any index in the lower half is ignored; 0 is
        // passed as the second argument.
        type = (int)(type & 0xffff0000L);
        return va.GetTouchValue(type, 0);
    }

    //--------------------------------------------------
    internal bool CheckHitRect(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2) {
        // Edges are inclusive: 0,0,10,10 and 10,0,5,5 count as a hit because 10 >= 10.
        return ((x1 <= x2 + w2) && (y1 <= y2 + h2) && (x1 + w1 >= x2) && (y1 + h1 >= y2));
    }

    //--------------------------------------------------
    internal int Join(int type, int v) {
        // Accepts a type either as a small number or in its upper-half form: 0x00050000 lies
        // outside the short range and becomes 5, while 3 stays 3. Both parts are cast to short for
        // BitUtil.Join.
        int type2 = (short)type;
        if (type < short.MinValue || short.MaxValue < type)
            type2 = (short)(type >> 16);
        return BitUtil.Join((short)type2, (short)v);
    }

    //--------------------------------------------------
    internal TouchValueAccessor GetTouchValueAccessor() {
        // The top form stores all touch values, so Set and Get act on whichever form is on top at
        // the time of the call.
        return formMan_.GetTopForm();
    }

    //--------------------------------------------------
    public override void OnReceiveTouchEvent(MotionEvent evt) {
        base.OnReceiveTouchEvent(evt);
    }

    //--------------------------------------------------
    protected override void OnTouchEvent(TouchEvent e) {
        // A top form that is a MyFormBase sees every event first and stops the default handling by
        // returning false.
        TouchComponent c = e.component;

        if (formMan_.GetTopForm() is form.MyFormBase) {
            form.MyFormBase mf = (form.MyFormBase)formMan_.GetTopForm();
            if (!mf.OnTouchEvent(e))
                return;
        }

        // Dispatch by id; plus and minus share the click handler, and ids without a case are
        // ignored.
        switch (c.id) {
            case ID_TITLEMENU:
                OnTouchTitleMenu(e.type, c.value, e);
                break;
            case ID_DLGPAGE:
            case ID_ARROW:
                OnTouchDlgPage(e.type, c.value, e);
                break;
            case ID_DLGCMD:
                OnTouchDlgCmd(e.type, c.value, e);
                break;
            case ID_DLGSEL:
                OnTouchDlgSel(e.type, c.value, e);
                break;
            case ID_KEYCLICK:
                OnTouchKeyClick(e.type, c.value, e);
                break;
            case ID_KEYPRESS:
                OnTouchKeyPress(e.type, c.value, e);
                break;
            case ID_KEYDOWN:
                OnTouchKeyDown(e.type, c.value, e);
                break;
            case ID_KEYUP:
                OnTouchKeyUp(e.type, c.value, e);
                break;
            case ID_MAINMENU:
                OnTouchMainMenu(e.type, c.value, e);
                break;
            case ID_SUBMENU:
                OnTouchSubMenu(e.type, c.value, e);
                break;
            case ID_LIST:
                OnTouchList(e.type, c.value, e);
                break;
            case ID_SLIST:
                OnTouchScrollList(e.type, c.value, e);
                break;
            case ID_VSCROLLBAR:
            case ID_VSCROLLBAR2:
            case ID_VSCROLLBAR3:
                OnTouchVScrollBar(e.type, c.value, e);
                break;
            case ID_VSCROLLBTN:
                OnTouchVScrollButton(e.type, c.value, e);
                break;
            case ID_UNMARKER:
                OnTouchUnMarker(e.type, c.value, e);
                break;
            case ID_CAMERA:
                OnTouchCamera(e.type, c.value, e);
                break;
            case ID_TRACKBAR:
                OnTouchTrackBar(e.type, c.value, e);
                break;
            case ID_PLUS:
                OnTouchKeyClick(e.type, c.value, e);
                break;
            case ID_MINUS:
                OnTouchKeyClick(e.type, c.value, e);
                break;
            case ID_OVER:
                OnTouchOver(e.type, c.value, e);
                break;
            case ID_NEXT:
            case ID_PREV:
                OnTouchNextPrev(e.type, c.value, e);
                break;
            case ID_NO:
                OnTouchNo(e.type, c.value, e);
                break;
        }
    }

    //--------------------------------------------------
    protected void OnTouchNextPrev(int type, int v, TouchEvent e) {
        // A value of 0 means KEYID_SELECT (20).
        if (v == 0)
            v = 20; //0 -> 20

        // Values whose first BitUtil.Split element is 0 are key ids sent to Canvas as 1 << v; any
        // other value is stored with Set.
        bool keyType = (BitUtil.Split(v)[0] == 0);

        switch (type) {
            // Event type 13 presses the key or stores the value; types 6 and 10 release the key.
            case 13:
                if (keyType)
                    canvas_.KeyDown(1 << v, true);
                else
                    Set(v, e.component);
                break;
            case 6:
            case 10:
                if (keyType)
                    canvas_.KeyUp(1 << v);
                break;
        }
    }

    //--------------------------------------------------
    protected void OnTouchNo(int type, int v, TouchEvent e) {
        // Only event type 2 stores the value.
        switch (type) {
            case 2:
                Set(v, e.component);
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchTitleMenu(int type, int v, TouchEvent e) {
        // Type 2 stores the choice under VALUE_SELMENU; type 1 clicks the component's first key,
        // or VALUE_NO when it has none.
        switch (type) {
            case 2:
                Set(VALUE_SELMENU, v, e.component);
                break;
            case 1:
                canvas_.KeyClick(GetKey(e.component, VALUE_NO));
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchDlgPage(int type, int v, TouchEvent e) {
        // Type 0 presses the key and starts an arrow effect; types 6 and 10 release the key.
        TouchComponent c = e.component;
        switch (type) {
            case 0: {
                    canvas_.KeyDown(GetKey(e.component, (1 << v)), true);
                    // The effect uses TEX_LEFT_ARW_L for paint frame 3 and TEX_RIGHT_ARW_L
                    // otherwise, starts at the recorded paint position, and gets vx_ 10, negated
                    // when v is 16 (KEYID_LEFT).
                    TouchEffect eff = AddEffect(0, c.paintX, c.paintY, c.paintFrame == 3 ? 2 : 3, c);
                    eff.vx_ = 10;
                    if (v == 16)
                        eff.vx_ *= -1;
                    break;
                }
            case 6:
            case 10:
                canvas_.KeyUp(GetKey(e.component, (1 << v)));
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchDlgCmd(int type, int v, TouchEvent e) {
        // Types 1 and 2 store the value; only type 1 also clicks.
        switch (type) {
            case 1:
            case 2:
                Set(v, e.component);
                if (type == 1)
                    canvas_.KeyClick(GetKey(e.component, VALUE_NO));
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchDlgSel(int type, int v, TouchEvent e) {
        TouchComponent c = e.component;
        switch (type) {
            case 1:
            case 2:
                Set(v, e.component);
                if (type == 1) {
                    // For components whose Check(ID_UNMARKER) is true, the first tap only marks
                    // the item and a second tap on the marked item clicks; other components click
                    // at once.
                    if (c.Check(ID_UNMARKER) && markComponentKey_ != c.GetKey()) {
                        markComponentKey_ = e.component.GetKey();
                    } else {
                        canvas_.KeyClick(GetKey(e.component, VALUE_NO));
                    }
                }
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchKeyClick(int type, int v, TouchEvent e) {
        // Only event type 5 acts.
        if (v == 0)
            v = 20; //0 -> 20

        bool keyType = (BitUtil.Split(v)[0] == 0);

        switch (type) {
            case 5:
                if (keyType)
                    canvas_.KeyClick(GetKey(e.component, (1 << v)));
                else
                    Set(v, e.component);
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchKeyPress(int type, int v, TouchEvent e) {
        // Type 0 holds the key down, passing false where the other handlers pass true, or stores
        // the value; types 6 and 10 release the key.
        if (v == 0)
            v = 20; //0 -> 20

        bool keyType = (BitUtil.Split(v)[0] == 0);

        switch (type) {
            case 0:
                if (keyType) {
                    canvas_.KeyDown(GetKey(e.component, (1 << v)), false);
                } else {
                    Set(v, e.component);
                }
                break;
            case 6:
            case 10:
                if (keyType)
                    canvas_.KeyUp(GetKey(e.component, (1 << v)));
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchKeyDown(int type, int v, TouchEvent e) {
        if (v == 0)
            v = 20; //0 -> 20

        bool keyType = (BitUtil.Split(v)[0] == 0);

        switch (type) {
            // Type 0 presses the key or stores the value; this handler sends no release.
            case 0:
                if (keyType)
                    canvas_.KeyDown(GetKey(e.component, (1 << v)), true);
                else
                    Set(v, e.component);
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchKeyUp(int type, int v, TouchEvent e) {
        if (v == 0)
            v = 20; //0 -> 20

        bool keyType = (BitUtil.Split(v)[0] == 0);

        switch (type) {
            // Acts on event type 1 and presses the key rather than releasing it.
            case 1:
                if (keyType)
                    canvas_.KeyDown(GetKey(e.component, (1 << v)), true);
                else
                    Set(v, e.component);
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchMainMenu(int type, int v, TouchEvent e) {
        FormBase f = null;
        for (int i = 0; i < formMan_.GetFormsNum(); i++) {
            FormBase f1 = formMan_.GetForm(i);
            if (f1.GetId() == 4 && ((form.SubForm)f1).type_ == 3) {
                f = f1;
                break;
            }
        }

        switch (type) {
            case 1:
            case 2:
                // Without sub-menu tabs, a tap stores the tab and type 1 clicks VALUE_NO. With
                // them, a tab is stored only when it differs from the current one, and VALUE_KEY
                // is clicked first.
                if (base.GetComponentId(ID_SUBMENU) == null) {
                    Set(v, e.component);
                    if (type == 1)
                        canvas_.KeyClick(VALUE_NO);
                } else {
                    if (Get(v) != (v & 0xffff)) {
                        canvas_.KeyClick(VALUE_KEY);
                        Set(v, e.component);
                    }
                }
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchSubMenu(int type, int v, TouchEvent e) {
        switch (type) {
            case 1:
            case 2:
                Set(v, e.component);
                if (type == 1)
                    canvas_.KeyClick(GetKey(e.component, VALUE_NO));
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchList(int type, int v, TouchEvent e) {
        TouchComponent c = e.component;
        switch (type) {
            case 1:
            case 2:
                Set(v, e.component);
                if (type == 1) {
                    if (c.Check(ID_UNMARKER) && markComponentKey_ != c.GetKey()) {
                        markComponentKey_ = e.component.GetKey();
                    } else {
                        canvas_.KeyClick(GetKey(e.component, VALUE_NO));
                    }
                }
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchScrollList(int type, int v, TouchEvent e) {
        // Scroll list items follow the same tap-to-mark, tap-again-to-click rule as list items.
        TouchComponent c = e.component;
        switch (type) {
            case 1:
            case 2:
                Set(v, e.component);
                if (type == 1) {
                    if (c.Check(ID_UNMARKER) && markComponentKey_ != c.GetKey()) {
                        markComponentKey_ = e.component.GetKey();
                    } else {
                        canvas_.KeyClick(GetKey(e.component, VALUE_NO));
                    }
                }
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchVScrollBar(int type, int v, TouchEvent e) {
        // Drag events move the first visible row: type 8 adds the drag delta to the stored value,
        // and type 9 takes the delta as the row itself.
        TouchComponent c = e.component;
        int[] a = e.component.option.args;
        int maximum = a[0];
        int largeChange = a[1];
        // An optional third argument names the value type of a linked marker that follows the
        // scroll.
        int linkMarker = a.Length >= 3 ? a[2] : -1;

        int value = Int32.MaxValue;
        switch (type) {
            case 8:
                value = Get(v) + e.dy;
                break;
            case 9:
                value = e.dy;
                break;
        }

        if (value == Int32.MaxValue)
            return;

        // Clamped to the range 0 to maximum - page size. Example: maximum 20, page 5, current 14
        // and delta 3 give 17, clamped to 15.
        if (value > maximum - largeChange)
            value = maximum - largeChange;
        if (value < 0)
            value = 0;

        if (Get(v) != value) {
            int change = value - Get(v);
            Set(v, value, e.component);

            // The linked marker moves by the same change, floored at 0 and capped at maximum - 1;
            // for ID_VSCROLLBAR2 it moves twice as far and has no upper cap.
            if (linkMarker != -1) {
                int value2 = Get(linkMarker);
                if (c.id == ID_VSCROLLBAR2) {
                    value2 += change * 2;
                    if (value2 < 0)
                        value2 = 0;
                } else {
                    value2 += change;
                    if (value2 < 0)
                        value2 = 0;
                    if (value2 >= maximum)
                        value2 = maximum - 1;
                }
                Set(linkMarker, value2, e.component);
            }
        }
    }

    //--------------------------------------------------
    internal void OnTouchVScrollButton(int type, int v, TouchEvent e) {
        // args are the copy EndTouchRegist made from the scroll bar; without a linked marker the
        // buttons do nothing.
        TouchOption opt = e.component.option;
        int maximum = opt.args[0];
        int largeChange = opt.args[1];
        int linkMarker = opt.args.Length >= 3 ? opt.args[2] : -1;

        if (linkMarker == -1)
            return;

        // The low 16 bits choose the direction: 0 moves the marker up a row and 1 down, within 0
        // to maximum - 1.
        int hh = v & 0xffff;
        switch (type) {
            // Acts only for event type 13, the same number as ID_VSCROLLBTN.
            case ID_VSCROLLBTN:
                if (hh == 0 && Get(linkMarker) > 0) {
                    // 上ボタン
                    Set(linkMarker, Get(linkMarker) - 1, e.component);
                }

                if (hh == 1 && Get(linkMarker) < maximum - 1) {
                    // 下ボタン
                    Set(linkMarker, Get(linkMarker) + 1, e.component);
                }
                // Scrolls the view so the marker stays on the visible page, then pulls the view
                // back while it runs past the end. Example: maximum 20, page 5, view 0, marker
                // moving from 4 to 5 makes the view start at 1.
                if (Get(linkMarker) >= Get(v) + largeChange)
                    Set(v, Get(linkMarker) - (largeChange - 1), e.component);
                if (Get(linkMarker) < Get(v))
                    Set(v, Get(linkMarker), e.component);
                while (Get(v) > 0 && maximum < Get(v) + largeChange)
                    Set(v, Get(v) - 1, e.component);
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchUnMarker(int type, int v, TouchEvent e) {
        // Background touches clear the focus marker unless an event of the same type exists for
        // any scroll bar or for the marked component, so scrolling or touching the marked item
        // keeps the marker.
        TouchEvent e2 = null;
        switch (type) {
            case 0:
                // Touch-down restarts the pulse even when the marker is kept.
                markComponentFrame_ = 0;
                e2 = GetTouchEventId(ID_VSCROLLBAR, 0);
                if (e2 != null)
                    return;
                e2 = GetTouchEventId(ID_VSCROLLBAR2, 0);
                if (e2 != null)
                    return;
                e2 = GetTouchEventId(ID_VSCROLLBAR3, 0);
                if (e2 != null)
                    return;

                if (markComponentKey_ != -1) {
                    e2 = GetTouchEventKey(markComponentKey_, 0);
                    if (e2 != null)
                        return;
                }
                ClearMarker();
                break;
            // Type 7 keeps the marker only if the marked component also has a type 7 event.
            case 7:
                if (markComponentKey_ == -1)
                    return;
                e2 = GetTouchEventKey(markComponentKey_, 7);
                if (e2 == null)
                    ClearMarker();
                break;
            case 1:
                if (markComponentKey_ == -1)
                    return;
                e2 = GetTouchEventId(ID_VSCROLLBAR, 1);
                if (e2 != null)
                    return;
                e2 = GetTouchEventId(ID_VSCROLLBAR2, 1);
                if (e2 != null)
                    return;
                e2 = GetTouchEventId(ID_VSCROLLBAR3, 1);
                if (e2 != null)
                    return;
                e2 = GetTouchEventKey(markComponentKey_, 1);
                if (e2 != null)
                    return;
                ClearMarker();
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchCamera(int type, int v, TouchEvent e) {
    }

    //--------------------------------------------------
    internal void OnTouchTrackBar(int type, int v, TouchEvent e) {
        // Type 9 stores the horizontal drag position as the trackbar value; type 0 does nothing.
        switch (type) {
            case 0:
                break;
            case 9:
                Set(v, e.dx, e.component);
                break;
        }
    }

    //--------------------------------------------------
    internal void OnTouchOver(int type, int v, TouchEvent e) {
        // Acts only for event type 13.
        switch (type) {
            case ID_VSCROLLBTN:
                Set(v, e.component);
                break;
        }
    }

    //--------------------------------------------------
    public override void Draw(Graphics g) {
        // Forms draw clipped to the surface at its scale ratio with this surface's font. The
        // finally block restores the font, scale 100 and the clip even if a form throws.
        g.SetRenderRect(GetX(), GetY(), GetWidth(), GetHeight());
        g.Scale(GetScaleRatio());

        Font tmp_f = g.GetFont(null);
        try {
            g.SetFont(font_);
            formMan_.Draw(g);
        } finally {
            g.SetFont(tmp_f);
            g.Scale(100);
            g.ClearRenderRect();
        }

        if (notesFrame_ != 0)
            notesFrame_++;

        if (!formMan_.IsPause() && !GamePad.GetInstance().hide_) {
            // Debug crosshair at the last touch, with the position multiplied by the scale ratio
            // as a percentage.
            if (GamePad.GetInstance().visibleTouchRange_) {
                g.SetColor(255, 0, 0);
                g.DrawLine(GetX(), GetY() + (lastTouchY * GetScaleRatio() / 100.0f), GetX() + GetWidth(), GetY() + (lastTouchY * GetScaleRatio() / 100.0f), 1);
                g.DrawLine(GetX() + (lastTouchX * GetScaleRatio() / 100.0f), GetY(), GetX() + (lastTouchX * GetScaleRatio() / 100.0f), GetY() + GetHeight(), 1);
            }

            // Draws the frame rate and the free memory in half-transparent boxes at the top left.
            if (Config.SHOW_FPS) {
                g.SetColor(0, 0, 0);
                g.SetRenderMode(1, 128, 128); // 半透明.
                g.FillRect(GetX(), GetY(), 14, 14);
                g.SetRenderMode();
                g.SetColor(255, 255, 255);
                g.DrawString(formMan_.GetFps(), GetX() + 1, GetY() + 1);

                string s = JRuntime.GetRuntime().FreeMemory().ToString();
                int w = g.GetFont(null).StringWidth(s);

                g.SetColor(0, 0, 0);
                g.SetRenderMode(1, 128, 128); // 半透明.
                g.FillRect(GetX() + 15, GetY(), w + 2, 14);
                g.SetRenderMode();
                g.SetColor(255, 255, 255);
                g.DrawString(s, GetX() + 15 + 1, GetY() + 1);
            }
        }
    }

    //--------------------------------------------------
    private void DrawImage(Graphics g, float x, float y, int imgId) {
        // Draws a texture at 0.75 of its table size with its offset applied, so the given point is
        // the icon's anchor. TEX_MINUS, 22 by 21 with offset -11, is drawn 16.5 by 15.75 starting
        // 8.25 left of and above the point.
        int[] param = TEXTURES[imgId];
        float scale = 0.75f;
        DrawScaledImage(g, x, y, param[T_W] * scale, param[T_H] * scale, imgId);
    }

    private void DrawScaledImage(Graphics g, float x, float y, float w, float h, int imgId) {
        // The caller picks the drawn size; only the source rectangle is scaled by the file's
        // actual width over IMAGE_WIDTH, rounded to the nearest pixel.
        int[] param = TEXTURES[imgId];
        Image img = images_[param[T_IMG]];

        float rate = img.GetWidth() / (float)IMAGE_WIDTH[param[T_IMG]];
        float scale = 0.75f;
        g.DrawScaledImage(img,
            x + param[T_X] * scale, y + param[T_Y] * scale, w, h,
            (int)(param[T_U] * rate + 0.5f), (int)(param[T_V] * rate + 0.5f), (int)(param[T_W] * rate + 0.5f), (int)(param[T_H] * rate + 0.5f)
            );
    }

    //--------------------------------------------------
    public static readonly int[][] TEXTURES = {
        new int[] {0, -5, -8, 0, 57, 15, 20}, //0 TEX_LEFT_ARW
        new int[] {0, -4, -8, 15, 57, 15, 20}, //1 TEX_RIGHT_ARW
        new int[] {0, -9, -12, 31, 57, 20, 26}, //2 TEX_LEFT_ARW_L
        new int[] {0, -6, -12, 52, 57, 20, 26}, //3 TEX_RIGHT_ARW_L
        new int[] {0, -11, -11, 1, 85, 22, 21}, //4 TEX_MINUS
        new int[] {0, -11, -11, 24, 85, 22, 21}, //5 TEX_PLUS
        new int[] {0, -14, -14, 47, 85, 28, 28}, //6 TEX_MINUS_L
        new int[] {0, -14, -14, 76, 85, 28, 28}, //7 TEX_PLUS_L
        new int[] {0, 0, 0, 70, 1, 7, 26}, //8 TEX_MARKER_LEFT
        new int[] {0, 0, 0, 78, 1, 8, 26}, //9 TEX_MARKER_CENTER
        new int[] {0, 0, 0, 87, 1, 7, 26}, //10 TEX_MARKER_RIGHT
        new int[] {0, -2, -13, 73, 57, 9, 23}, //11 TEX_TRACK_BAR
        new int[] { 1, 0, 0, 0, 0, 63, 22 }, //12 TEX_NOTES
    };

    //--------------------------------------------------
    private static float[] GetImageRect_result = new float[4];
    /// <summary>
    /// Returns offset and size at 0.75 scale in one static array that each call overwrites.
    /// </summary>
    private static float[] GetImageRect(int imgId) {
        int[] param = TEXTURES[imgId];
        float scale = 0.75f;
        float[] ret = GetImageRect_result;
        ret[0] = param[T_X] * scale;
        ret[1] = param[T_Y] * scale;
        ret[2] = param[T_W] * scale;
        ret[3] = param[T_H] * scale;
        return ret;
    }

    //--------------------------------------------------
    private int[] drawVerticalScroll_tmp = new int[2];
    /// <summary>
    /// Draws a vertical track and thumb and returns the thumb's top and height, or null when the
    /// thumb has no height; maximum is the last row index and the returned array is reused between
    /// calls.
    /// </summary>
    public int[] DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange, bool touch, int type) {
        // The range is at least one page.
        if (maximum < largeChange - 1)
            maximum = largeChange - 1;

        // Type 0 widens the track by one pixel per side and draws only a centre line and end
        // lines; type 1 fills a background first.
        if (type == 0) {
            x--;
            w += 2;
        }

        if (type == 0) {
            // 背景.
            g.SetColor(Graphics.GetColorOfRGB(72, 33, 35));
            g.FillRect(x + w / 2, y, 1, h - 2);
            g.SetColor(Graphics.GetColorOfRGB(72, 33, 35));
            g.FillRect(x, y, w, 1);
            g.SetColor(Graphics.GetColorOfRGB(72, 33, 35));
            g.FillRect(x, y - 1 + h - 2, w, 1);
        } else {
            // 背景.
            g.SetColor(Graphics.GetColorOfRGB(168, 95, 80));
            g.FillRect(x, y - 1, w + 2, h + 2);

            g.SetColor(Graphics.GetColorOfRGB(202, 150, 66));
            g.FillRect(x + w / 2, y, 1, h - 2);
            g.SetColor(Graphics.GetColorOfRGB(202, 150, 66));
            g.FillRect(x, y, w, 1);
            g.SetColor(Graphics.GetColorOfRGB(202, 150, 66));
            g.FillRect(x, y - 1 + h - 2, w, 1);
        }

        if (maximum < 0)
            maximum = 0;

        // Thumb position and height are proportional to rows: h = 100, maximum 19, value 5 and
        // page 5 give ny = y + 25 and nh = 25.
        int ny = y + value * h / (maximum + 1);
        int nh = largeChange * h / (maximum + 1);

        if (ny + nh > y + h) // ボタンの高さが足りない時.
            nh = h - ny;

        // A null result makes _addTouch keep the bar's full rectangle as its region.
        if (nh <= 0)
            return null;

        int col1 = 0;
        int col2 = 0;

        // Both styles turn the thumb orange while it is touched.
        if (type == 0) {

            int col3 = touch ? Graphics.GetColorOfRGB(240, 130, 0) : Graphics.GetColorOfRGB(72, 33, 35);
            col2 = col3;
            col1 = col3;
        } else if (type == 1) {
            if (touch) {
                col1 = Graphics.GetColorOfRGB(240, 130, 0);
                col2 = Graphics.GetColorOfRGB(240, 130, 0);
            } else {
                col1 = Graphics.GetColorOfRGB(243, 210, 114);
                col2 = Graphics.GetColorOfRGB(202, 150, 66);
            }
        }

        g.SetColor(col1);
        g.FillRect(x, ny, w, nh);

        g.SetColor(col2);
        g.FillRect(x, ny, 1, 1);
        g.FillRect(x + w - 1, ny, 1, 1);
        g.FillRect(x, ny + nh - 1, 1, 1);
        g.FillRect(x + w - 1, ny + nh - 1, 1, 1);

        // The caller must read both numbers before the next call overwrites them.
        drawVerticalScroll_tmp[0] = ny;
        drawVerticalScroll_tmp[1] = nh;
        return drawVerticalScroll_tmp;
    }

    //--------------------------------------------------
    public TouchEffect AddEffect(int id, int x, int y, int imgId, TouchComponent c) {
        // imgId -1 creates an effect with no image.
        if (imgId == -1) {
            TouchEffect e3 = effMan_.AddEffect(this, id, x, y, c, null);
            return e3;
        }

        // Passes the image with its drawn size at 0.75 scale and the source rectangle scaled by
        // the file's actual width, and offsets the start point by the texture's anchor offset.
        int[] param = TEXTURES[imgId];
        Image img = images_[param[T_IMG]];
        float rate = img.GetWidth() / (float)IMAGE_WIDTH[param[T_IMG]];
        float scale = 0.75f;
        object[] args = new object[] {
            images_[param[T_IMG]],
            new float[] {
                param[T_W] * scale, param[T_H] * scale,
                param[T_U] * rate, param[T_V] * rate, param[T_W] * rate, param[T_H] * rate
            }
        };
        TouchEffect e2 = effMan_.AddEffect(this, id, x + param[T_X] * scale, y + param[T_Y] * scale, c, args);
        return e2;
    }

    //--------------------------------------------------
    private int GetKey(TouchComponent c, int defaultKey) {
        // The option's first key overrides the default, so one handler can serve components bound
        // to different keys.
        if (c.option != null && c.option.keys != null && c.option.keys.Length > 0)
            return c.option.keys[0];
        else
            return defaultKey;
    }

    private void AddDelayPaintBuffer(Graphics g, int[] paint) {
        // Copies the paint data and appends the current graphics scale times 100, which
        // EndTouchRegist reads back: a scale of 1.5 is stored as 150.
        int[] v = new int[paint.Length + 1];
        Array.Copy(paint, 0, v, 0, paint.Length);
        v[v.Length - 1] = (int)(g.GetScale() * 100);
        delayPaintBuffer_.Add(v);
    }

    //--------------------------------------------------
    public override void RotateClear() {
        // Rotation removes the focus marker.
        ClearMarker();
    }
    }
}
