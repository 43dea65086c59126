// Stand-in for the maker's image (kairo.unity.ui.Image): art is a blank placeholder of a size.
namespace kairo.unity.ui
{
	public partial class Image
	{
		public enum Format { }
		public enum Filter { }

		private readonly int width_, height_;

		public Image(int width, int height) { width_ = width; height_ = height; }

		public static Image Load(byte[] data, Format format, Filter filter) { return new Image(256, 256); }
		public static Image CreateImage(int width, int height) { return new Image(width, height); }

		public int GetWidth() { return width_; }
		public int GetHeight() { return height_; }
	}
}
