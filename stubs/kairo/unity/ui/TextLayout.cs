// Stand-in for the maker's text layout (kairo.unity.ui.TextLayout): lays text out in lines
// that fit a width (wrapping, "<br>" and "|" breaks, "<co=RRGGBB>" colour marks dropped; a tab
// ends the page, the text after it being the next page its form sets), shows it a few
// characters a frame at the set speed, and draws the lines shown so far.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace kairo.unity.ui
{
	public partial class TextLayout
	{
		private int width_ = 240, height_ = 320, lineSpace_, color_, speed_;
		private readonly List<string> lines_ = new List<string>();
		private int shown_, total_;
		private readonly Font font_ = new Font();

		public void SetSize(int width, int height) { width_ = width; height_ = height; }
		public void SetSpeed(int speed) { speed_ = speed; }
		public void SetColor(int color) { color_ = color; }
		public void SetLineSpace(int space) { lineSpace_ = space; }

		public static string Plain(string text)
		{
			text = Regex.Replace(text ?? "", "<br>|\\|", "\n");
			return Regex.Replace(text, "<[^>]*>", "");
		}

		public void SetText(string text)
		{
			lines_.Clear();
			foreach (string para in Plain(text).Split('\t')[0].Split('\n'))
			{
				string line = "";
				foreach (char c in para)
				{
					if (line.Length > 0 && font_.StringWidth(line + c) > width_) { lines_.Add(line); line = ""; }
					line += c;
				}
				lines_.Add(line);
			}
			total_ = 0;
			foreach (string l in lines_) total_ += l.Length;
			shown_ = speed_ > 0 ? 0 : total_;
		}

		public void Flush() { shown_ = total_; }
		public bool IsEnd() { return shown_ >= total_; }

		public void Draw(Graphics g, float x, float y)
		{
			int left = shown_;
			foreach (string l in lines_)
			{
				if (left <= 0) break;
				g.DrawString(l.Length <= left ? l : l.Substring(0, left), x, y);
				left -= l.Length;
				y += font_.GetHeight() + lineSpace_;
			}
		}

		public static void Draw(Graphics g, string text, float x, float y, int color, int anchor)
		{
			g.DrawString(Plain(text), x, y, anchor);
		}
	}

	// A sprite set: frames with their bounding rectangles (x, y, w, h). Art is blank.
	public partial class Seb
	{
		private readonly short[][] rects_;

		public Seb(short[][] rects) { rects_ = rects; }
		public int GetFrameCount() { return rects_.Length; }
		public short[] GetBoundingRect(int frame, bool flip) { return rects_[frame]; }
	}
}
