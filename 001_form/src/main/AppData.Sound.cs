namespace fukuya.main
{
	// Sound and the manual's pages. There is no audio here: the track playing and the last
	// effect and jingle are kept for whoever asks.
	public partial class AppData
	{
		public string[] manualTexts_ = new string[0];

		public int bgm_ = -1;
		public int se_ = -1;
		public int jingle_ = -1;

		// Starts track no; the track already playing goes on.
		public void PlayBgm(int no)
		{
			bgm_ = no;
		}

		public void PlaySe(int no)
		{
			se_ = no;
		}

		public void PlayJingle(int no)
		{
			jingle_ = no;
		}
	}
}
