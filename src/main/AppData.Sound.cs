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

		// The settings of the settings screen's rows (SubForm.CONFIG_*) from sysSave_.ints[14]
		// on: BGM (15) and sound effects (16), 1 on; the money unit (17), 0 yen.
		public const int SYSSAVEI_CONFIG = 14;
		public const int SYSSAVEI_BGM = 15;
		public const int SYSSAVEI_SE = 16;

		// Starts track no, or stops the music while BGM is off; the track already playing goes on.
		public void PlayBgm(int no)
		{
			bgm_ = sysSave_.ints[SYSSAVEI_BGM] != 0 ? no : -1;
		}

		public void PlaySe(int no)
		{
			if (sysSave_.ints[SYSSAVEI_SE] != 0) se_ = no;
		}

		public void PlayJingle(int no)
		{
			if (sysSave_.ints[SYSSAVEI_BGM] != 0) jingle_ = no;
		}
	}
}
