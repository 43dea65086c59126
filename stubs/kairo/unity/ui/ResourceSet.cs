// Stand-in for the maker's resource bundle of several images that share one sprite set (the
// heads of the people): art is left out, so every image is a blank placeholder and every
// sprite set is blank (frames of no size).
namespace kairo.unity.ui
{
	public partial class ResourceSet
	{
		private const int IMAGE_COUNT = 64;
		private const int SEB_COUNT = 16;
		private const int FRAME_COUNT = 16;

		public Image[] img = new Image[IMAGE_COUNT];
		public Seb[] seb = new Seb[SEB_COUNT];

		public ResourceSet(byte[] data)
		{
			for (int i = 0; i < img.Length; i++) img[i] = Image.Load(data, default(Image.Format), default(Image.Filter));
			for (int i = 0; i < seb.Length; i++)
			{
				short[][] rects = new short[FRAME_COUNT][];
				for (int j = 0; j < rects.Length; j++) rects[j] = new short[4];
				seb[i] = new Seb(rects);
			}
		}
	}
}
