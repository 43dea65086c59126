using java.util;
using game;

namespace fukuya.main
{
	// The shop's tables of the game data file, which LoadGameData hands over row by row: the
	// events, the fixed popups, the economy of the months, the rival shops' profits and the manual.
	public partial class AppData
	{
		private Vector eventRows_ = new Vector(), popupRows_ = new Vector(), rivalRows_ = new Vector(), manualRows_ = new Vector();
		// [newgame] character,floor: the clerks a new game starts with.
		private Vector newGameRows_ = new Vector();

		private void LoadShopRow(string table, string[] f)
		{
			if (table == "event") eventRows_.AddElement(f);
			else if (table == "popup") popupRows_.AddElement(f);
			else if (table == "rival") rivalRows_.AddElement(f);
			else if (table == "manual") manualRows_.AddElement(f);
			else if (table == "newgame") newGameRows_.AddElement(f);
			else if (table == "economy") for (int i = 0; i < economyBase_.Length; i++) economyBase_[i] = I(f[i]);
		}

		// [event] id,timing,terms,script; [popup] id,frames,text; [rival] profit; [manual] page,text.
		private void LoadShopData()
		{
			eventData_ = new EventData[MaxId(eventRows_) + 1];
			foreach (string[] f in eventRows_)
			{
				EventData e = new EventData();
				e.id_ = I(f[0]);
				e.timing_ = I(f[1]);
				e.termsScript_ = f[2].Trim();
				e.script_ = f[3].Trim();
				eventData_[e.id_] = e;
			}
			popupFix_ = new Popup[MaxId(popupRows_) + 1];
			for (int i = 0; i < popupFix_.Length; i++) popupFix_[i] = new Popup();
			foreach (string[] f in popupRows_)
			{
				Popup p = popupFix_[I(f[0])];
				p.frameEnd_ = I(f[1]);
				p.text_ = f[2].Trim();
			}
			rivalSales_ = new long[rivalRows_.Size()];
			for (int i = 0; i < rivalSales_.Length; i++) rivalSales_[i] = long.Parse(((string[])rivalRows_.ElementAt(i))[0].Trim());
			manualTexts_ = new string[MaxId(manualRows_) + 1];
			foreach (string[] f in manualRows_) manualTexts_[I(f[0])] = f[1].Trim();
			eventRows_ = new Vector();
			manualRows_ = new Vector();
			popupRows_ = new Vector();
			rivalRows_ = new Vector();
		}
	}
}
