namespace form
{
	using java.lang;
	using game;
	using fukuya.cfg;
	using fukuya.main;
	using kairo.unity.ui;
	using kairo.unity.util;

	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// The view of the state: the floor (states 0, 1, 3, 4), the rack list (2) or the
		/// customer list (5); then the top bar (date, time, money), the shoppers bar, the bottom
		/// panel and, on the shop floor, the monthly report while it has a page.
		/// </summary>
		public override void Draw(Graphics g)
		{
			errFunc_ = 400;
			errLine_ = 0;
			int w = view_.GetGameWidth();
			int h = view_.GetGameHeight();
			// The panels are laid out for a 240 high view; oy moves those at the bottom down to
			// the bottom of a higher one.
			int oy = h - 240;
			g.SetColor(Graphics.GetColorOfRGB(247, 249, 251));
			g.FillRect(0, 0, w, h);
			if (state_ == 2) {
				DrawRackList(g, h);
			} else if (state_ == 5) {
				DrawCustomerList(g, h);
			} else {
				DrawFloor(g);
			}
			errLine_ = 10;
			g.SetColor(Graphics.GetColorOfRGB(119, 152, 255));
			g.FillRect(0, 0, w, 24);
			g.SetColor(AppData.COLOR_TEXT_WHITE);
			g.DrawString(StringUtil.Replace(LT("<0>年目 <1>月 <2>週"), (apdat_.save_.ints[4] + 1) + "\t" + (apdat_.save_.ints[5] + 1) + "\t" + (apdat_.save_.ints[6] + 1)), 4, 6, 1);
			int t = apdat_.GetTime();
			int minute = t / 60 % 60 / 10 * 10;
			g.DrawString(t / 3600 + ":" + (minute < 10 ? "0" : "") + minute, 130, 6, 1);
			if (Jp() && apdat_.sysSave_.ints[17] == 0) {
				g.DrawString(AppData.GetJPMoney(apdat_.GetMoney()), w - 4, 6, 4);
			} else {
				g.DrawString(YEN("円", apdat_.GetMoney()), w - 4, 6, 4);
			}
			errLine_ = 20;
			if (draw_info_) {
				g.SetColor(Graphics.GetColorOfRGB(208, 234, 235));
				g.FillRect(0, shoppersY_ + oy, w, 16);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(StringUtil.Replace(LT("お客さん <0>人"), "" + apdat_.customerCount_), 4, shoppersY_ + oy + 2, 1);
			}
			g.SetColor(Graphics.GetColorOfRGB(234, 232, 230));
			g.FillRect(0, BOTTOM_PANEL_Y + oy, w, BOTTOM_PANEL_HEIGHT);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(Map.FLOOR_NAME[apdat_.floor_], 4, BOTTOM_PANEL_Y + oy + 4, 1);
			g.DrawString(LT(apdat_.openShop_ ? "営業中" : "閉店"), 40, BOTTOM_PANEL_Y + oy + 4, 1);
			if (apdat_.save_.ints[2] == 1) {
				g.DrawString("x2", w - 4, BOTTOM_PANEL_Y + oy + 4, 4);
			}
			g.DrawString(StringUtil.Replace(LT("来店 <0>人"), "" + apdat_.save_.ints[AppData.SAVEI_VISITORS]), 4, BOTTOM_PANEL_Y + oy + 22, 1);
			g.DrawString(StringUtil.Replace(LT("今月の売上 <0>"), YEN("円", apdat_.GetMonthClothSales())), w - 4, BOTTOM_PANEL_Y + oy + 22, 4);
			errLine_ = 30;
			if (state_ == 0 && apdat_.GetMonthlySalesPage() != -1) {
				DrawMonthlySales(g, apdat_.GetMonthlySalesPage());
			}
			apdat_.DrawPopup(g);
		}

		/// <summary>
		/// The floor being viewed: its cells, the chips on them, the humans on it and, in build
		/// mode, the selected chip.
		/// </summary>
		void DrawFloor(Graphics g)
		{
			errLine_ = 100;
			Map map = apdat_.map_[apdat_.floor_];
			for (int yi = 0; yi < map.chips_.Length; yi++) {
				for (int xi = 0; xi < map.chips_[yi].Length; xi++) {
					MapChip chip = map.chips_[yi][xi];
					int x = Map.GetCellX(xi, yi) - Map.CELL_W / 2;
					int y = Map.GetCellY(xi, yi) - Map.CELL_H / 2;
					if (chip.model_ == null) {
						g.SetColor(Graphics.GetColorOfRGB(212, 212, 212));
					} else if (!chip.IsBuildFinish()) {
						g.SetColor(Graphics.GetColorOfRGB(255, 212, 222));
					} else {
						g.SetColor(Graphics.GetColorOfRGB(142, 204, 206));
					}
					g.FillRect(x, y, Map.CELL_W, Map.CELL_H);
					if ((state_ == 1 || state_ == 3 || state_ == 4) && chip == apdat_.selChip_ && frame_ / 4 % 2 == 0) {
						g.SetColor(Graphics.GetColorOfRGB(255, 39, 51));
						g.DrawRect(x, y, Map.CELL_W, Map.CELL_H);
					}
				}
			}
			errLine_ = 110;
			for (int i = 0; i < apdat_.allHumans_.Size(); i++) {
				Human human = (Human)apdat_.allHumans_.ElementAt(i);
				if (human.state_ == 0 || human.floor_ != apdat_.floor_) {
					continue;
				}
				human.DrawMove(g, (int)human.x_, (int)human.y_, human.bodyLower_, human.bodyUpper_, human.head_, human.hand_, human.direction_, 0, human.frame_, 4);
				if (MyConfig.enableDrawFukidashi_ && human.fukidashi_ != -1) {
					apdat_.DrawFukidashi(g, (int)human.x_, (int)human.y_ - 23, human.fukidashi_, false);
				}
			}
			errLine_ = 120;
			if ((state_ == 1 || state_ == 3 || state_ == 4) && apdat_.selChip_ != null) {
				apdat_.DrawPopup(g, 0, view_.GetGameHeight() - BOTTOM_PANEL_HEIGHT - 22, apdat_.popupBuildInfo_);
			}
		}

		/// <summary>
		/// One line a rack from scrollValue_: its floor, model, cloth and stock; the selected one
		/// marked.
		/// </summary>
		void DrawRackList(Graphics g, int h)
		{
			errLine_ = 200;
			int lineCount = 16;
			int lineMax = (h - 95 - (h - 95) % lineCount) / lineCount;
			g.SetColor(AppData.COLOR_TEXT_BLUE);
			g.DrawString(LT("売場一覧"), 4, 30, 1);
			for (int i = scrollValue_; i < rackList_.Size() && i < scrollValue_ + lineMax; i++) {
				MapChip mc = (MapChip)rackList_.ElementAt(i);
				int y = 46 + (i - scrollValue_) * lineCount;
				if (i == select_) {
					g.SetColor(Graphics.GetColorOfRGB(255, 250, 198));
					g.FillRect(0, y - 2, VIEW_W, lineCount);
				}
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(Map.FLOOR_NAME[mc.map_.floor_] + " " + mc.model_.name_, 4, y, 1);
				g.DrawString(mc.cloth_ != null ? mc.cloth_.name_ : LT("商品なし"), 110, y, 1);
				g.DrawString(StringUtil.Replace(LT("<0>個"), "" + (mc.itemCount_ + mc.warehouse_)), VIEW_W - 4, y, 4);
			}
		}

		/// <summary>
		/// One line a customer in the shop from scrollValue2_: the name and what is in the basket.
		/// </summary>
		void DrawCustomerList(Graphics g, int h)
		{
			errLine_ = 300;
			int lineCount = 18;
			int lineMax = (h - 18 - 52 - (h - 18 - 52) % lineCount) / lineCount;
			g.SetColor(AppData.COLOR_TEXT_BLUE);
			g.DrawString(LT("お客さん一覧"), 4, 30, 1);
			for (int i = scrollValue2_; i < customerList_.Size() && i < scrollValue2_ + lineMax; i++) {
				Human human = (Human)customerList_.ElementAt(i);
				int y = 46 + (i - scrollValue2_) * lineCount;
				if (i == select2_) {
					g.SetColor(Graphics.GetColorOfRGB(255, 250, 198));
					g.FillRect(0, y - 2, VIEW_W, lineCount);
				}
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(human.chara_.GetFullName(), 4, y, 1);
				g.DrawString(StringUtil.Replace(LT("かご <0>点"), "" + human.basket_.Size()), VIEW_W - 4, y, 4);
			}
		}
	}
}
