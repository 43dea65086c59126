// Stand-in for the maker's text layout (kairo.unity.ui.TextLayout): text laid out in a box in
// one call (wrapped to the width, lines apart by the line space), and the frame step that shows
// a little more of a layout's text.
namespace kairo.unity.ui
{
	public partial class TextLayout
	{
		public void Frame() { if (shown_ < total_) shown_ += System.Math.Max(1, speed_ / 1000); }

		public static void Draw(Graphics g, string text, float x, float y, int w, int h, int color, int lineSpace, int anchor)
		{
			Draw(null, g, text, x, y, w, h, color, lineSpace, anchor);
		}

		public static void Draw(Font font, Graphics g, string text, float x, float y, int w, int h, int color, int lineSpace, int anchor)
		{
			TextLayout l = new TextLayout();
			l.SetSize(w, h);
			l.SetColor(color);
			l.SetLineSpace(lineSpace);
			l.SetText(text);
			l.Draw(g, x, y);
		}
	}
}
