using java.lang;
using java.util;
using kairo.unity.ui;
using kairo.unity.util;
using fukuya.data;
using game;

namespace fukuya.main
{
	// The popups: lines of news shown one after the other at the top of the shop, and the line
	// about the place picked in build mode.
	public partial class AppData
	{
		// Frames a popup takes to slide in (and out again before its end).
		private const int POPUP_SLIDE_FRAME = 6;
		private const int POPUP_Y = 40;
		private const int POPUP_HEIGHT = 20;

		// The popups of fixed texts, read from the game data; the code shows them by number.
		public Popup[] popupFix_ = new Popup[0];
		// The line about the place picked in build mode.
		public Popup popupBuildInfo_ = new Popup();
		// The popups waiting, the one shown first.
		public Vector popups_ = new Vector();

		public void AddPopup(string text, int frameEnd)
		{
			AddPopup(text, int.MaxValue, int.MaxValue, frameEnd);
		}

		// With the frame iconFrame of the sprite set iconSeb before the text.
		public void AddPopup(string text, int iconSeb, int iconFrame, int frameEnd)
		{
			Popup p = new Popup();
			p.text_ = text;
			p.iconSeb_ = iconSeb;
			p.iconFrame_ = iconFrame;
			p.frameEnd_ = frameEnd;
			AddPopup(p);
		}

		// A popup already waiting is not added twice; one that was shown to its end starts again.
		public void AddPopup(Popup popup)
		{
			if (popup.frame_ >= popup.frameEnd_) popup.frame_ = 0;
			if (!popups_.Contains(popup)) popups_.AddElement(popup);
		}

		public bool ExistPopup(Popup popup)
		{
			return popups_.Contains(popup);
		}

		// One frame of the popup shown; it leaves at its end and the next is shown.
		public void UpdatePopupBuffer()
		{
			if (popups_.Size() == 0) return;
			Popup p = (Popup)popups_.FirstElement();
			p.frame_++;
			if (p.frame_ >= p.frameEnd_) popups_.RemoveElement(p);
		}

		// The popup shown, sliding in from the left and out again.
		public void DrawPopup(Graphics g)
		{
			if (popups_.Size() == 0) return;
			Popup p = (Popup)popups_.FirstElement();
			int slide = JMath.Min(p.frame_, p.frameEnd_ - p.frame_);
			int x = slide >= POPUP_SLIDE_FRAME ? 0 : -240 * (POPUP_SLIDE_FRAME - slide) / POPUP_SLIDE_FRAME;
			DrawPopup(g, x, POPUP_Y, p);
		}

		public void DrawPopup(Graphics g, int x, int y, Popup popup)
		{
			g.SetColor(COLOR_TEXT_BLACK);
			g.FillRect(x, y, 240, POPUP_HEIGHT);
			int tx = x + 4;
			if (popup.iconFrame_ != int.MaxValue)
			{
				resCom_.seb[popup.iconSeb_ == int.MaxValue ? SEB_ITEM_ICON : popup.iconSeb_].DrawFrame(g, tx, y + 2, resCom_.img, popup.iconFrame_, -1);
				tx += 18;
			}
			g.SetColor(COLOR_TEXT_WHITE);
			// The text may carry colour marks (<co=RRGGBB>), which the text layout reads.
			TextLayout.Draw(g, popup.text_, tx, y + 4, COLOR_TEXT_WHITE, 1);
			if (popup.value_ != int.MaxValue) g.DrawString(CommaSeparate(popup.value_), x + 236, y + 4, 4);
		}

		// The line of build mode about chip: its name and what it costs to build, or that the
		// place is free.
		public void UpdateBuildInfoPopup(MapChip chip)
		{
			popupBuildInfo_.value_ = int.MaxValue;
			if (chip == null)
			{
				popupBuildInfo_.text_ = "";
			}
			else if (chip.model_ == null || chip.model_.buildCategory_ == -1)
			{
				popupBuildInfo_.text_ = KairoText.LT("空き地");
			}
			else
			{
				popupBuildInfo_.text_ = chip.model_.name_;
				popupBuildInfo_.value_ = chip.model_.price_;
			}
		}

		// The icon of the line: the floor chip is on.
		public void UpdatePlaceInfoPopup(MapChip chip)
		{
			popupBuildInfo_.iconSeb_ = SEB_PLACE_ICON;
			popupBuildInfo_.iconFrame_ = chip.map_.floor_;
		}
	}
}
