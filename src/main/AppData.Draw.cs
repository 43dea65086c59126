using java.lang;
using java.util;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using fukuya.data;
using surface;

namespace fukuya.main
{
	// What the forms draw with: the colours, the sprite sets of the shared images, windows,
	// boxes, gauges, numbers in images, speech bubbles; and the text forms of numbers and money.
	public partial class AppData
	{
		public static readonly int COLOR_TEXT_BLACK = Graphics.GetColorOfRGB(6, 6, 6);
		public static readonly int COLOR_TEXT_WHITE = Graphics.GetColorOfRGB(255, 255, 255);
		public static readonly int COLOR_TEXT_GRAY = Graphics.GetColorOfRGB(128, 128, 128);
		public static readonly int COLOR_TEXT_RED = Graphics.GetColorOfRGB(230, 0, 0);
		public static readonly int COLOR_TEXT_BLUE = Graphics.GetColorOfRGB(0, 0, 255);
		public static readonly int COLOR_TEXT_AQUA = Graphics.GetColorOfRGB(0, 160, 200);
		public static readonly int COLOR_TEXT_ORANGE = Graphics.GetColorOfRGB(240, 120, 0);
		public static readonly int COLOR_TEXT_LIGHT_ORANGE = Graphics.GetColorOfRGB(255, 190, 110);
		public static readonly int COLOR_SELECT_FILL = Graphics.GetColorOfRGB(255, 230, 160);
		public static readonly int COLOR_TALK_DIALOG_NAME = Graphics.GetColorOfRGB(120, 60, 0);
		public static readonly int COLOR_TALK_DIALOG_TEXT = Graphics.GetColorOfRGB(6, 6, 6);
		private static readonly int COLOR_WINDOW_FRAME = Graphics.GetColorOfRGB(120, 80, 40);
		private static readonly int COLOR_WINDOW_FILL = Graphics.GetColorOfRGB(255, 250, 235);
		private static readonly int COLOR_BOX_FILL = Graphics.GetColorOfRGB(255, 255, 255);

		// Grades of a cloth's prime cost, by GetClothPrimeCostRank.
		public static readonly string[] RANK_GRADE_PRIMECOST_TEXT = { "とても安い", "安い", "普通", "高い", "とても高い" };
		// The number of ranks of the rank gauges (sprite frames 0, lowest, to RANK_COUNT - 1).
		private const int RANK_COUNT = 5;
		// Width of a clerk's parameter gauge at its maximum.
		private const int RANK_GAUGE_CLERK_WIDTH = 50;
		// Sprite sets of resCom_: the digits of a number image are the frames 0 to 9, the comma 10.
		private const int NUM_COMMA_FRAME = 10;
		// Sprite sets of resCom_ for the bubbles, the explain marks and the item icons.
		private const int SEB_FUKIDASHI = 20;
		private const int SEB_FUKIDASHI_BASE = 21;
		private const int SEB_EXPLAIN_SYMBOL = 22;
		private const int SEB_ITEM_ICON = 24;
		private const int SEB_PLACE_ICON = 25;
		// Records the shared images are read from.
		private const int RES_COM = 0;
		private const int RES_NUM = 1;
		private const int RES_HEAD = 2;

		public ResourceManager resCom_ = LoadResource(RES_COM);
		public ResourceManager resNum_ = LoadResource(RES_NUM);
		public ResourceSet resHead_ = new ResourceSet(RecordStore.ReadRecord(1, RES_HEAD));

		private static ResourceManager LoadResource(int record)
		{
			ResourceManager res = new ResourceManager(null, null, null, null, null, null, null);
			res.Load(RecordStore.ReadRecord(1, record), 3);
			return res;
		}

		// "12,345,678"
		public static string CommaSeparate(long value)
		{
			return value.ToString("#,0");
		}

		// Money the Japanese way, in man and oku: 123456789 gives "1億2345万6789円".
		public static string GetJPMoney(long money)
		{
			string sign = money < 0 ? "-" : "";
			money = JMath.Abs(money);
			long oku = money / 100000000L;
			long man = money / 10000L % 10000L;
			long yen = money % 10000L;
			string s = "";
			if (oku > 0) s += oku + "億";
			if (man > 0) s += man + "万";
			if (yen > 0 || s.Length == 0) s += yen;
			return sign + s + "円";
		}

		// The forms lay the amounts and tabs out the Japanese way in Japanese.
		public static bool IsJapaneseStyle()
		{
			return Language.Japanese();
		}

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static int ClampMin(int value, int min)
		{
			return value < min ? min : value;
		}

		public static int ClampMax(int value, int max)
		{
			return value > max ? max : value;
		}

		public static long ClampMax(long value, long max)
		{
			return value > max ? max : value;
		}

		public void SetFontSizeToSmall(Graphics g)
		{
			Font font = g.GetFont();
			font.size_ = 10;
			g.SetFont(font);
		}

		// A window of w x h in the middle of the screen with its title on a bar titleH high.
		public void DrawWindow(Graphics g, int w, int h, int titleH, string title)
		{
			DrawWindow(g, w, h, titleH, title, 120, titleH / 2 - 2);
		}

		// The title at (titleX, titleY) from the window's top.
		public void DrawWindow(Graphics g, int w, int h, int titleH, string title, int titleX, int titleY)
		{
			int x = (GameView.GetInstance().GetGameWidth() - w) / 2;
			int y = (GameView.GetInstance().GetGameHeight() - h) / 2;
			g.SetColor(COLOR_WINDOW_FRAME);
			g.FillRect(x, y, w, h);
			g.SetColor(COLOR_WINDOW_FILL);
			g.FillRect(x + 2, y + titleH, w - 4, h - titleH - 2);
			g.SetColor(COLOR_TEXT_WHITE);
			g.DrawString(MyLT(title), titleX, y + titleY, 2);
		}

		// A white box from (x1, y1) to (x2, y2).
		public void DrawBox(Graphics g, int x1, int y1, int x2, int y2)
		{
			g.SetColor(COLOR_WINDOW_FRAME);
			g.DrawRect(x1, y1, x2 - x1, y2 - y1);
			g.SetColor(COLOR_BOX_FILL);
			g.FillRect(x1 + 1, y1 + 1, x2 - x1 - 1, y2 - y1 - 1);
		}

		public void DrawSeb(Graphics g, int x, int y, Seb seb, Image img, int frame)
		{
			seb.DrawFrame(g, x, y, img, frame, -1);
		}

		// Frame cut to w and h per mille of its width and height (a gauge).
		public void DrawSeb(Graphics g, int x, int y, Seb seb, Image img, int frame, int w, int h)
		{
			short[] r = seb.GetBoundingRect(frame, false);
			g.ClipRect(x + r[0], y + r[1], r[2] * w / 1000, r[3] * h / 1000);
			seb.DrawFrame(g, x, y, img, frame, -1);
			g.PopClip();
		}

		// Frame scaled by sx and sy per mille about the middle of a width w, flipped as flip.
		public void DrawSeb(Graphics g, int x, int y, Seb seb, Image img, int frame, int sx, int sy, int w, int flip)
		{
			float scale = g.GetScale();
			g.Scale(scale * sx / 1000);
			seb.DrawFrame(g, x + w / 2 - w * sx / 2000, y, img, frame, flip);
			g.Scale(scale);
		}

		// value in the digit frames of res.seb[seb]: at most digits figures (the lowest ones),
		// followed by the frame unit when it is not int.MaxValue; space between the figures,
		// anchored at x as the strings are (1 left, 2 middle, 4 right).
		public static void DrawNumImage(Graphics g, ResourceManager res, int seb, int digits, long value, int unit, int x, int y, int space, int anchor)
		{
			DrawNum(g, res, seb, digits, value, unit, x, y, space, anchor, false);
		}

		public void DrawNumImage(Graphics g, int value, int seb, int digits, int x, int y, int space, int anchor)
		{
			DrawNum(g, resNum_, seb, digits, value, int.MaxValue, x, y, space, anchor, false);
		}

		// As DrawNumImage, with a comma every three figures when comma.
		public void DrawNumCommaImage(Graphics g, ResourceManager res, int seb, int digits, long value, int unit, int x, int y, int space, int anchor, bool comma)
		{
			DrawNum(g, res, seb, digits, value, unit, x, y, space, anchor, comma);
		}

		private static void DrawNum(Graphics g, ResourceManager res, int seb, int digits, long value, int unit, int x, int y, int space, int anchor, bool comma)
		{
			string s = JMath.Abs(value).ToString();
			if (digits != int.MaxValue && s.Length > digits) s = s.Substring(s.Length - digits);
			Vector frames = new Vector();
			for (int i = 0; i < s.Length; i++)
			{
				if (comma && i > 0 && (s.Length - i) % 3 == 0) frames.AddElement(NUM_COMMA_FRAME);
				frames.AddElement(s[i] - '0');
			}
			if (unit != int.MaxValue) frames.AddElement(unit);
			Seb sprites = res.seb[seb];
			int w = 0;
			for (int i = 0; i < frames.Size(); i++) w += sprites.GetBoundingRect((int)frames.ElementAt(i), false)[2] + space;
			if (anchor == 2) x -= w / 2;
			else if (anchor == 4) x -= w;
			for (int i = 0; i < frames.Size(); i++)
			{
				int f = (int)frames.ElementAt(i);
				sprites.DrawFrame(g, x, y, res.img, f, -1);
				x += sprites.GetBoundingRect(f, false)[2] + space;
			}
		}

		// The speech bubble no over a person at (x, y); flip draws it the other way round.
		public void DrawFukidashi(Graphics g, int x, int y, int no, bool flip)
		{
			if (no < 0) return;
			resCom_.seb[SEB_FUKIDASHI].DrawFrame(g, x, y, resCom_.img, no, flip ? 1 : -1);
		}

		// A bubble of a list row: no at (x, y) over the row's person.
		public void DrawFukidashi01(Graphics g, int x, int y, int no, bool flip)
		{
			DrawFukidashi(g, x, y, no, flip);
		}

		// An empty bubble of w x h at (x, y) with its tail at side tail (-1 none).
		public void DrawFukidashiBase(Graphics g, int x, int y, int w, int h, int tail)
		{
			DrawFukidashiBase(g, x, y, w, h, tail, 0);
		}

		// kind 0 the plain bubble, 1 the thought bubble.
		public void DrawFukidashiBase(Graphics g, int x, int y, int w, int h, int tail, int kind)
		{
			g.SetColor(COLOR_TEXT_BLACK);
			g.DrawRect(x, y, w, h);
			g.SetColor(COLOR_BOX_FILL);
			g.FillRect(x + 1, y + 1, w - 1, h - 1);
			if (tail != -1) resCom_.seb[SEB_FUKIDASHI_BASE].DrawFrame(g, x + w / 2, y + h, resCom_.img, kind * 4 + tail, -1);
		}

		// The mark of how a talent works on a parameter (0 none, 1 up, 2 down) at (x, y).
		public void DrawExplainSymbol(Graphics g, int x, int y, int explain)
		{
			if (explain == 0) return;
			resCom_.seb[SEB_EXPLAIN_SYMBOL].DrawFrame(g, x, y, resCom_.img, explain - 1, -1);
		}

		public void DrawItemIcon(Graphics g, int x, int y, Item item)
		{
			resCom_.seb[SEB_ITEM_ICON].DrawFrame(g, x, y, resCom_.img, item.type_, -1);
		}

		// Where part index of count equal parts of the span from x1 to x2 lies, with gap between
		// the parts: {left, width}.
		public int[] GetEvenlyDivisionArea(int x1, int x2, int count, int index, int gap)
		{
			int w = (x2 - x1 - gap * (count - 1)) / count;
			return new int[] { x1 + (w + gap) * index, w };
		}

		// Width of a gauge of width w for value of max.
		public int GetRankGaugeWidth(int value, int max, int w)
		{
			return Clamp(value, 0, max) * w / max;
		}

		// The same, the gauge full at 0 and empty at max.
		public int GetRankGaugeWidthRev(int value, int max, int w)
		{
			return (max - Clamp(value, 0, max)) * w / max;
		}

		public int GetRankGaugeClerkWidth(int value, int max)
		{
			return GetRankGaugeWidth(value, max, RANK_GAUGE_CLERK_WIDTH);
		}

		private static int GetRank(long value, long max)
		{
			return (int)(System.Math.Max(0, System.Math.Min(value, max - 1)) * RANK_COUNT / max);
		}

		// Ranks 0 to 4: the cheapest price, prime cost, popularity or appeal of a cloth.
		public int GetClothPriceRank(int price)
		{
			return GetRank(price, 15000);
		}

		public int GetClothPrimeCostRank(int cost)
		{
			return GetRank(cost, 4000);
		}

		public int GetClothRank(int value)
		{
			return GetRank(value, 200);
		}

		// A customer's rank (0 to 4) by the money she has.
		public int GetAssetRank(long assets)
		{
			return GetRank(assets, 500000);
		}

		private static string MyLT(string text)
		{
			return KairoText.LT(text);
		}
	}
}
