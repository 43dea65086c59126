// Stand-in for the maker's renderer (kairo.unity.ui.Graphics). Nothing is painted: it keeps the
// drawing state the code reads back (colour, font, origin, scale, clip, render mode) and the
// strings drawn in the current frame, which the host prints for `screen`.
using System.Collections.Generic;

namespace kairo.unity.ui
{
	public partial class Graphics
	{
		public static readonly List<string> frameStrings_ = new List<string>();

		private int color_;
		private Font font_ = new Font();
		private int originX_, originY_;
		private float scale_ = 100;
		private bool linearFilter_;
		private int flipMode_;
		private readonly int[] renderRect_ = new int[4];
		private readonly Stack<int[]> clips_ = new Stack<int[]>();
		private readonly Stack<int[]> renderModes_ = new Stack<int[]>();
		private readonly Stack<Font> fonts_ = new Stack<Font>();
		private int[] renderMode_ = { 0, 255, 0 };

		public static int GetColorOfRGB(int r, int g, int b) { return unchecked((int)0xff000000) | ((r & 255) << 16) | ((g & 255) << 8) | (b & 255); }
		public static int GetColorOfRGB(int r, int g, int b, int a) { return ((a & 255) << 24) | ((r & 255) << 16) | ((g & 255) << 8) | (b & 255); }

		// The host calls this at the start of a frame.
		public void BeginFrame() { frameStrings_.Clear(); originX_ = originY_ = 0; clips_.Clear(); }

		public void SetColor(int color) { color_ = color; }
		public void SetColor(int r, int g, int b) { color_ = GetColorOfRGB(r, g, b); }
		public void SetColor(int r, int g, int b, int a) { color_ = GetColorOfRGB(r, g, b, a); }
		public int GetColor() { return color_; }

		public void SetFont(Font font) { if (font != null) font_ = font; }
		public Font GetFont() { return font_; }
		public Font GetFont(Font font) { return font ?? font_; }
		public void PushFont(Font font) { fonts_.Push(font_); SetFont(font); }
		public void PopFont() { if (fonts_.Count > 0) font_ = fonts_.Pop(); }

		public void SetOrigin(int x, int y) { originX_ = x; originY_ = y; }
		public int GetOriginX() { return originX_; }
		public int GetOriginY() { return originY_; }

		public void Scale(float scale) { scale_ = scale; }
		public float GetScale() { return scale_; }

		public void SetRenderRect(int x, int y, int w, int h) { renderRect_[0] = x; renderRect_[1] = y; renderRect_[2] = w; renderRect_[3] = h; }
		public int[] GetRenderRect() { return renderRect_; }
		public void ClearRenderRect() { SetRenderRect(0, 0, 0, 0); }

		public void SetRenderMode() { renderMode_ = new[] { 0, 255, 0 }; }
		public void SetRenderMode(int mode) { renderMode_ = new[] { mode, 255, 0 }; }
		public void SetRenderMode(int mode, int src, int dst) { renderMode_ = new[] { mode, src, dst }; }
		public void PushRenderMode(int mode, int src, int dst) { renderModes_.Push(renderMode_); SetRenderMode(mode, src, dst); }
		public void PopRenderMode() { if (renderModes_.Count > 0) renderMode_ = renderModes_.Pop(); }

		public void SetClip(int x, int y, int w, int h) { clips_.Clear(); clips_.Push(new[] { x, y, w, h }); }
		public void ClipRect(int x, int y, int w, int h) { clips_.Push(new[] { x, y, w, h }); }
		public void PopClip() { if (clips_.Count > 0) clips_.Pop(); }
		public void ClearClip() { clips_.Clear(); }

		public void LinearFilter(bool on) { linearFilter_ = on; }
		public bool IsLinearFilter() { return linearFilter_; }
		public void SetFlipMode(int mode) { flipMode_ = mode; }

		public void FillRect(float x, float y, float w, float h) { }
		public void DrawRect(float x, float y, float w, float h) { }
		public void DrawLine(float x1, float y1, float x2, float y2) { }
		public void DrawLine(float x1, float y1, float x2, float y2, int width) { }

		public void DrawImage(Image img, float x, float y) { }
		public void DrawImage(Image img, float x, float y, int u, int v, int w, int h) { }
		public void DrawImage(Image img, float x, float y, int u, int v, int w, int h, int anchor) { }
		public void DrawScaledImage(Image img, float x, float y, float w, float h, int u, int v, int uw, int vh) { }

		public void DrawString(string s, float x, float y) { DrawString(s, x, y, 0); }
		public void DrawString(string s, float x, float y, int anchor) { if (s != null) frameStrings_.Add(s); }
		public void DrawString(Font font, string s, float x, float y) { DrawString(s, x, y, 0); }
		public void DrawString(Font font, string s, float x, float y, int anchor) { DrawString(s, x, y, anchor); }
		public void DrawString2(string s, float x, float y, int anchor) { DrawString(s, x, y, anchor); }
		public void DrawString2(Font font, string s, float x, float y, int anchor) { DrawString(s, x, y, anchor); }
	}
}
