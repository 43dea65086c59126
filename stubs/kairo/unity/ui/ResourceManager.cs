// Stand-in for the maker's resource bundle (kairo.unity.ui.ResourceManager): one image and its
// sprite sets, loaded from a record. Art is left out, so the image is a blank placeholder and
// every sprite set is blank (frames of no size).
namespace kairo.unity.ui
{
	public partial class ResourceManager
	{
		private const int SEB_COUNT = 256;
		private const int FRAME_COUNT = 64;

		public Image img;
		public Seb[] seb;

		// The loaders of the original bundle (images, sprites, sounds, ...); none is needed here.
		public ResourceManager(object a, object b, object c, object d, object e, object f, object g) { }

		public void Load(byte[] data, int kind)
		{
			img = Image.Load(data, default(Image.Format), default(Image.Filter));
			seb = new Seb[SEB_COUNT];
			for (int i = 0; i < seb.Length; i++)
			{
				short[][] rects = new short[FRAME_COUNT][];
				for (int j = 0; j < rects.Length; j++) rects[j] = new short[4];
				seb[i] = new Seb(rects);
			}
		}

		// A frame of sprite set index at x, y.
		public void DrawSeb(Graphics g, float x, float y, int index, int frame) { seb[index].DrawFrame(g, x, y, img, frame, -1); }

		public void Dispose() { img = null; seb = null; }
	}
}
