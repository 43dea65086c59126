// Stand-in for the maker's font (kairo.unity.ui.Font): a size and an offset; widths are
// counted, one full-width glyph as one size, one ASCII glyph as half.
namespace kairo.unity.ui
{
	public partial class Font
	{
		public int size_ = 12;
		public int dx_, dy_;

		public Font() { }
		public Font(int size) { size_ = size; }

		public int GetHeight() { return size_; }
		public int StringWidth(string s)
		{
			int w = 0;
			foreach (char c in s ?? "") w += c < 0x80 ? size_ / 2 : size_;
			return w;
		}
	}
}
