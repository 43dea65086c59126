/*
 * Draws the contents of SubForm's modal windows, one method per kind of window. Each method paints
 * a frame and box through apdat_, then text and value rows, then registers touch areas with
 * GameView. Draw3 picks the window by type_ and hands every type it doesn't draw to Draw4. The
 * methods read state prepared elsewhere on the form: type_, page_, select_, scrollValue_, frame_,
 * value_ and the selected cloth, chip, maker or character. They change none of it except frame_,
 * which the event page counts up. List rows report their touch as 0x20000 ORed with the row's
 * index, so the touch id carries the row picked.
 */
using System;
using java.util;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.surface;
using fukuya.data;
using fukuya.main;
using game;
using surface;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Draws the event pages, the text pages, the rack's cloth change, its order settings, the
		/// manual order, the chip details and the build details. Every other type goes to Draw4.
		/// </summary>
		private void Draw3(Graphics g)
		{
			if (type_ == 17)
			{
				// イベント
				apdat_.DrawWindow(g, 220, 180, 25, "イベント");
				apdat_.DrawBox(g, 18, 76, 220, 196);
				// page_ picks the event: eventIds_ maps it to an index into resEvents_, and a null
				// entry there means only the text is drawn.
				int ev = eventIds_[page_];
				if (resEvents_[ev] != null) resEvents_[ev].seb[0].DrawFrame(g, 28, 81, resEvents_[ev].img, 0, -1);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				if (text_ != null) TextLayout.Draw(g, text_, 120, 170, AppData.COLOR_TEXT_BLACK, 2);
				// The dismiss touch is added only once frame_ has reached 17, and frame_ counts up
				// on every draw, so the first 17 drawn frames of an event can't be skipped.
				if (frame_ >= 17) GameView.AddTouch(2);
				frame_++;
			}
			else if (type_ == 18)
			{
				// ページ送りの説明
				DrawWindow(g, 210, 180, "", 8, 8, 8, WNDFLAG_BOX, page_, pagesNum_);
				g.SetColor(AppData.COLOR_TALK_DIALOG_TEXT);
				textLay_.Draw(g, 26, 60);
				GameView.AddTouch(2);
			}
			else if (type_ == 19)
			{
				// 商品の入れ替え
				apdat_.DrawWindow(g, 210, 110, 25, "商品の変更");
				apdat_.DrawBox(g, 26, 102, 213, 160);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				// The chip's current cloth is named only if it holds one, but the question below
				// always names cloth_, the replacement, so cloth_ must be set.
				if (chip_.cloth_ != null) g.DrawString(chip_.cloth_.name_, 120, 108, 2);
				g.DrawString(StringUtil.Replace(LT("<0>に変更しますか？"), cloth_.name_), 120, 128, 2);
				g.SetColor(AppData.COLOR_SELECT_FILL);
				g.FillRect(100, 165, 40, 16);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString("はい", 120, 167, 2);
				GameView.AddTouch(2);
			}
			else if (type_ == 20)
			{
				// 入荷設定
				MapChip chip = apdat_.selChip_;
				apdat_.DrawWindow(g, 220, 180, 25, LT("入荷設定"));
				apdat_.DrawBox(g, 18, 60, 220, 200);
				string[] rows = { "商品", "入荷", "入荷する在庫数", "入荷数", "手動入荷", "全商品に適用" };
				// Values line up with rows by index; select2_ 0 reads as automatic ordering and
				// any other value as stopped, and the last two rows are actions with an empty
				// value.
				string[] values = { chip.cloth_ != null ? chip.cloth_.name_ : "", select2_ == 0 ? LT("自動") : LT("停止"),
					"" + value_, "" + value1_, "", "" };
				// Rows start at y 66 and sit 22 apart, so the six rows land at 66, 88, 110, 132,
				// 154 and 176.
				DrawSettingRows(g, rows, values, 66, 22);
			}
			else if (type_ == 21)
			{
				// 手動入荷
				apdat_.DrawWindow(g, 220, 150, 25, LT("手動入荷"));
				apdat_.DrawBox(g, 18, 70, 220, 180);
				string[] rows = { "入荷数", "入荷する", "対象" };
				// The price is value_ times cloth_'s prime cost, widened to long before
				// multiplying so a large count can't overflow int: 10 items at a prime cost of
				// 1500 show 15000.
				string[] values = { "" + value_, YEN("円", (long)value_ * cloth_.GetPrimeCost()),
					select2_ == 0 ? LT("この棚") : LT("全ての棚") };
				DrawSettingRows(g, rows, values, 80, 26);
			}
			else if (type_ == 22)
			{
				// 設備の詳細
				MapChip chip = apdat_.selChip_;
				apdat_.DrawWindow(g, 220, 180, 25, chip.model_.name_);
				apdat_.DrawBox(g, 18, 60, 220, 200);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				// Page 0 shows the rack's cloth and level, or the model's explanation when it
				// holds none, then three action rows; any other page shows only the explanation.
				if (page_ == 0)
				{
					if (chip.cloth_ != null)
					{
						g.DrawString(chip.cloth_.name_, 120, 66, 2);
						g.DrawString(StringUtil.Replace(LT("Lv<0>"), "" + chip.cloth_.lv_), 120, 84, 2);
					}
					else
					{
						g.DrawString(chip.model_.explain_, 120, 66, 2);
					}
					string[] rows = { "移動", "強化", "商品の変更" };
					for (int i = 0; i < rows.Length; i++)
					{
						// Rows sit at y 120, 144 and 168, and each touch id is 0x20000 ORed with
						// the row's index, 0 to 2.
						int y = 120 + 24 * i;
						if (i == select_)
						{
							g.SetColor(AppData.COLOR_SELECT_FILL);
							g.FillRect(70, y - 2, 100, 16);
						}
						g.SetColor(AppData.COLOR_TEXT_BLACK);
						g.DrawString(rows[i], 120, y, 2);
						GameView.AddTouch(g, 11, 70, y - 4, 100, 20, 0x20000 | i);
					}
				}
				else
				{
					g.DrawString(chip.model_.explain_, 120, 66, 2);
				}
			}
			else if (type_ == 56)
			{
				// 設置物の詳細
				apdat_.DrawWindow(g, 220, 180, 25, model_.name_);
				apdat_.DrawBox(g, 18, 60, 220, 200);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(model_.explain_, 120, 66, 2);
				// Only page 0 adds the build cost, drawn at x 212 on the right of the box.
				if (page_ == 0)
				{
					g.DrawString(YEN("円", model_.buildCost_), 212, 100, 4);
				}
				GameView.AddTouch(2);
			}
			else
			{
				Draw4(g);
			}
		}

		private int[] DrawWindow(Graphics g, int width, int height, string title, int sideSpace, int topSpace, int bottomSpace, int flag, int page)
		{
			// Passes -1 as the page count, for windows that have no page total.
			return DrawWindow(g, width, height, title, sideSpace, topSpace, bottomSpace, flag, page, -1);
		}

		/// <summary>
		/// The bar under the main menu: the shop's name, the date and the money.
		/// </summary>
		private void DrawMainMenuBtm(Graphics g, int x, int y)
		{
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			// The save's strs[0] is drawn on the left and its money lngs[0] on the right; lngs[0]
			// is also the balance DrawBuildConfirm checks costs against.
			g.DrawString(apdat_.save_.strs[0], x + 6, y, 1);
			g.DrawString(YEN("円", apdat_.save_.lngs[0]), x + 234, y, 4);
		}

		/// <summary>
		/// The line under the main menu asking the player to come back to the shop.
		/// </summary>
		private void DrawMenuInfo(Graphics g, int x, int y)
		{
			g.SetColor(AppData.COLOR_TEXT_BLUE);
			// The year count from apdat_ fills <0>, drawn 120 pixels right of x and 16 below y.
			g.DrawString(StringUtil.Replace(LT("<0>年目"), "" + apdat_.GetYearCount()), x + 120, y + 16, 2);
		}

		/// <summary>
		/// The background of the four style gauges under the cloth grid.
		/// </summary>
		private void DrawParametersBack(Graphics g, int x, int y)
		{
			// The four cells are 37 by 16, in two columns 97 apart (x - 1 and x + 96) and two rows
			// 19 apart (y + 2 and y + 21), and each label sits 1 right of and 2 below its cell.
			// DrawClothInfo passes x 26, y 140, so its values land at y 144 and 163.
			g.SetColor(Graphics.GetColorOfRGB(255, 241, 216));
			g.FillRect(x - 1, y + 2, 37, 16);
			g.FillRect(x - 1, y + 21, 37, 16);
			g.FillRect(x + 96, y + 2, 37, 16);
			g.FillRect(x + 96, y + 21, 37, 16);
			g.SetColor(AppData.COLOR_TEXT_BLUE);
			g.DrawString("ｶｼﾞｭｱﾙ", x, y + 4, 1);
			g.DrawString("ｸﾞﾚｰﾄﾞ", x + 97, y + 4, 1);
			g.DrawString("ﾀﾞﾝﾃﾞｨ", x, y + 23, 1);
			g.DrawString("ｾｸｼｰ", x + 97, y + 23, 1);
		}

		/// <summary>
		/// Shows the character's talent at its level plus addLv_, and each of the four stats with
		/// its gain: a sense of 30 with addSense_ 2 reads "30 +2". names, values and adds are
		/// parallel arrays in the same order.
		/// </summary>
		private void DrawLevelUp(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, "レベルアップ");
			apdat_.DrawBox(g, 18, 60, 220, 200);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(chara_.GetFullName(), 120, 64, 2);
			// The tab separates the two values that fill <0> and <1>.
			g.DrawString(StringUtil.Replace(LT("<0> Lv<1>"), talent_.talentData_.name_ + "\t" + (talent_.lv_ + addLv_)), 120, 82, 2);
			string[] names = { "センス", "カリスマ", "修理", "スピード" };
			int[] values = { chara_.GetSense(), chara_.GetCharisma(), chara_.GetRepair(), chara_.GetSpeed() };
			int[] adds = { addSense_, addCharisma_, addRepair_, addSpeed_ };
			for (int i = 0; i < 4; i++)
			{
				g.SetColor(AppData.COLOR_TEXT_BLUE);
				g.DrawString(names[i], 30, 104 + 18 * i, 1);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(values[i] + " +" + adds[i], 210, 104 + 18 * i, 4);
			}
			// The motivation line appears only when addLove_ is positive.
			if (addLove_ > 0) g.DrawString(LT("やる気アップ"), 120, 178, 2);
			if (frame_ >= 130) GameView.AddTouch(2);
		}

		private void DrawItemUse(Graphics g)
		{
			apdat_.DrawWindow(g, 210, 110, 25, "アイテム");
			apdat_.DrawBox(g, 26, 102, 213, 160);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			string target = "";
			// The target is the first that is set: cloth_, then the selected human, then a chip
			// with a model. With none of these, the shop is named only when the item's group is 0,
			// and otherwise the target stays empty.
			if (cloth_ != null) target = cloth_.name_;
			else if (selHuman_ != null) target = selHuman_.chara_.GetFullName();
			else if (chip_ != null && chip_.model_ != null) target = chip_.model_.name_;
			else if (Item.ITEM_GROUP[item_.type_] == 0) target = LT("お店");
			g.DrawString(StringUtil.Replace(LT("<0>に<1>を使いました"), target + "\t" + item_.name_), 120, 117, 2);
			g.DrawString(item_.explain_, 120, 137, 2);
			if (frame_ >= TYPE_CLERK_MENU) GameView.AddTouch(2);
		}

		private void DrawBuildRack(Graphics g)
		{
			// The title reads as a finished reinforcement once the chip has been reinforced at
			// least once, and as a finished rack otherwise; chip_, its model and its cloth must
			// all be set.
			apdat_.DrawWindow(g, 220, 180, 25, chip_.reinforcementCount_ > 0 ? "強化完了" : "棚完成");
			apdat_.DrawBox(g, 18, 60, 220, 200);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(chip_.model_.name_, 120, 66, 2);
			g.DrawString(StringUtil.Replace(LT("<0> Lv<1>"), chip_.cloth_.name_ + "\t" + chip_.cloth_.lv_), 120, 84, 2);
			if (page_ == 1)
			{
				string[] names = { "在庫", "集客", "売行", "単価" };
				int[] values = { chip_.capacity_, chip_.GetPopularity(false), chip_.GetAppeal(false), chip_.GetPrice(false) };
				for (int i = 0; i < 4; i++)
				{
					g.SetColor(AppData.COLOR_TEXT_BLUE);
					g.DrawString(names[i], 30, 110 + 18 * i, 1);
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					// When preParameter_ holds the earlier values, each line reads old → new,
					// indexed in the same order as names.
					string pre = chip_.preParameter_ != null ? chip_.preParameter_[i] + " → " : "";
					g.DrawString(pre + values[i], 210, 110 + 18 * i, 4);
				}
			}
			if ((page_ == 0 && frame_ >= TYPE_BUILD_CONFIRM) || (page_ == 1 && frame_ >= TYPE_TALENT_LITT_ITEM)) GameView.AddTouch(2);
		}

		private void DrawEnlargeShop(Graphics g)
		{
			// select_ indexes floorData_ to pick the floor shown.
			FloorData floorData = (FloorData)floorData_.ElementAt(select_);
			apdat_.DrawWindow(g, 220, 150, 25, "店舗拡大");
			apdat_.DrawBox(g, 18, 70, 220, 180);
			if (floorData_.Size() > 1)
			{
				// The arrows are added only when there is more than one floor. Their offset frame_
				// % 20 / 5 steps through 0, 1, 2, 3 every five frames, subtracted for one arrow
				// and added for the other, so they move in opposite directions.
				GameView.AddTouch(g, 1, TYPE_MAKER_RANKING - frame_ % 20 / 5, TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 3, 16);
				GameView.AddTouch(g, 1, 193 + frame_ % 20 / 5, TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 1, 18);
			}
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(floorData.name_, 120, 80, 2);
			g.DrawString(YEN("円", floorData.price_), 120, 100, 2);
			GameView.AddTouch(2);
		}

		private void DrawNewsAnnounce(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, "お知らせ");
			apdat_.DrawBox(g, 18, 60, 220, 200);
			// With text_ null only the empty window is drawn.
			if (text_ != null) TextLayout.Draw(g, text_, 120, 120, AppData.COLOR_TEXT_BLACK, 2);
			GameView.AddTouch(2);
		}

		private void DrawFindObject(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, "新発見");
			apdat_.DrawBox(g, 18, 76, 220, 196);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			string name = "";
			// The name comes from cloth_ for a new cloth or contract, from model_ for a new chip
			// and from item_ for a new item. A null model_ or item_ leaves it empty, and so does
			// any other type.
			if (type_ == TYPE_NEW_CLOTH || type_ == TYPE_NEW_CONTRACT) name = cloth_.name_;
			else if (type_ == TYPE_NEW_MAPCHIP && model_ != null) name = model_.name_;
			else if (type_ == TYPE_NEW_ITEM && item_ != null) name = item_.name_;
			g.DrawString(name, 120, 63, 2);
			if (text_ != null) TextLayout.Draw(g, text_, 120, 160, AppData.COLOR_TEXT_BLACK, 2);
			if (frame_ >= TYPE_COORDINATE) GameView.AddTouch(2);
		}

		private void DrawChangeJob(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, "転職");
			apdat_.DrawBox(g, 18, 76, 220, 196);
			// text_ is drawn without a null check here, so it must be set.
			TextLayout.Draw(g, text_, 120, 120, AppData.COLOR_TEXT_BLACK, 2);
			if (frame_ >= TYPE_CLERK_LIST_ITEM) GameView.AddTouch(2);
		}

		private void DrawRequestDetail(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, request_.name_);
			apdat_.DrawBox(g, 18, 60, 220, 200);
			// request_ must be set; its name is the title and its explanation the body.
			TextLayout.Draw(g, request_.explain_, 120, 100, AppData.COLOR_TEXT_BLACK, 2);
			GameView.AddTouch(2);
		}

		private void DrawMakerBonus(Graphics g)
		{
			apdat_.DrawWindow(g, 210, 140, 25, "メーカーボーナス");
			apdat_.DrawBox(g, 26, 80, 213, 180);
			DrawMakerPanel(g, maker_, 30, 86);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(maker_.name_, 70, 94, 1);
			// The yearly sales count comes from apdat_ for this maker and fills <0>.
			g.DrawString(StringUtil.Replace(LT("年間販売数 <0>個"), "" + apdat_.GetMakerYearlySalesCount(maker_)), 120, 130, 2);
			if (frame_ >= TYPE_COMBINATION) GameView.AddTouch(2);
		}

		private void DrawMakerFriendship(Graphics g)
		{
			apdat_.DrawWindow(g, 210, 140, 25, "メーカー好感度");
			apdat_.DrawBox(g, 26, 80, 213, 180);
			DrawMakerPanel(g, maker_, 30, 86);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(maker_.name_, 70, 94, 1);
			// frame_ goes in so the friendship display can animate over the window's frames.
			DrawMakerFriendshipAnim(g, maker_.friendship_, 80, 130, frame_);
			if (frame_ >= TYPE_SALES_INFO) GameView.AddTouch(2);
		}

		private void DrawBuildConfirm(Graphics g)
		{
			apdat_.DrawWindow(g, 210, 110, 25, type_ == TYPE_BUILD_CONFIRM ? "棚の設置" : "棚の強化");
			apdat_.DrawBox(g, 26, 102, 213, 160);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(StringUtil.Replace(LT("<0> Lv<1>"), cloth_.name_ + "\t" + cloth_.lv_), 120, 108, 2);
			// Building costs the chip model's build cost; reinforcing costs lvCondition_ at the
			// cloth's level minus one, so lv_ must be at least 1, and a level-2 cloth reads
			// lvCondition_[1].
			long cost = type_ == TYPE_BUILD_CONFIRM ? chip_.model_.buildCost_ : cloth_.lvCondition_[cloth_.lv_ - 1];
			// The cost turns red when the money in lngs[0] is below it, and the colour goes back
			// to black right after.
			if (apdat_.save_.lngs[0] < cost) g.SetColor(AppData.COLOR_TEXT_RED);
			g.DrawString(YEN("円", cost), 120, 126, 2);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(type_ == TYPE_BUILD_CONFIRM ? LT("設置しますか？") : LT("強化しますか？"), 120, 144, 2);
			GameView.AddTouch(2);
		}

		private void DrawForecast(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, "景気予報");
			apdat_.DrawBox(g, 18, 60, 220, 200);
			int month = apdat_.save_.ints[5];
			for (int i = 0; i < 5; i++)
			{
				// m runs from the current month plus the scroll and stops past 14; the label is m
				// % 12 + 1. With ints[5] at 10 and no scroll, m runs 10 to 14 and the labels read
				// 11, 12, 1, 2, 3, with the economy read at m % 12.
				int m = month + scrollValue_ + i;
				if (m > 12 + 2) break;
				g.SetColor(AppData.COLOR_TEXT_BLUE);
				g.DrawString(StringUtil.Replace(LT("<0>月"), "" + (m % 12 + 1)), 30, 70 + 24 * i, 1);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(AppData.ECONOMY_TEXT[apdat_.GetEconomy(m % 12)], 210, 70 + 24 * i, 4);
			}
		}

		private void DrawCoordinate(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, "コーディネート");
			apdat_.DrawBox(g, 18, 60, 220, 200);
			string[] rows = { "", "", LT("メダル"), LT("決定") };
			// The first slots take the coordinate clothes' names, or dashes for an empty slot,
			// leaving the medal and confirm rows last.
			for (int i = 0; i < coordinateClothes_.Length; i++) rows[i] = coordinateClothes_[i] != null ? coordinateClothes_[i].name_ : "-----";
			for (int i = 0; i < rows.Length; i++)
			{
				int y = 70 + 26 * i;
				if (i == select_)
				{
					g.SetColor(AppData.COLOR_SELECT_FILL);
					g.FillRect(22, y - 2, 194, 16);
				}
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(rows[i], 30, y, 1);
				// Only row 2, the medal row, also shows the medal count value1_ on the right.
				if (i == 2) g.DrawString("" + value1_, 210, y, 4);
				GameView.AddTouch(g, 11, 18, y - 4, 202, 24, 0x20000 | i);
			}
			g.SetColor(AppData.COLOR_TEXT_BLUE);
			// The rate shown is value_ plus the medal bonus for chara_ and value1_ medals: 40 with
			// a bonus of 15 reads 55%.
			g.DrawString(StringUtil.Replace(LT("成功率 <0>%"), "" + (value_ + GetCoordinateMedalBonus(chara_, value1_))), 120, 180, 2);
		}

		private void DrawMakerRanking(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, "メーカーランキング");
			apdat_.DrawBox(g, 18, 60, 220, 200);
			for (int i = 0; i < makers_.Size(); i++)
			{
				Maker maker = (Maker)makers_.ElementAt(i);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				// Makers are numbered from 1 in makers_' order, 26 pixels apart.
				g.DrawString((i + 1) + ". " + maker.name_, 30, 70 + 26 * i, 1);
			}
		}

		// The kinds of AddMoney, and of SubMoney (the fixtures' and the tenants' upkeep its second and third).
		private static readonly string[] MONEY_KIND_TEXT = { "商品", "テナント", "家賃", "その他", "人件費", "開発費" };
		private static readonly string[] COST_KIND_TEXT = { "商品", "設備", "テナント", "その他", "人件費", "開発費" };

		// The year's income (page 0: the clothes sold first) and expenses (page 1) by kind, and
		// their total.
		private void DrawSalesInfo(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, "売上報告 " + (page_ + 1) + "/2");
			apdat_.DrawBox(g, 18, 60, 220, 200);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(StringUtil.Replace(LT("<0>年目"), "" + apdat_.GetYearCount()) + " " + LT(page_ == 0 ? "収入" : "支出"), 120, 66, 2);
			long total = 0;
			for (int i = 0; i < MONEY_KIND_TEXT.Length; i++)
			{
				// Page 0 reads lngs[6] to lngs[11] and page 1 reads lngs[12] to lngs[17], since
				// each page's six kinds follow on from 6 + 6 * page_. Both pages take their count
				// from MONEY_KIND_TEXT.
				long money = apdat_.save_.lngs[6 + 6 * page_ + i];
				total += money;
				g.DrawString(LT((page_ == 0 ? MONEY_KIND_TEXT : COST_KIND_TEXT)[i]), 30, 86 + 16 * i, 1);
				g.DrawString(YEN("円", money), 210, 86 + 16 * i, 4);
			}
			g.DrawString(LT("合計"), 30, 184, 1);
			g.DrawString(YEN("円", total), 210, 184, 4);
			GameView.AddTouch(2);
		}

		private void DrawTrophyList(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, StringUtil.Replace(LT("トロフィー 全<0>件"), "" + trophies_.Size()));
			apdat_.DrawBox(g, 18, 60, 220, 200);
			// Up to four trophies from scrollValue_ on, each two lines in a 32-pixel row. select_
			// and the touch id use the trophy's index in the whole list, not its row on screen.
			for (int i = 0; i < 4 && scrollValue_ + i < trophies_.Size(); i++)
			{
				Trophy trophy = (Trophy)trophies_.ElementAt(scrollValue_ + i);
				int y = 66 + 32 * i;
				if (scrollValue_ + i == select_)
				{
					g.SetColor(AppData.COLOR_SELECT_FILL);
					g.FillRect(22, y - 2, 194, 30);
				}
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(trophy.name_, 30, y, 1);
				g.SetColor(AppData.COLOR_TEXT_GRAY);
				g.DrawString(trophy.explain_, 30, y + 14, 1);
				GameView.AddTouch(g, 11, 18, y - 4, 202, 32, 0x20000 | (scrollValue_ + i));
			}
		}

		private void DrawSalaryUp(Graphics g)
		{
			Character cr = selHuman_.chara_;
			apdat_.DrawWindow(g, 210, 140, 25, "昇給");
			apdat_.DrawBox(g, 26, 80, 213, 180);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(StringUtil.Replace(LT("<0>さん"), cr.GetFullName()), 120, 86, 2);
			// The new salary shown is salary_ plus addSalary_.
			g.DrawString(YEN("円", cr.salary_) + " → " + YEN("円", cr.salary_ + addSalary_), 120, 110, 2);
			// Page 0 offers two choices with touch ids 0x20000 | 0 and 0x20000 | 1. Page 2 reports
			// the motivation change by addLove_'s sign and adds the dismiss touch.
			if (page_ == 0)
			{
				string[] buttons = { "昇給する", "悩む" };
				for (int i = 0; i < 2; i++)
				{
					int cx = 80 + 80 * i;
					if (i == select_)
					{
						g.SetColor(AppData.COLOR_SELECT_FILL);
						g.FillRect(cx - 35, 148, 70, 16);
					}
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					g.DrawString(buttons[i], cx, 150, 2);
					GameView.AddTouch(g, 2, cx - 35, 144, 70, 24, 0x20000 | i);
				}
			}
			else if (page_ == 2)
			{
				g.DrawString(addLove_ > 0 ? LT("やる気アップ") : addLove_ < 0 ? LT("やる気ダウン") : "", 120, 150, 2);
				GameView.AddTouch(2);
			}
		}

		private void DrawContractCloth(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, maker_ != null ? maker_.name_ : "");
			apdat_.DrawBox(g, 18, 60, 220, 200);
			// Without a list only the window is drawn, titled with the maker's name or left empty
			// when there is no maker.
			if (clothList_ == null) return;
			// Up to six clothes from scrollValue_ on, each with its contract medal count; the
			// touch id carries the cloth's index in the whole list.
			for (int i = 0; i < 6 && scrollValue_ + i < clothList_.Size(); i++)
			{
				Cloth cloth = (Cloth)clothList_.ElementAt(scrollValue_ + i);
				int y = 66 + 22 * i;
				if (scrollValue_ + i == select_)
				{
					g.SetColor(AppData.COLOR_SELECT_FILL);
					g.FillRect(22, y - 2, 194, 16);
				}
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(cloth.name_, 30, y, 1);
				g.DrawString(StringUtil.Replace(LT("ﾒﾀﾞﾙ<0>"), "" + cloth.contractMedal_), 210, y, 4);
				GameView.AddTouch(g, 11, 18, y - 4, 202, 22, 0x20000 | (scrollValue_ + i));
			}
		}

		private void DrawJobList(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, StringUtil.Replace(LT("職業一覧 全<0>件"), "" + apdat_.jobs_.Length));
			apdat_.DrawBox(g, 18, 60, 220, 200);
			for (int i = 0; i < 6 && scrollValue_ + i < apdat_.jobs_.Length; i++)
			{
				Job job = apdat_.jobs_[scrollValue_ + i];
				int y = 66 + 22 * i;
				if (scrollValue_ + i == select_)
				{
					g.SetColor(AppData.COLOR_SELECT_FILL);
					g.FillRect(22, y - 2, 194, 16);
				}
				// Jobs not yet visible are drawn grey with a placeholder in place of their name,
				// but they can still be selected and touched.
				g.SetColor(job.visible_ ? AppData.COLOR_TEXT_BLACK : AppData.COLOR_TEXT_GRAY);
				g.DrawString(job.visible_ ? job.name_ : "？？？？？", 30, y, 1);
				GameView.AddTouch(g, 11, 18, y - 4, 202, 22, 0x20000 | (scrollValue_ + i));
			}
		}

		private void DrawClothInfo(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, cloth_.name_);
			apdat_.DrawBox(g, 18, 60, 220, 200);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			// Page 0 shows the maker, level, minimum price and explanation; any other page shows
			// the values and the four style gauges.
			if (page_ == 0)
			{
				g.DrawString(cloth_.maker_.name_, 120, 66, 2);
				g.DrawString(StringUtil.Replace(LT("Lv<0>"), "" + cloth_.lv_), 120, 84, 2);
				g.DrawString(YEN("円", cloth_.GetPriceMin()), 120, 102, 2);
				TextLayout.Draw(g, cloth_.explain_, 120, 140, AppData.COLOR_TEXT_BLACK, 2);
			}
			else
			{
				// Its values: popularity, appeal, prime cost and the four styles.
				string[] rows = { "人気", "アピール", "仕入" };
				string[] values = { "" + cloth_.GetPopularityMin(), "" + cloth_.GetAppealMin(), YEN("円", cloth_.GetPrimeCost()) };
				for (int i = 0; i < rows.Length; i++)
				{
					g.DrawString(LT(rows[i]), 30, 70 + 20 * i, 1);
					g.DrawString(values[i], 210, 70 + 20 * i, 4);
				}
				DrawParametersBack(g, 26, 140);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString("" + cloth_.GetCasual(true), 118, 144, 4);
				g.DrawString("" + cloth_.GetGrade(true), 215, 144, 4);
				g.DrawString("" + cloth_.GetDandy(true), 118, 163, 4);
				g.DrawString("" + cloth_.GetSexy(true), 215, 163, 4);
			}
			GameView.AddTouch(2);
		}

		private void DrawRankingList(Graphics g)
		{
			// With no rankings nothing is drawn, not even the window; otherwise page_ picks the
			// ranking and must be below the count.
			if (rankings_.Size() == 0) return;
			RankingData ranking = (RankingData)rankings_.ElementAt(page_);
			apdat_.DrawWindow(g, 220, 180, 25, "ランキング " + (page_ + 1) + "/" + rankings_.Size());
			apdat_.DrawBox(g, 18, 60, 220, 200);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(ranking.name_, 120, 70, 2);
			g.DrawString(StringUtil.Replace(LT("<0>位"), "" + ranking.ranking_), 120, 100, 2);
			GameView.AddTouch(2);
		}

		private void DrawRankingResult(Graphics g)
		{
			apdat_.DrawWindow(g, 220, 180, 25, "ランキング結果");
			apdat_.DrawBox(g, 18, 60, 220, 200);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(ranking_.name_, 120, 70, 2);
			g.DrawString(StringUtil.Replace(LT("<0>位"), "" + ranking_.ranking_), 120, 110, 2);
			if (frame_ > 92) GameView.AddTouch(2);
		}

		private void DrawRequestConfirm(Graphics g, Font font)
		{
			// text_ holds the question asked under the confirmation title.
			DrawYesNo(g, "確認", text_);
		}

		private void DrawLearnTalent(Graphics g, Font font)
		{
			apdat_.DrawWindow(g, 210, 110, 25, "才能取得");
			apdat_.DrawBox(g, 26, 102, 213, 160);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			g.DrawString(StringUtil.Replace(LT("<0>を覚えました"), talentData_.name_), 120, 117, 2);
			GameView.AddTouch(2);
		}

		private void DrawRankingConfirm(Graphics g)
		{
			DrawYesNo(g, "ランキング", StringUtil.Replace(LT("<0>に参加しますか？"), ranking_.name_));
		}

		private void DrawCoordinateConfirm(Graphics g)
		{
			DrawYesNo(g, "コーディネート", StringUtil.Replace(LT("成功率<0>%で実行しますか？"), "" + value_));
		}

		/// <summary>
		/// A message window with the two buttons はい and いいえ; select_ marks the chosen one.
		/// </summary>
		private void DrawYesNo(Graphics g, string title, string text)
		{
			apdat_.DrawWindow(g, 210, 110, 25, title);
			apdat_.DrawBox(g, 26, 102, 213, 160);
			g.SetColor(AppData.COLOR_TEXT_BLACK);
			TextLayout.Draw(g, text, 120, 117, AppData.COLOR_TEXT_BLACK, 2);
			// One button is drawn per tab-separated piece of BUTTONSTR_HAI_IIE; select_ fills the
			// chosen one, and each touch id is 0x20000 ORed with the button's index.
			string[] buttons = StringUtil.Split(BUTTONSTR_HAI_IIE, "\t");
			for (int i = 0; i < buttons.Length; i++)
			{
				int cx = 120 - TYPE_CLOTH_LIST / 2 + i * TYPE_CLOTH_LIST;
				if (i == select_)
				{
					g.SetColor(AppData.COLOR_SELECT_FILL);
					g.FillRect(cx - 25, 166, 50, 14);
				}
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(buttons[i], cx, 167, 2);
				GameView.AddTouch(g, 2, cx - 25, 156, 50, TYPE_REQUEST_DETAIL, 0x20000 | i);
			}
		}

		// A list of setting rows, name on the left and value on the right, the selected one filled;
		// each row is a touch item of the list.
		private void DrawSettingRows(Graphics g, string[] rows, string[] values, int top, int pitch)
		{
			for (int i = 0; i < rows.Length; i++)
			{
				int y = top + pitch * i;
				if (i == select_)
				{
					g.SetColor(AppData.COLOR_SELECT_FILL);
					g.FillRect(22, y - 2, 194, 16);
				}
				g.SetColor(AppData.COLOR_TEXT_BLUE);
				g.DrawString(rows[i], 26, y, 1);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(values[i], 212, y, 4);
				// Each touch area starts 4 above the text and is pitch - 2 high, so neighbouring
				// rows never overlap: with pitch 22 a row covers y - 4 to y + 16 and the next
				// starts at y + 18.
				GameView.AddTouch(g, 11, 18, y - 4, 202, pitch - 2, 0x20000 | i);
			}
		}
	}
}
