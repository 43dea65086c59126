// Stand-in for the maker's renderer (kairo.unity.ui.Graphics): a clip pushed with a flag (keep it
// inside the clip before) that only painting would use; PopClip takes it off again.
namespace kairo.unity.ui
{
	public partial class Graphics
	{
		public void ClipRect(float x, float y, float w, float h, bool inside)
		{
			ClipRect((int)x, (int)y, (int)w, (int)h);
		}
	}
}
