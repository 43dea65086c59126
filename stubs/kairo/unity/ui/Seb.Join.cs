// Stand-in for the maker's sprite set (kairo.unity.ui.Seb), drawing: art is blank, so a frame
// draws nothing; an animated set steps one frame each Frame().
namespace kairo.unity.ui
{
	public partial class Seb
	{
		private int frame_;

		public void DrawFrame(Graphics g, float x, float y, Image img, int frame, int flip) { }
		public void Draw(Graphics g, float x, float y, Image img, int flip) { DrawFrame(g, x, y, img, frame_, flip); }
		public void Frame() { frame_ = (frame_ + 1) % GetFrameCount(); }
	}
}
