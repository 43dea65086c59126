// Stand-in for the maker's renderer (kairo.unity.ui.Graphics): a font pushed by its size, a
// clip from fractional coordinates, a number drawn as text.
namespace kairo.unity.ui
{
	public partial class Graphics
	{
		public void PushFont(int size) { PushFont(new Font(size)); }
		public void SetClip(float x, float y, float w, float h) { SetClip((int)x, (int)y, (int)w, (int)h); }
		public void DrawString(int value, float x, float y, int anchor) { DrawString(value.ToString(), x, y, anchor); }
	}
}
