// Stand-in for the maker's font (kairo.unity.ui.Font), its size and fractional widths.
namespace kairo.unity.ui
{
	public partial class Font
	{
		public void SetSize(int size) { size_ = size; }
		// The flag asks for the size as the screen scales it; the text here has no scale.
		public void SetSize(int size, bool scaled) { SetSize(size); }
		public float StringWidthF(string s) { return StringWidth(s); }
	}
}
