// Stand-in for the maker's image (kairo.unity.ui.Image): art is a blank placeholder of a size.
namespace kairo.unity.ui
{
	public partial class Image
	{
		public enum Format { }
		public enum Filter { }

		private readonly int width_, height_;

		public Image(int width, int height) { width_ = width; height_ = height; }

		// The size is read from a PNG header; the pixels are not kept.
		public static Image Load(byte[] data, Format format, Filter filter)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return new Image(0, 0);
			return new Image(ReadInt(data, 16), ReadInt(data, 20));
		}

		private static int ReadInt(byte[] b, int i) { return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3]; }
		public static Image CreateImage(int width, int height) { return new Image(width, height); }

		public int GetWidth() { return width_; }
		public int GetHeight() { return height_; }
	}
}
