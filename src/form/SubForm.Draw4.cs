/*
 * Draws one frame of a SubForm dialog, choosing the screen from type_. Seven screens are drawn
 * inline: a customer profile with a stats page and a purchase-history page, a list of open shop
 * plans, an item grid, a talent level-up list, a talent catalogue, an item-completion animation
 * and a catalogue of placement combinations. Every other type is passed to a Draw* helper. The
 * inline screens read shared form state: scrollValue_ and select_ for lists, page_ for the
 * profile, and frame_ for animation. As they paint, they register touch areas through
 * GameView.AddTouch, so input hit-testing matches what this frame drew. A branch that enlarges the
 * font calls SetFontSizeToSmall afterwards, so the next drawing starts at the small size again.
 */
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.surface;
using fukuya.main;
using fukuya.data;
using game;

using Form = form.GameForm;
using System;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Expects the form's fields for the current type_ to be filled already, such as chara_,
        /// requests_, items_ or selHuman_. It reads them and changes no game state.
        /// </summary>
        private void Draw4(Graphics g)
        {
			// This first font is the one passed to DrawRequestConfirm and DrawLearnTalent. Their
			// branches never reassign font, so those helpers get the graphics font as it was when
			// Draw4 started.
			Font font = g.GetFont(null);
			if (type_ == 24)
			{
				// Rounds the age down to a whole decade, so age 37 gives 30 and age 8 gives 0. The
				// decade then selects the portrait frame below.
				int num = chara_.age_ / 10 * 10;
				String str = chara_.GetFullName();
				if (characters_.Size() > 1)
				{
					// Adds the position in the customer list to the title, so the third of five
					// customers reads "Name 3/5". IndexOf is zero-based, hence the +1.
					str = str + " " + (characters_.IndexOf(chara_) + 1) + "/" + characters_.Size();
				}
				apdat_.DrawWindow(g, 222, 180, 25, str);
				apdat_.DrawBox(g, 14, 78, 222, 202);
				if (characters_.Size() > 1)
				{
					// frame_ % 20 / 5 steps through 0..3, changing every 5 frames. Subtracting it
					// on the left arrow and adding it on the right makes the two paging arrows bob
					// outward by up to 3 pixels. The arrows appear only when there is more than
					// one character to page through.
					surface.GameView.AddTouch(g, 1, TYPE_MAKER_RANKING - (frame_ % 20 / 5), TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 3, 16);
					surface.GameView.AddTouch(g, 1, 193 + (frame_ % 20 / 5), TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 1, 18);
				}
				g.SetColor(AppData.COLOR_TEXT_BLUE);
				g.DrawString("職業", 25f, 64f, 1);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(chara_.job_.name_, 61f, 64f, 1);
				int ySeb = 0;
				// Traces of ySeb: a gender-0 character in their 30s gives 3 - 1 = 2, so frame 7.
				// Ages of 50 and over exceed 3 and cap at 8. Other genders use the range 9..12
				// instead. An age under 10 makes num/10 - 1 equal -1, which gives frame 4 or 8.
				if (chara_.gender_ == 0)
				{
					if ((num / 10 - 1) > 3)
					{
						ySeb = 8;
					}
					else
					{
						ySeb = 5 + (num / 10 - 1);
					}
				}
				else
				{
					if ((num / 10 - 1) > 3)
					{
						ySeb = 12;
					}
					else
					{
						ySeb = 9 + (num / 10 - 1);
					}
				}
                apdat_.resCom_.seb[107].DrawFrame(g, 189f, 63f, apdat_.resCom_.img, ySeb, -1);
				// page_ 0 shows the parameter page. Any other value shows the purchase history.
				if (page_ == 0)
				{
					// パラメーターページ
					int num4 = Graphics.GetColorOfRGB(211, 234, 255);
					int num5 = Graphics.GetColorOfRGB(243, 249, 255);
					int num6 = Graphics.GetColorOfRGB(164, 181, 204);
					int num7 = Graphics.GetColorOfRGB(234, 244, 255);
					int num8 = Graphics.GetColorOfRGB(192, 221, 255);
					g.SetColor(num4);
					g.FillRect(24f, 83f, 64f, 60f);
					g.SetColor(num5);
					g.DrawRect(25f, 84f, 61f, 57f);
					// The job's body parts override the character's own. A job value of -1 keeps
					// the character's upper or lower body.
					int bodyUpper = chara_.GetBodyUpper(false);
					int bodyLower = chara_.GetBodyLower(false);
					if (chara_.job_ != null)
					{
						if (chara_.job_.bodyUpper_ != -1)
						{
							bodyUpper = chara_.job_.bodyUpper_;
						}
						if (chara_.job_.bodyLower_ != -1)
						{
							bodyLower = chara_.job_.bodyLower_;
						}
					}
					chara_.DrawMove(g, chara_.GetHead(false), bodyUpper, bodyLower, TYPE_CUSTOMER_LIST, 129, 1, frame_);
					g.SetColor(num6);
					g.DrawRect(90f, 83f, 124f, 18f);
					g.DrawRect(90f, 101f, 124f, 18f);
					g.DrawRect(90f, 119f, 124f, 18f);
					g.SetColor(num8);
					g.FillRect(91f, 84f, 47f, 16f);
					g.FillRect(91f, 102f, 47f, 16f);
					g.FillRect(91f, 120f, 47f, 16f);
					g.SetColor(num7);
					g.DrawRect(91f, 84f, 47f, 16f);
					g.DrawRect(91f, 102f, 47f, 16f);
					g.DrawRect(91f, 120f, 47f, 16f);
					g.SetColor(AppData.COLOR_TEXT_BLUE);
					// The label sprites come from the same frames of seb[121] in every language.
					// Only the y offset differs by one pixel between Japanese and other languages.
					// The same pattern repeats for rows two and three.
					if (Language.Japanese())
					{
                        apdat_.resCom_.seb[121].DrawFrame(g, 92f, 87f, apdat_.resCom_.img, 0, -1);
                    }
					else
					{
                        apdat_.resCom_.seb[121].DrawFrame(g, 92f, 88f, apdat_.resCom_.img, 0, -1);
                    }
					// The asset total is turned into a rank, and that rank is used directly as the
					// frame index of the rank sprite.
					int assetRank = apdat_.GetAssetRank(chara_.GetAssets(true));
                    apdat_.resCom_.seb[109].DrawFrame(g, 168f, 87f, apdat_.resCom_.img, assetRank, -1);
					if (Language.Japanese())
					{
                        apdat_.resCom_.seb[121].DrawFrame(g, 92f, 105f, apdat_.resCom_.img, 1, -1);
                    }
					else
					{
                        apdat_.resCom_.seb[121].DrawFrame(g, 92f, 106f, apdat_.resCom_.img, 1, -1);
                    }
					int num9 = chara_.GetSoul(true);
					// Soul is clamped to 100 only for the icon row: 100 gives 5 blinking icons and
					// 59 gives 2. The number drawn next to the icons uses the unclamped GetSoul
					// value.
					if (num9 > 100)
					{
						num9 = 100;
					}
					// frame_ / 4 % 2 switches the icon frame every 4 frames, which produces the
					// blink.
					for (int i = 0; i < (num9 / 20); i++)
					{
                        apdat_.resCom_.seb[127].DrawFrame(g, 158 + (i * 10), 105f, apdat_.resCom_.img, frame_ / 4 % 2, 0);
                    }
					AppData.DrawNumImage(g, apdat_.resNum_, 8, 0x7fffffff, (long)chara_.GetSoul(true), 0x7fffffff, 176, 105, 0, 2);
					if (Language.Japanese())
					{
                        apdat_.resCom_.seb[121].DrawFrame(g, 92f, 123f, apdat_.resCom_.img, 2, -1);
                    }
					else
					{
                        apdat_.resCom_.seb[121].DrawFrame(g, 92f, 124f, apdat_.resCom_.img, 2, -1);
                    }
					AppData.DrawNumImage(g, apdat_.resNum_, TYPE_MAKER_FRIENDSHIP, 0x7fffffff, (long)chara_.satisfactionCount_, 0x7fffffff, 150, 123, 0, 2);
                    apdat_.resCom_.DrawSeb(g, 166f, 123f, TYPE_REQUEST_DETAIL, 0);
                    // Scales satisfaction_ from out of 100 to out of 1000 for the gauge. For
                    // example, 75 becomes 750 of 1000.
                    apdat_.DrawSeb(g, 166, 123, apdat_.resCom_.seb[TYPE_REQUEST_DETAIL], apdat_.resCom_.img, 2, chara_.satisfaction_ * 1000 / 100, 1000);
                    AppData.DrawNumImage(g, apdat_.resNum_, 1, 0x7fffffff, (long)chara_.satisfaction_, 0x7fffffff, 193, 123, 0, 2);
					// The font is enlarged for the genre panel and the visit and purchase lines.
					// SetFontSizeToSmall at the end of the page restores the small size.
					font = g.GetFont(null);
					font.SetSize(12, true);
					g.SetFont(font);
					int color = Graphics.GetColorOfRGB(0xe5, 0xfc, 0xff);
					int num11 = Graphics.GetColorOfRGB(0xaf, 0xcf, 250);
					g.SetColor(num11);
					g.FillRect(21f, 144f, 195f, 15f);
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					g.DrawString("好きなジャンル", 120f, 146f, 2);
					g.SetColor(num5);
					g.FillRect(22f, 160f, 93f, 18f);
					g.FillRect(120f, 160f, 93f, 18f);
					g.FillRect(22f, 179f, 93f, 18f);
					g.FillRect(120f, 179f, 93f, 18f);
					g.SetColor(color);
					g.FillRect(22f, 161f, 93f, 16f);
					g.FillRect(120f, 161f, 93f, 16f);
					g.FillRect(22f, 180f, 93f, 16f);
					g.FillRect(120f, 180f, 93f, 16f);
					apdat_.resCom_.seb[103].DrawFrame(g, 24f, 161f, apdat_.resCom_.img, 0, -1);
					apdat_.resCom_.seb[103].DrawFrame(g, 24f, 180f, apdat_.resCom_.img, 2, -1);
					apdat_.resCom_.seb[103].DrawFrame(g, 122f, 161f, apdat_.resCom_.img, 1, -1);
					apdat_.resCom_.seb[103].DrawFrame(g, 122f, 180f, apdat_.resCom_.img, 3, -1);
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					g.DrawString("ｶｼﾞｭｱﾙ", 41f, 163f, 1);
					AppData.DrawNumImage(g, apdat_.resNum_, 1, 0x7fffffff, (long)chara_.GetCasual(), 0x7fffffff, 112, 164, 0, 4);
					g.DrawString("渋さ", 41f, 182f, 1);
					AppData.DrawNumImage(g, apdat_.resNum_, 1, 0x7fffffff, (long)chara_.GetDandy(), 0x7fffffff, 112, 183, 0, 4);
					g.DrawString("高級", 139f, 163f, 1);
					AppData.DrawNumImage(g, apdat_.resNum_, 1, 0x7fffffff, (long)chara_.GetGrade(), 0x7fffffff, 210, 164, 0, 4);
					g.DrawString("ｾｸｼｰ", 139f, 182f, 1);
					AppData.DrawNumImage(g, apdat_.resNum_, 1, 0x7fffffff, (long)chara_.GetSexy(), 0x7fffffff, 210, 183, 0, 4);
					g.SetColor(AppData.COLOR_TEXT_BLUE);
					g.DrawString("来店", 23f, 204f, 1);
					// The "<0>" placeholder in the template is replaced with the visit count. The
					// <co=...> tag is colour markup read by TextLayout.Draw, which is why this
					// line uses TextLayout.Draw instead of DrawString.
					TextLayout.Draw(g, StringUtil.Replace(LT("<0><co=8F8F8F>回</co>"), java.lang.JString.ValueOf(chara_.visitCount_)), 88f, 204f, AppData.COLOR_TEXT_BLACK, 4);
					g.SetColor(AppData.COLOR_TEXT_BLUE);
					g.DrawString("最高", 98f, 204f, 1);
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					// Same placeholder pattern as the visit line, filled with the highest single
					// purchase formatted as yen.
					TextLayout.Draw(g, Replace(LT("<0><co=8F8F8F>購入</co>"), YEN("円", (long)chara_.payMax_)), 216f, 204f, AppData.COLOR_TEXT_BLACK, 4);
					apdat_.SetFontSizeToSmall(g);
				}
				else
				{
					// 履歴ページ
					int num12 = 0x56;
					int num13 = 6;
					// Lists at most 6 history entries, fewer if the history is shorter. Rows start
					// at y = 86 and step by 18, so the sixth row sits at 176, above the caption at
					// 204.
					for (int j = 0; (j < num13) && (j < chara_.history_.Size()); j++)
					{
						// Each history element is an object[] holding the Cloth, then the count
						// bought, then the unit price. The casts depend on that order.
						object[] objArray = (object[])chara_.history_.ElementAt(j);
						Cloth cloth = (Cloth)objArray[0];
						java.lang.JInteger num15 = (java.lang.JInteger)objArray[1];
						java.lang.JInteger num16 = (java.lang.JInteger)objArray[2];
						apdat_.resCom_.seb[23].DrawFrame(g, 23f, num12 - 4, apdat_.resCom_.img, cloth.icon_, -1);
						g.SetColor(AppData.COLOR_TEXT_BLACK);
						g.DrawString(cloth.name_, 41f, num12, 1);
						apdat_.DrawNumImage(g, num15.IntValue(), 10, 1, 115, num12, 0, 1);
						// The right-hand figure is the count multiplied by the unit price. For
						// example, 3 items at 1200 show 3600 with commas.
						int num17 = num16.IntValue() * num15.IntValue();
						apdat_.DrawNumCommaImage(g, apdat_.resNum_, 8, 0x7fffffff, (long)num17, TYPE_TROPHY_LIST, 213, num12, 0, 4, true);
						num12 += 18;
					}
					font = g.GetFont(null);
					font.SetSize(12, true);
					g.SetFont(font);
					g.SetColor(AppData.COLOR_TEXT_BLUE);
					g.DrawString("直近6種類までの購入履歴", 120f, 204f, 2);
					apdat_.SetFontSizeToSmall(g);
				}
				// This touch area is registered after both pages are drawn, so it exists on either
				// page.
				surface.GameView.AddTouch(g, 12, 224, 79, 3, 120, 0xc0000, TouchOption.Create(2, 1, 0xc0000));
			}
			else if (type_ == 25)
			{
				this.apdat_.DrawWindow(g, 222, 183, 25, "お店の計画");
				this.apdat_.DrawBox(g, 12, 78, 222, 201);
				int num28 = Graphics.GetColorOfRGB(0xff, 0xff, 0xff);
				int num29 = Graphics.GetColorOfRGB(0xd1, 0xc5, 0xbf);
				int num30 = Graphics.GetColorOfRGB(0xff, 0xdb, 0xaf);
				int num31 = Graphics.GetColorOfRGB(0xed, 0xad, 0x71);
				int num32 = Graphics.GetColorOfRGB(240, 230, 0xdf);
				int num33 = Graphics.GetColorOfRGB(0xd3, 0xbd, 0xa3);
				int num34 = Graphics.GetColorOfRGB(0xff, 0xea, 0xbc);
				int num35 = Graphics.GetColorOfRGB(0xff, 0xfc, 0xfc);
				int num36 = Graphics.GetColorOfRGB(TYPE_MAKER_LIST, 0xff, TYPE_FORECAST);
				int num37 = Graphics.GetColorOfRGB(0xbb, 0xff, 190);
				// The layout values are the list origin x and y, the list width and height, the
				// widths of the left portrait cell and the right text cell, the row height
				// (num44), and the number of visible rows (3).
				int num38 = 0x10;
				int num39 = 0x52;
				int num40 = 0xca;
				int num41 = 0x71;
				int num42 = 0x18;
				int num43 = 0xb0;
				int num44 = TYPE_MAKER_BONUS;
				int num45 = 3;
				g.SetColor(num29);
				g.FillRect(num38, num39, num40, num41);
				g.SetColor(num30);
				g.FillRect(num38 + 1, num39 + 1, num40 - 2, num41 - 2);
				g.SetColor(num32);
				g.FillRect(num38 + 1, num39 + 2, num40 - 2, num41 - 4);
				font = g.GetFont(null);
				font.SetSize(12, true);
				g.SetFont(font);
				g.SetColor(AppData.COLOR_TEXT_BLUE);
				g.DrawString("対応前の計画", 61f, 63f, 1);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(StringUtil.Replace(LT("<0>件"), java.lang.JString.ValueOf(requests_.Size())), 179f, 63f, 4);
				apdat_.SetFontSizeToSmall(g);
				// num46 is the running top of the current row and moves down by one row step per
				// iteration.
				int num46 = num39;
				for (int j = 0; j < num45; j++)
				{
					// Converts the on-screen row into an index in requests_ by adding the scroll
					// offset.
					int num48 = j + scrollValue_;
					g.SetColor(num33);
					g.FillRect(num38 + 1, num46 + 1, num40 - 2, num44);
					g.SetColor(num28);
					g.DrawRect(num38 + 2, num46 + 2, num42 - 3, num44 - 3);
					g.SetColor(num35);
					g.FillRect((num38 + 2) + num42, num46 + 2, num43 - 3, num44 - 3);
					// The selected row gets a selection fill in both cells. Other rows fill only
					// the portrait cell with the normal colour.
					if (num48 == select_)
					{
						g.SetColor(AppData.COLOR_SELECT_FILL);
						g.FillRect(num38 + 4, num46 + 4, num42 - 6, num44 - 5);
						g.FillRect((num38 + 3) + num42, num46 + 4, num43 - 6, 15f);
					}
					else
					{
						g.SetColor(num34);
						g.FillRect(num38 + 4, num46 + 4, num42 - 6, num44 - 5);
					}
					g.SetColor(num32);
					g.DrawRect((num38 + 1) + num42, num46 + 2, num43 - 3, num44 - 3);
					// Rows past the end of requests_ keep their empty cell frames and still
					// advance num46, so the list keeps its full height. They draw no content and
					// register no touch.
					if (num48 >= requests_.Size())
					{
						num46 += TYPE_MAKER_DETAIL;
					}
					else
					{
						RequestData data = (RequestData)requests_.ElementAt(num48);
						fukuya.data.Character character = apdat_.characters_[data.chara_];
						// Clips the character drawing to the left cell so the sprite cannot spill
						// into the text cell. ClearClip comes immediately after.
						g.SetClip((float)(num38 + 2), (float)(num46 + 2), (float)num42, 28f);
                        character.Draw(g, TYPE_BUILD_RACK, num46 + TYPE_MAKER_DETAIL, 1);
						g.ClearClip();
						if (num48 == select_)
						{
							g.SetColor(AppData.COLOR_TEXT_WHITE);
						}
						else
						{
							g.SetColor(AppData.COLOR_TEXT_BLUE);
						}
						g.DrawString(data.GetName(), 46f, num46 + 6, 1);
						String explain = data.GetExplain();
						String str2 = "";
						// A request with state_ 2 shows a red "in progress" note instead of a
						// price.
						if (data.state_ != 2)
						{
							// Request types 4 and 6 show the minimum floor price rather than their
							// own price_. It is shown in units of 10,000 yen with a trailing "〜",
							// so 1,250,000 becomes 125万円〜; the division truncates.
							if ((data.type_ == 4) || (data.type_ == 6))
							{
								int minimumFloorPrice = apdat_.GetMinimumFloorPrice();
								// The price turns red when save_.lngs[0] is below it and blue
								// otherwise. The value in save_.lngs[0] is compared against each
								// price as the funds available.
								if (apdat_.save_.lngs[0] < minimumFloorPrice)
								{
									g.SetColor(AppData.COLOR_TEXT_RED);
								}
								else
								{
									g.SetColor(AppData.COLOR_TEXT_BLUE);
								}
								str2 = YEN("万円", (long)(minimumFloorPrice / 0x2710)) + "〜";
							}
							else if (data.price_ > 0)
							{
								if (apdat_.save_.lngs[0] < data.price_)
								{
									g.SetColor(AppData.COLOR_TEXT_RED);
								}
								else
								{
									g.SetColor(AppData.COLOR_TEXT_BLUE);
								}
								// Uses the GetJPMoney format only when Jp() holds and
								// sysSave_.ints[0x11] is 0. In every other case the price goes
								// through YEN.
								if (Jp() && (apdat_.sysSave_.ints[0x11] == 0))
								{
									str2 = AppData.GetJPMoney(data.price_);
								}
								else
								{
									str2 = YEN("円", (long)data.price_);
								}
							}
						}
						else
						{
							str2 = "現在実行中です";
							g.SetColor(AppData.COLOR_TEXT_RED);
						}
						font = g.GetFont(null);
						font.SetSize(12, true);
						g.SetFont(font);
						g.DrawString(str2, 208f, num46 + 0x15, 4);
						apdat_.SetFontSizeToSmall(g);
						// The touch id puts the row's absolute index in requests_ in the low bits,
						// under the 0x20000 flag, so a tap identifies the request even after
						// scrolling.
						surface.GameView.AddTouch(g, 11, num38, num46, num42 + num43, num44, 0x20000 | (j + scrollValue_));
						num46 += TYPE_MAKER_DETAIL;
					}
				}
				// Converts select_ into a position on screen. The three nested outlines and the
				// pointer sprite are placed one row step per position below the list top.
				int num49 = select_ - scrollValue_;
				g.DrawRect((num38 + num42) - 2, (num39 + (TYPE_MAKER_DETAIL * num49)) - 1, num43 + 3, num44 + 3);
				g.SetColor(num37);
				g.DrawRect((num38 + num42) - 1, num39 + (TYPE_MAKER_DETAIL * num49), num43 + 1, num44 + 1);
				g.SetColor(num36);
				g.DrawRect((num38 + num42) + 0, (num39 + (TYPE_MAKER_DETAIL * num49)) + 1, num43 - 1, num44 - 1);
				this.apdat_.resCom_.seb[6].Draw(g, 211f, (num39 + (TYPE_MAKER_DETAIL * num49)) + 12, apdat_.resCom_.img, -1);
				font = g.GetFont(null);
				font.SetSize(12, true);
				g.SetFont(font);
				g.SetColor(AppData.COLOR_TEXT_BLUE);
				g.DrawString("タッチで詳細を確認", 120f, 207f, 2);
				apdat_.SetFontSizeToSmall(g);
				// Registers the scroll area with the scroll maximum and the 3 visible rows. The
				// row touch areas use the same 0x20000 flag.
				surface.GameView.AddTouch(g, 12, 224, 79, 3, 122, 0x40000, TouchOption.Create(scrollMaximum_, num45, 0x20000));
			}
			else if (type_ == 0x1a)
			{
				this.apdat_.DrawWindow(g, 220, 180, 25, "アイテム");
				this.apdat_.DrawBox(g, 18, TYPE_REINFORCEMENT_RACK, 219, 182);
				int num45 = 2;
				int num50 = 0;
				int num51 = 0x1c;
				int num52 = TYPE_ITEM_MAKE;
				int num53 = 0;
				int num54 = 0;
				// Starts at the first scrolled row and stops after num45 (2) rows have been drawn,
				// because num50 counts the rows drawn. Each items_ entry is a Vector of Item cells
				// laid out left to right.
				for (int i = scrollValue_; i < items_.Length; i++)
				{
					num51 = 0x1c;
					for (int j = 0; j < ((java.util.Vector<object>)items_[i]).Size(); j++)
					{
						// num53 and num54 keep the position of the selected cell so the cursor can
						// be drawn after the grid. If the selected cell is not among the drawn
						// rows, they stay 0.
						if ((i == selectYi_) && (j == selectXi_))
						{
							this.apdat_.resCom_.seb[TYPE_CLOTH_LIST].DrawFrame(g, num51, num52, apdat_.resCom_.img, 0, -1);
							num53 = num51;
							num54 = num52;
						}
						else
						{
							this.apdat_.resCom_.seb[TYPE_CLOTH_LIST].DrawFrame(g, num51, num52, apdat_.resCom_.img, 1, -1);
						}
						Item item = (Item)((java.util.Vector<object>)items_[i]).ElementAt(j);
						this.apdat_.DrawItemIcon(g, num51, num52, item);
						AppData.DrawNumImage(g, apdat_.resNum_, 8, TYPE_FORECAST, (long)item.count_, 0x7fffffff, num51 + TYPE_REQUEST_DETAIL, num52 + TYPE_ANNOUNCE, 0, 4);
						if (item.new_)
						{
							this.apdat_.resCom_.seb[TYPE_CHANGE_CLOTH].DrawFrame(g, num51 - 1, num52 - 8, apdat_.resCom_.img, 0, -1);
						}
						// Packs row and column into the touch id: the row is shifted left by 8 and
						// the column fills the low 8 bits. Row 3, column 2 gives 0xd0302. This
						// packing keeps the two apart only while a row has fewer than 256 cells.
						surface.GameView.AddTouch(g, 3, num51, num52, TYPE_ANNOUNCE, TYPE_BUILD_CONFIRM, 0xd0000 | ((i << 8) | j), TouchOption.Create(0x10));
						num51 += TYPE_MAKER_DETAIL;
					}
					num52 += TYPE_CHANGE_JOB;
					num50++;
					if (num50 >= num45)
					{
						break;
					}
				}
				Font font2 = g.GetFont(null);
				font2.SetSize(12, true);
				g.SetFont(font2);
				// The name and description shown under the grid come from the selected item, read
				// from items_ by selectYi_ and selectXi_, whether or not that row was drawn.
				Item item2 = (Item)((java.util.Vector<object>)items_[selectYi_]).ElementAt(selectXi_);
				this.apdat_.resCom_.seb[6].Draw(g, num53 + TYPE_ANNOUNCE, num54 + 0x10, apdat_.resCom_.img, -1);
				g.SetColor(AppData.COLOR_TEXT_BLUE);
				g.DrawString(item2.name_, 120f, 186f, 2);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(item2.explain_, 120f, 202f, 2);
				apdat_.SetFontSizeToSmall(g);
				surface.GameView.AddTouch(g, 12, 221, TYPE_REINFORCEMENT_RACK, 3, 0x7a, 0x40000, TouchOption.Create(scrollMaximum_, num45, 0x110000));
			}
			else if (type_ == 0x1b)
			{
				// Same paging title and bobbing arrows as the customer profile, applied to the
				// humans_ list and the selected human.
				int num55 = humans_.IndexOf(selHuman_);
				String title = LT("レベルアップ");
				if (humans_.Size() > 1)
				{
					title = title + " " + (num55 + 1) + "/" + humans_.Size();
				}
				apdat_.DrawWindow(g, 220, 180, 25, title);
				apdat_.DrawBox(g, 18, 78, 220, 179);
				if (humans_.Size() > 1)
				{
					surface.GameView.AddTouch(g, 1, TYPE_MAKER_RANKING - (frame_ % 20 / 5), TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 3, 16);
					surface.GameView.AddTouch(g, 1, 193 + (frame_ % 20 / 5), TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 1, 18);
				}
				fukuya.data.Character chara = selHuman_.chara_;
				// Clips the standing figure to the strip from y 25 to y 77 so it stays inside the
				// header. PopClip restores the previous clip.
				g.ClipRect(0f, 25f, (float)GameForm.VIEW_W, 52f, true);
				selHuman_.DrawWait(g, TYPE_NEW_CLOTH, 88, selHuman_.bodyLower_, selHuman_.bodyUpper_, selHuman_.head_, -1, 1, 1, 0);
				g.PopClip();
				Font font3 = g.GetFont(null);
				font3.SetSize(12, true);
				g.SetFont(font3);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(chara.GetLastName(true), 45f, 64f, 1);
				apdat_.SetFontSizeToSmall(g);
				if (Language.Japanese())
				{
					apdat_.resCom_.seb[TYPE_TROPHY_LIST].DrawFrame(g, 140f, 65f, apdat_.resCom_.img, 0, -1);
					apdat_.resCom_.seb[TYPE_SHOP_MENU].DrawFrame(g, 178f, 58f, apdat_.resCom_.img, 2, -1);
					g.SetColor(AppData.COLOR_TEXT_BLUE);
					g.DrawString("消費", 189f, 64f, 1);
				}
				else
				{
					apdat_.resCom_.seb[TYPE_TROPHY_LIST].DrawFrame(g, 135f, 65f, apdat_.resCom_.img, 0, -1);
					apdat_.resCom_.seb[TYPE_SHOP_MENU].DrawFrame(g, 173f, 58f, apdat_.resCom_.img, 2, -1);
					g.SetColor(AppData.COLOR_TEXT_BLUE);
					g.DrawString2(LF("9, , +1"), "消費", 184f, 64f, 1);
				}
				int num57 = Graphics.GetColorOfRGB(0xff, 0xff, 0xff);
				int num58 = Graphics.GetColorOfRGB(0xd9, 0xdf, 0xe7);
				int num59 = Graphics.GetColorOfRGB(0xec, 0xf2, 0xf8);
				g.SetColor(num57);
				g.FillRect(17f, 182f, 50f, 18f);
				g.FillRect(68f, 182f, 50f, 18f);
				g.FillRect(119f, 182f, 50f, 18f);
				g.FillRect(170f, 182f, 50f, 18f);
				g.SetColor(num58);
				g.DrawRect(17f, 182f, 49f, 17f);
				g.DrawRect(68f, 182f, 49f, 17f);
				g.DrawRect(119f, 182f, 49f, 17f);
				g.DrawRect(170f, 182f, 49f, 17f);
				g.SetColor(num59);
				// Japanese labels get short boxes beside the text. Other languages get wider,
				// shorter boxes, and their labels are drawn 3 pixels higher through DrawString2.
				if (Language.Japanese())
				{
					g.FillRect(19f, 184f, 24f, 14f);
					g.FillRect(70f, 184f, 24f, 14f);
					g.FillRect(121f, 184f, 24f, 14f);
					g.FillRect(172f, 184f, 24f, 14f);
				}
				else
				{
					g.FillRect(19f, 184f, 47f, 10f);
					g.FillRect(70f, 184f, 47f, 10f);
					g.FillRect(121f, 184f, 47f, 10f);
					g.FillRect(172f, 184f, 47f, 10f);
				}
				g.SetColor(AppData.COLOR_TEXT_BLUE);
				if (Language.Japanese())
				{
					g.DrawString("ｾﾝｽ ", 20f, 185f, 1);
					g.DrawString("ｶﾘｽﾏ ", 70f, 185f, 1);
					g.DrawString("補充 ", 121f, 185f, 1);
					g.DrawString("速さ ", 172f, 185f, 1);
				}
				else
				{
					g.DrawString2(LF("8, +1, +2"), "ｾﾝｽ ", 20f, 182f, 1);
					g.DrawString2(LF("8, +1, +2"), "ｶﾘｽﾏ ", 70f, 182f, 1);
					g.DrawString2(LF("8, +1, +2"), "補充 ", 121f, 182f, 1);
					g.DrawString2(LF("8, +1, +2"), "速さ ", 172f, 182f, 1);
				}
				int num45 = 5;
				// The scroll touch area is registered before the rows. It uses the full talent
				// count and a window of 5 visible rows.
				surface.GameView.AddTouch(g, 12, 223, 79, 3, 0x61, 0x40000, TouchOption.Create(chara.talents_.Size(), num45, 0x20000));
				for (int j = 0; j < chara.talents_.Size(); j++)
				{
					if (j >= num45)
					{
						break;
					}
					// num60 is the talent index after scrolling. Row j is drawn at y = 82 + 19*j.
					int num60 = j + scrollValue_;
					Talent talent = (Talent)chara.talents_.ElementAt(num60);
					TalentData talentData_ = talent.talentData_;
					int lv_ = talent.lv_;
					if (num60 == select_)
					{
						g.SetColor(AppData.COLOR_SELECT_FILL);
						g.FillRect(21f, 0x52 + (0x13 * j), 194f, 18f);
					}
					surface.GameView.AddTouch(g, 11, 18, 0x52 + (0x13 * j), 202, 18, 0x20000 | num60, TouchOption.Create(0x10));
                    apdat_.resCom_.seb[0x69].DrawFrame(g, 23f, 0x53 + (0x13 * j), apdat_.resCom_.img, talentData_.icon_, -1);
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					g.DrawString(talentData_.name_, 41f, 0x55 + (0x13 * j), 1);
					// A level equal to lvUpPoints_.Length + 1 is treated as the maximum and shows
					// "最大". For example, with 3 entries, levels 1..3 show a cost taken from entry
					// lv_-1, and level 4 is the maximum.
					if (lv_ != (talentData_.lvUpPoints_.Length + 1))
					{
						AppData.DrawNumImage(g, apdat_.resNum_, TYPE_MAKER_FRIENDSHIP, 0x7fffffff, (long)lv_, 0x7fffffff, 0x92, 0x55 + (0x13 * j), 0, 2);
						int num62 = talentData_.lvUpPoints_[lv_ - 1];
						int num63 = 8;
						// The cost number switches from style 8 to a different style when the
						// medals held are fewer than the cost.
						if (apdat_.GetMedal() < num62)
						{
							num63 = TYPE_ANNOUNCE;
						}
						AppData.DrawNumImage(g, apdat_.resNum_, num63, 0x7fffffff, (long)num62, 0x7fffffff, 190, 0x56 + (0x13 * j), 0, 2);
					}
					else
					{
						g.SetColor(AppData.COLOR_TEXT_ORANGE);
						g.DrawString("最大", 131f, 0x55 + (0x13 * j), 1);
					}
					// Only the selected row gets the four effect symbols in the stat panel, the
					// pointer and the description at the bottom.
					if (num60 == select_)
					{
						if (Language.Japanese())
						{
							apdat_.DrawExplainSymbol(g, TYPE_MAKER_RANKING, 0xba, talentData_.explainSense_);
							apdat_.DrawExplainSymbol(g, 0x5f, 0xb9, talentData_.explainCharisma_);
							apdat_.DrawExplainSymbol(g, 0x92, 0xb9, talentData_.explainRepair_);
							apdat_.DrawExplainSymbol(g, 0xc5, 0xb9, talentData_.explainSpeed_);
						}
						else
						{
							apdat_.DrawExplainSymbol(g, TYPE_FORECAST, 0xc1, talentData_.explainSense_);
							apdat_.DrawExplainSymbol(g, 0x5c, 0xc1, talentData_.explainCharisma_);
							apdat_.DrawExplainSymbol(g, 0x8f, 0xc1, talentData_.explainRepair_);
							apdat_.DrawExplainSymbol(g, 0xc2, 0xc1, talentData_.explainSpeed_);
						}
						this.apdat_.resCom_.seb[6].Draw(g, 220f, (0x4f + (0x13 * j)) + 11, apdat_.resCom_.img, -1);
						font = g.GetFont(null);
						font.SetSize(12, true);
						g.SetFont(font);
						g.SetColor(AppData.COLOR_TEXT_BLUE);
						g.DrawString(talentData_.explain_, 120f, 205f, 2);
						apdat_.SetFontSizeToSmall(g);
					}
				}
			}
			else if (type_ == TYPE_TALENT_LITT_ITEM)
			{
				// 才能一覧画面
				this.apdat_.DrawWindow(g, 220, 180, 25, "才能一覧");
                this.apdat_.DrawBox(g, 18, 78, 220, 179);
                // Has the same header and stat panel as the level-up screen. The rows here come
                // from talents_, which holds TalentData directly, so there is no level or cost
                // column.
                fukuya.data.Character chara = this.selHuman_.chara_;
                g.ClipRect(0f, 25f, (float)GameForm.VIEW_W, 52f, true);
                this.selHuman_.DrawWait(g, TYPE_NEW_CLOTH, 88, this.selHuman_.bodyLower_, this.selHuman_.bodyUpper_, this.selHuman_.head_, -1, 1, 1, 0);
                g.PopClip();
                g.SetColor(AppData.COLOR_TEXT_BLACK);
                g.DrawString(chara.GetLastName(true), 45f, 64f, 1);
                this.apdat_.resCom_.seb[TYPE_TROPHY_LIST].DrawFrame(g, 140f, 65f, apdat_.resCom_.img, 0, -1);
                g.SetColor(AppData.COLOR_TEXT_BLUE);
                if (Language.Japanese())
                {
                    this.apdat_.resCom_.seb[TYPE_SHOP_MENU].DrawFrame(g, 178f, 58f, apdat_.resCom_.img, 2, -1);
                    g.DrawString("消費", 189f, 64f, 1);
                }
                else
                {
                    this.apdat_.resCom_.seb[TYPE_SHOP_MENU].DrawFrame(g, 175f, 58f, apdat_.resCom_.img, 2, -1);
                    g.DrawString2(LF("9, -3, +1"), "消費", 189f, 64f, 1);
                }
                int color = Graphics.GetColorOfRGB(0xff, 0xff, 0xff);
                int num12 = Graphics.GetColorOfRGB(0xd9, 0xdf, 0xe7);
                int num11 = Graphics.GetColorOfRGB(0xec, 0xf2, 0xf8);
                g.SetColor(color);
                g.FillRect(17f, 182f, 50f, 18f);
                g.FillRect(68f, 182f, 50f, 18f);
                g.FillRect(119f, 182f, 50f, 18f);
                g.FillRect(170f, 182f, 50f, 18f);
                g.SetColor(num12);
                g.DrawRect(17f, 182f, 49f, 17f);
                g.DrawRect(68f, 182f, 49f, 17f);
                g.DrawRect(119f, 182f, 49f, 17f);
                g.DrawRect(170f, 182f, 49f, 17f);
                g.SetColor(num11);
                if (Language.Japanese())
                {
                    g.FillRect(19f, 184f, 24f, 14f);
                    g.FillRect(70f, 184f, 24f, 14f);
                    g.FillRect(121f, 184f, 24f, 14f);
                    g.FillRect(172f, 184f, 24f, 14f);
                }
                else
                {
                    g.FillRect(19f, 184f, 47f, 10f);
                    g.FillRect(70f, 184f, 47f, 10f);
                    g.FillRect(121f, 184f, 47f, 10f);
                    g.FillRect(172f, 184f, 47f, 10f);
                }
                g.SetColor(AppData.COLOR_TEXT_BLUE);
                if (Language.Japanese())
                {
                    g.DrawString("ｾﾝｽ ", 20f, 185f, 1);
                    g.DrawString("ｶﾘｽﾏ ", 70f, 185f, 1);
                    g.DrawString("補充 ", 121f, 185f, 1);
                    g.DrawString("速さ ", 172f, 185f, 1);
                }
                else
                {
                    g.DrawString2(LF("8, +1, +2"), "ｾﾝｽ ", 20f, 182f, 1);
                    g.DrawString2(LF("8, +1, +2"), "ｶﾘｽﾏ ", 70f, 182f, 1);
                    g.DrawString2(LF("8, +1, +2"), "補充 ", 121f, 182f, 1);
                    g.DrawString2(LF("8, +1, +2"), "速さ ", 172f, 182f, 1);
                }
                int num45 = 5;
                // The scroll area is sized from talents_, not from the character's own talents.
                surface.GameView.AddTouch(g, 12, 223, 79, 3, 0x61, 0x40000, TouchOption.Create(talents_.Size(), num45, 0x20000));
                for (int i = 0; i < talents_.Size(); i++)
                {
                    if (i >= num45)
                    {
                        break;
                    }
                    int num10 = i + scrollValue_;
                    TalentData data = (TalentData)talents_.ElementAt(num10);
                    if (num10 == select_)
                    {
                        g.SetColor(AppData.COLOR_SELECT_FILL);
                        g.FillRect(21f, 0x52 + (0x13 * i), 194f, 18f);
                    }
                    // The touch id carries the absolute index, scrollValue_ + i, under the 0x20000
                    // flag.
                    surface.GameView.AddTouch(g, 11, 21, 0x52 + (0x13 * i), 194, 18, 0x20000 | (scrollValue_ + i), TouchOption.Create(0x10));
                    apdat_.resCom_.seb[0x69].DrawFrame(g, 23f, 0x53 + (0x13 * i), apdat_.resCom_.img, data.icon_, -1);
                    g.SetColor(AppData.COLOR_TEXT_BLACK);
                    g.DrawString(data.name_, 41f, 0x55 + (0x13 * i), 1);
                    if (num10 == select_)
                    {
                        if (Language.Japanese())
                        {
                            apdat_.DrawExplainSymbol(g, TYPE_MAKER_RANKING, 0xba, data.explainSense_);
                            apdat_.DrawExplainSymbol(g, 0x5f, 0xb9, data.explainCharisma_);
                            apdat_.DrawExplainSymbol(g, 0x92, 0xb9, data.explainRepair_);
                            apdat_.DrawExplainSymbol(g, 0xc5, 0xb9, data.explainSpeed_);
                        }
                        else
                        {
                            apdat_.DrawExplainSymbol(g, TYPE_FORECAST, 0xc1, data.explainSense_);
                            apdat_.DrawExplainSymbol(g, 0x5c, 0xc1, data.explainCharisma_);
                            apdat_.DrawExplainSymbol(g, 0x8f, 0xc1, data.explainRepair_);
                            apdat_.DrawExplainSymbol(g, 0xc2, 0xc1, data.explainSpeed_);
                        }
                        this.apdat_.resCom_.seb[6].Draw(g, 220f, (0x4f + (0x13 * i)) + 11, apdat_.resCom_.img, -1);
                        g.SetColor(AppData.COLOR_TEXT_BLUE);
                        g.DrawString(data.explain_, 120f, 205f, 2);
                    }
                }
            }
            else if (type_ == 28)
			{
				// レベルアップ画面
				DrawLevelUp(g);
			}
			else if (type_ == TYPE_ITEM_USE)
			{
				// アイテム使用画面
				DrawItemUse(g);
            }
            else if (type_ == TYPE_BUILD_RACK)
            {
                // 配置試着室建設
                DrawBuildRack(g);

            }
			else if (type_ == TYPE_ENLARGE_SHOP)
            {
                // 店舗拡大
                DrawEnlargeShop(g);

            }
			else if (type_ == TYPE_ANNOUNCE)
			{
				// お知らせ
				DrawNewsAnnounce(g);
			}
			else if ((((type_ == TYPE_NEW_CLOTH) || (type_ == TYPE_NEW_MAPCHIP)) || (type_ == TYPE_NEW_ITEM)) || (type_ == TYPE_NEW_CONTRACT))
			{
				// The four new-object types share one drawing routine, which distinguishes them
				// internally.
				DrawFindObject(g);
			}
			else if (type_ == TYPE_CHANGE_JOB)
			{
				DrawChangeJob(g);
			}
			else if (type_ == TYPE_REQUEST_DETAIL)
			{
				DrawRequestDetail(g);
				
			}
			else if (type_ == TYPE_SHOP_INFO)
			{
				DrawShopInfo(g);
			}
            
			else if (type_ == TYPE_MAKER_LIST)
			{
				// メーカー一覧
				DrawMakerList(g);
			}
			else if (type_ == TYPE_MAKER_DETAIL)
			{
				// メーカー詳細
				DrawMakerDetail(g);
			}
			else if (type_ == TYPE_MAKER_BONUS)
			{
				// メーカー出来栄え
				DrawMakerBonus(g);
			}
			else if (type_ == TYPE_MAKER_FRIENDSHIP)
			{
				// メーカー好感度
				DrawMakerFriendship(g);
			}
			else if ((type_ == TYPE_BUILD_CONFIRM) || (type_ == TYPE_REINFORCEMENT_RACK))
			{
				// 物作り
				DrawBuildConfirm(g);
			}
			else if (type_ == TYPE_FORECAST)
			{
				// 物作り予報
				DrawForecast(g);
			}
			else if (type_ == TYPE_COORDINATE)
			{
				// コーディネート
				DrawCoordinate(g);
			}
			else if (type_ == TYPE_MAKER_RANKING)
			{
				// ランキング一覧
				DrawMakerRanking(g);
			}
			else if (type_ == TYPE_SALES_INFO)
			{
				// 売上報告
				DrawSalesInfo(g);
			}
			else if (type_ == TYPE_TROPHY_LIST)
			{
				// 自慢
				DrawTrophyList(g);
			}
			else if (type_ == TYPE_SALARY_UP)
			{
				// 給料アップ
				DrawSalaryUp(g);
			}
			else if (type_ == TYPE_SHOP_SETTING)
			{
				// お店改装
				DrawShopSetting(g);
			}
			else if (type_ == 10)
			{
				// ノルマポイント獲得画面
				DrawClearPoint(g);
			}
			else if (type_ == TYPE_CUSTOMER_LIST)
			{
				// 客一覧
				DrawCustomerList(g);
			}
			else if (type_ == TYPE_CONTRACT_CLOTH)
			{
				// 契約服
				DrawContractCloth(g);
			}
			else if (type_ == TYPE_JOB_LIST)
			{
				// 職業一覧
				DrawJobList(g);
			}
			else if (type_ == TYPE_CLOTH_INFO)
			{
				// アイテム確認
				DrawClothInfo(g);
			}
			else if (type_ == TYPE_RANKING_LIST)
			{
				// ランキング一覧
				DrawRankingList(g);
			}
			else if (type_ == TYPE_RANKING_RESULT)
			{
				// 目玉リザルト
				DrawRankingResult(g);
			}
			else if (type_ == TYPE_REQUEST_CONFIRM)
			{
				// 依頼確認
				DrawRequestConfirm(g, font);
			}
			else if (type_ == TYPE_LEARN_TALENT)
			{
				// 才能取得
				DrawLearnTalent(g, font);
			}
			else if (type_ == TYPE_RANKING_CONFIRM)
			{
				// ランキングイベント確認
				DrawRankingConfirm(g);
			}
			else if (type_ == TYPE_COORDINATE_CONFIRM)
			{
				// コーディネート確認
				DrawCoordinateConfirm(g);
			}
			else if (type_ == TYPE_ITEM_MAKE)
			{
				// Item-completion screen. The scene, the model, the sprites and the text reveal
				// are all driven by frame_.
				this.apdat_.DrawWindow(g, 220, 180, 25, "新発見");
				this.apdat_.DrawBox(g, 18, 0x4c, 220, 196);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString("アイテム完成", 120f, 63f, 2);
				this.resEvents_[0].seb[0].DrawFrame(g, 28f, 81f, resEvents_[0].img, 0, -1);
				this.resEvents_[0].seb[5].DrawFrame(g, 84f, 85f, resEvents_[0].img, 0, -1);
				ChipModel chip = this.apdat_.models_[TYPE_CONTRACT_CLOTH];
				int[] boundingRect = chip.GetBoundingRect();
				int x = 78;
				// Places the model's base from half of boundingRect[3] plus fixed offsets. If
				// boundingRect[3] is 40, y = 97 + 20 + 7 + 15 = 139.
				int y = 0x61 + (boundingRect[3] / 2) + 7 + 15;
				// Models that are not exactly one cell by one cell move 20 pixels right and 7
				// pixels up.
				if ((chip.cellHeight_ != 1) || (chip.cellWidth_ != 1))
				{
					x += 20;
					y -= 7;
				}
				// Clips to y 153 so the model cannot draw into the text area below.
				g.ClipRect(0f, 0f, 240f, 153f, true);
				chip.Draw(g, x, y + 6);
				g.PopClip();
				this.apdat_.resCom_.seb[TYPE_NEW_ITEM].DrawFrame(g, (x - 1) + 0x16, ((y - 0x12) - 12) + 6, apdat_.resCom_.img, 0, -1);
				this.apdat_.DrawSeb(g, x + TYPE_ITEM_USE, (y - 15) + 6, apdat_.resHead_.seb[fukuya.data.Character.SEB_HEAD_MOVE[2]], this.apdat_.resHead_.img[this.chara_.head_], 0);
				// Before frame TYPE_ANNOUNCE, both side sprites show a still frame.
				if (this.frame_ < TYPE_ANNOUNCE)
				{
					this.apdat_.resCom_.seb[3].DrawFrame(g, 177f, 158f, apdat_.resCom_.img, 0, 0);
					this.apdat_.resCom_.seb[TYPE_COORDINATE_CONFIRM].DrawFrame(g, 48f, 158f, apdat_.resCom_.img, 0, 1);
				}
				else
				{
					// After that, the sprites cycle through frames 0..4, changing every 5 frames.
					// Each sprite is drawn twice with different last arguments.
					int num8 = this.frame_ - TYPE_ANNOUNCE;
					num8 = num8 / 5 % 5;
					this.apdat_.resCom_.seb[0x5f].DrawFrame(g, 177f, 158f, apdat_.resCom_.img, num8, 2);
					this.apdat_.resCom_.seb[0x5f].DrawFrame(g, 177f, 158f, apdat_.resCom_.img, num8, 0);
					this.apdat_.resCom_.seb[0x60].DrawFrame(g, 48f, 158f, apdat_.resCom_.img, num8, 2);
					this.apdat_.resCom_.seb[0x60].DrawFrame(g, 48f, 158f, apdat_.resCom_.img, num8, 1);
				}
				this.apdat_.resCom_.seb[TYPE_CLOTH_LIST].DrawFrame(g, 104f, 77f, apdat_.resCom_.img, 0, -1);
				this.apdat_.DrawItemIcon(g, 0x68, 0x4d, this.item_);
				// Starting at frame 22 and ending at TYPE_ANNOUNCE, the sparkle advances one frame
				// every 2 ticks, beginning at frame 0.
				if ((this.frame_ >= 0x16) && (this.frame_ < TYPE_ANNOUNCE))
				{
					int num9 = (this.frame_ - 0x16) / 2;
					this.apdat_.resCom_.seb[TYPE_RANKING_CONFIRM].DrawFrame(g, 119f, 90f, apdat_.resCom_.img, num9, -1);
				}
				// Up to frame 10, nothing after the item icon is drawn. No text appears and no
				// touch area is registered.
				if (this.frame_ <= 10)
				{
					return;
				}
				int num10 = this.frame_ - 10;
				// The clip bottom grows by one pixel per frame from 159. The first text line at y
				// 163 starts to appear after about 4 frames, and the second line follows.
				if (num10 < TYPE_ANNOUNCE)
				{
					g.SetClip(0f, 0f, (float)GameForm.VIEW_W, (float)(159 + num10));
				}
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				// Both language styles use the same two templates, but the item name and the floor
				// name fill them in opposite order, so the word order suits each style.
				if (!AppData.IsJapaneseStyle())
				{
					g.DrawString(StringUtil.Replace(LT("<0> アイデア室で"), this.item_.name_), 120f, 163f, 2);
					g.DrawString(StringUtil.Replace(LT("ｱｲﾃﾑ<0>が完成"), game.Map.FLOOR_NAME[this.floor_]), 120f, 179f, 2);
				}
				else
				{
					g.DrawString(StringUtil.Replace(LT("<0> アイデア室で"), game.Map.FLOOR_NAME[this.floor_]), 120f, 163f, 2);
					g.DrawString(StringUtil.Replace(LT("ｱｲﾃﾑ<0>が完成"), this.item_.name_), 120f, 179f, 2);
				}
				g.ClearClip();
				// Once the reveal has finished, the confirm button and its pointer appear. The
				// touch is registered only at that point, so the screen cannot be dismissed
				// mid-animation.
				if (num10 >= TYPE_ANNOUNCE)
				{
					g.SetColor(AppData.COLOR_SELECT_FILL);
					g.FillRect(99f, 201f, 40f, 16f);
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					g.DrawString("了解", 120f, 203f, 2);
					this.apdat_.resCom_.seb[6].Draw(g, 145f, 209f, apdat_.resCom_.img, -1);
					surface.GameView.AddTouch(2);
				}
			}
			else if (type_ == TYPE_COMBINATION)
			{
				this.apdat_.DrawWindow(g, 0xde, 180, 0x19, StringUtil.Replace(LT("配置相性図鑑 全<0>件"), java.lang.JString.ValueOf(combination_.Size())));
				this.apdat_.DrawBox(g, 13, TYPE_NEW_CONTRACT, 0xde, 201);
				int num11 = 5;
				// Five rows of 26 pixels each. The scroll area uses the total combination count
				// with 0x20000 as its row flag.
				surface.GameView.AddTouch(g, 12, 0xe1, TYPE_JOB_LIST, 3, 0x8a, 0x40000, TouchOption.Create(combination_.Size(), num11, 0x20000));
				int color = Graphics.GetColorOfRGB(0xdb, 0xe3, 0xe4);
				int num13 = TYPE_CLOTH_LIST;
				int num14 = 0x11;
				int num15 = TYPE_CHANGE_JOB;
				int num16 = TYPE_TROPHY_LIST;
				int num17 = 0x57;
				int num18 = 0xd9;
				for (int i = 0; i < num11; i++)
				{
					int y = num13 + (i * 0x1a);
					g.SetColor(color);
					g.FillRect(16f, y + 0x1a, 198f, 1f);
					int num21 = i + scrollValue_;
					if (num21 < combination_.Size())
					{
						ClothCombination combination = (ClothCombination)combination_.ElementAt(num21);
						// Background frame index: 0 is selected, 1 is unselected, and 2 is hidden.
						// The hidden check comes last, so it overrides selection.
						int num22 = 0;
						if (num21 != select_)
						{
							num22 = 1;
						}
						if (!combination.visible_)
						{
							num22 = 2;
						}
						this.apdat_.resCom_.seb[TYPE_FORECAST].DrawFrame(g, num14, y, apdat_.resCom_.img, num22, -1);
						this.apdat_.resNum_.seb[0x10].DrawFrame(g, num16, y + 9, apdat_.resNum_.img, 0, -1);
						this.apdat_.resCom_.seb[TYPE_FORECAST].DrawFrame(g, num15, y, apdat_.resCom_.img, num22, -1);
						// Cloth icons come only from the first element of each pair's entries in
						// combination_, looked up in clothes_. Hidden combinations show no icons,
						// and their names appear as question marks when selected.
						if (combination.visible_)
						{
							Cloth cloth = this.apdat_.clothes_[combination.combination_[0][0]];
							this.apdat_.resCom_.seb[0x17].DrawFrame(g, num14 + 5, y + 6, apdat_.resCom_.img, cloth.icon_, -1);
							Cloth cloth2 = this.apdat_.clothes_[combination.combination_[1][0]];
							this.apdat_.resCom_.seb[0x17].DrawFrame(g, num15 + 5, y + 6, apdat_.resCom_.img, cloth2.icon_, -1);
							if (num21 == select_)
							{
								g.SetColor(AppData.COLOR_TEXT_BLUE);
								g.DrawString(cloth.name_, 13f, 205f, 1);
								g.DrawString(cloth2.name_, 121f, 205f, 1);
							}
						}
						else if (num21 == select_)
						{
							g.SetColor(AppData.COLOR_TEXT_GRAY);
							g.DrawString("？？？？？", 13f, 205f, 1);
							g.DrawString("？？？？？", 121f, 205f, 1);
						}
						g.SetColor(AppData.COLOR_TEXT_BLUE);
						g.DrawString(combination.explain_, num17, y + 7, 1);
						if (combination.new_)
						{
							this.apdat_.resCom_.seb[TYPE_CHANGE_CLOTH].DrawFrame(g, num14, y + 1, apdat_.resCom_.img, 0, -1);
						}
						// An entry in values_ above -1 marks the combination as already placed.
						// values_ is indexed by the same absolute row index as combination_.
						if (this.values_[num21] > -1)
						{
							g.SetColor(AppData.COLOR_TEXT_GRAY);
							g.DrawString("設置済", num18, y + 7, 4);
						}
						if (num21 == select_)
						{
							this.apdat_.resCom_.seb[6].Draw(g, 219f, y + 15, apdat_.resCom_.img, -1);
						}
						// The row touch id carries the absolute combination index under the
						// 0x20000 flag. It is registered only for rows that exist.
						surface.GameView.AddTouch(g, 11, 16, y, 0xc5, 0x1a, 0x20000 | (scrollValue_ + i));
					}
				}
			}
        }
    }
}
