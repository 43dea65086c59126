/*
 * Draws the monthly report panel on the game form and runs the form's per-frame update.
 * DrawMonthlySales paints a shared framed background and then one of two layouts: pages 0 and 1
 * show a bar chart of monthlySales_, and pages 2 and 3 show weather, economy and planned-stage
 * text. Either layout can then get a ranking box on top. Both layouts animate from
 * frameMonthryReport_, capped at 20 frames, and the odd pages pin it at 20 to skip the animation.
 * Update handles the DLGID_TESTLIMIT dialog, soft keys and sub-window dragging, then calls _update
 * one or more times per frame before any pending autosave.
 */
using System;
using kairo.common.cfg;
using fukuya.cfg;
using kairo.unity.ui;
using kairo.unity.form;
using kairo.unity.util;
using fukuya.main;
using java.lang;

namespace form
{
	/// <summary>
	/// マスターからのすべてのトリガー元になるフォーム. フォームマネージャを持つ.
	/// </summary>
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// 月間売上の表示を行う
		/// </summary>
		/// <param name="g"></param>
		/// <param name="page">0:月間売上 1:売上合計 2:ステージ情報 3:月間順位</param>
		void DrawMonthlySales(Graphics g, int page)
		{
			int cL1D4D4D4 = Graphics.GetColorOfRGB(212, 212, 212);
			int cLE9E9E9 = Graphics.GetColorOfRGB(233, 233, 233);
			int cL7798FF = Graphics.GetColorOfRGB(119, 152, 255);
			int cL8ECECE = Graphics.GetColorOfRGB(142, 204, 206);
			int cLD0EAEB = Graphics.GetColorOfRGB(208, 234, 235);
			int cLFFB3C5 = Graphics.GetColorOfRGB(255, 179, 197);
			int cLFFD4DE = Graphics.GetColorOfRGB(255, 212, 222);
			int cLBEFF50 = Graphics.GetColorOfRGB(190, 255, 80);
			int cLFFFAC6 = Graphics.GetColorOfRGB(255, 250, 198);
			int cLEAE8E6 = Graphics.GetColorOfRGB(234, 232, 230);
			int cLF7F9FB = Graphics.GetColorOfRGB(247, 249, 251);
			// Cell backgrounds alternate between these two colours by column parity.
			int[] colarr = { cLEAE8E6, cLF7F9FB };

			// Three fills, each inset one pixel from the last, leave a two-pixel border around the
			// panel.
			int x = 11, y = 89;
			int w = 222, h = 83;
			g.SetColor(cL1D4D4D4);
			g.FillRect(x, y, w, h);
			g.SetColor(cLE9E9E9);
			g.FillRect(x + 1, y + 1, w - 2, h - 2);
			g.SetColor(cL7798FF);
			g.FillRect(x + 2, y + 2, w - 4, h - 4);


			// The clip keeps the 36-pixel sprite tiles inside the border; ClearClip must follow
			// before anything else is drawn.
			g.SetClip(x + 3, y + 3, w - 6, 77);
			for (int tx = x + 3; tx < w - 6; tx += 36)
			{
				apdat_.resCom_.seb[108].DrawFrame(g, tx, y + 3, apdat_.resCom_.img, 0, -1);
			}
			g.ClearClip();

			if (page == 0 || page == 1)
			{
				// TX is the grow-in progress for the newest bar, in the range 0 to 20. Page 1 pins
				// it at 20 so the chart appears fully grown.
				int TX = frameMonthryReport_;
				if (page == 1)
				{
					TX = 20;
				}
				int startx = 55;
				int starty = 160;
				int EACH_W = 13;
				int EACH_H = 9;
				g.SetColor(cL8ECECE);
				g.FillRect(x + 2, starty - 1, w - 4, 1);
				// harbor is the chart's full scale: the largest absolute monthly value, never
				// below 10000. Small or all-negative months therefore do not fill the whole
				// height.
				long harbor = 10000;
				for (int i = 0; i < apdat_.monthlySales_.Length; i++)
				{
					long TL = apdat_.monthlySales_[i];
					if (TL < 0)
					{
						TL *= -1;
					}
					if (harbor < TL)
					{
						harbor = TL;
					}
				}
				int xx = startx;
				int yy = starty;
				// The label is advanced before it is drawn, so the first column shows (ints[5] +
				// 12) mod MASK_DRAG_HORIZONTAL, and each following column adds one, wrapping back
				// to 0.
				int TCursor = (apdat_.save_.ints[5] + 11) % MASK_DRAG_HORIZONTAL;
				for (int i = 0; i < MASK_DRAG_HORIZONTAL; i++)
				{
					g.SetColor(cLD0EAEB);
					g.FillRect(xx, yy, EACH_W, EACH_H);
					g.SetColor(colarr[(i + 1) % 2]);
					g.FillRect(xx + 1, yy, EACH_W - 2, EACH_H);

					TCursor = (TCursor + 1) % MASK_DRAG_HORIZONTAL;
					apdat_.resNum_.seb[33].DrawFrame(g, xx, yy + 1,
											apdat_.resNum_.img, TCursor, -1);

					// Column 0 gets only its cell and label, with no bar.
					if (i != 0)
					{
						if (i - 1 < apdat_.monthlySales_.Length)
						{
							long TL = apdat_.monthlySales_[i];
							// Negative values are drawn with frame 1 instead of frame 0, at the
							// height of their absolute value.
							bool TM = false;
							if (TL < 0)
							{

								TM = true;
								TL *= -1;

							}

							// The height is scaled to 48 pixels. With harbor 20000 and TL 5000:
							// 5000*1000/20000 = 250, and 250*48/1000 = 12 pixels. A nonzero value
							// that rounds to 0 is raised to 1 so it stays visible.
							int TH = (int)((TL * 1000 / harbor) * 48 / 1000);
							if (TH == 0 && TL > 0)
							{
								TH = 1;
							}

							if (i == 11)
							{
								//今月
								if (TX < 20)
								{
									// The newest bar grows with TX. At TX 10 both its height and
									// TL are halved, so the ratio passed to DrawSeb matches the
									// height drawn.
									TH = TH * TX / 20;
									TL = TL * TX / 20;
								}

							}

							// This equals xx, since xx also starts at startx and steps by EACH_W.
							int TW = startx + i * EACH_W;
							if (TM)
							{
								apdat_.DrawSeb(g, TW + 2, starty - 1 - TH,
															apdat_.resCom_.seb[45],
															apdat_.resCom_.img, 1,
															1000,
															(int)(TL * 1000 / harbor));
							}
							else
							{
								apdat_.DrawSeb(g, TW + 2, starty - 1 - TH,
															apdat_.resCom_.seb[45],
															apdat_.resCom_.img, 0,
															1000,
															(int)(TL * 1000 / harbor));
							}
							if (i == 11)
							{
								// TL is read again from the raw value because the grow scaling
								// above changed it. The highlight size then depends on the full
								// value: a tall box at 30% of harbor or more, a short one below
								// that.
								TL = apdat_.monthlySales_[i];
								if (TL < 0)
								{
									TL *= -1;
								}

								if ((TL * 100 / harbor) < 30)
								{
									g.SetColor(cLFFB3C5);
									g.DrawRect(xx - 1, 132, 13, 38);
									g.SetColor(cLFFD4DE);
									g.DrawRect(xx, 133, 11, 36);
								}
								else
								{
									g.SetColor(cLFFB3C5);
									g.DrawRect(xx - 1, 109, 13, 61);
									g.SetColor(cLFFD4DE);
									g.DrawRect(xx, 110, 11, 59);
								}
							}

						}
					}
					xx += EACH_W;
				}
				// One more cell, left of the first column, drawn with frame MASK_DRAG_HORIZONTAL.
				xx = startx - EACH_W;

				g.SetColor(cLD0EAEB);
				g.FillRect(xx, yy, EACH_W, EACH_H);
				g.SetColor(colarr[0]);
				g.FillRect(xx + 1, yy, EACH_W - 2, EACH_H);
				apdat_.resNum_.seb[33].DrawFrame(g, xx, yy + 1,
										apdat_.resNum_.img, MASK_DRAG_HORIZONTAL, -1);

				TextLayout.Draw(g, "今月利益", 16, 94, 54, 12,
					AppData.COLOR_TEXT_BLUE, 0,
					36);


				bool TQ = apdat_.GetBestMonthlySalesCount() > 0;
				if (TQ)
				{
					// The cursor blinks: it is hidden for frames 0–3, 16–19 and so on, and shown
					// for the other three of every four 4-frame groups.
					if (frameMonthryReport_ / 4 % 4 != 0)
					{
						//カーソル
						apdat_.resCom_.seb[73].DrawFrame(g, 71, 93,
								apdat_.resCom_.img, 0, -1);
					}
				}

				//売上合計

				g.SetColor(AppData.COLOR_TEXT_BLACK);
				// The Japanese money formatter is used only when Jp() holds and sysSave_.ints[17]
				// is 0. Otherwise the amount goes through YEN with the 円 suffix.
				if (Jp() && apdat_.sysSave_.ints[17] == 0)
				{
					g.DrawString2(LF("12, , "), AppData.GetJPMoney(apdat_.GetMonthSales()), 222, 94, 4);
				}
				else
				{
					g.DrawString2(LF("12, , -1"), YEN("円", apdat_.GetMonthSales()), 222, 94, 4);
				}
				
			}

			else if (page == 2 || page == 3)
			{
				//ステージ情報
				int yBack1 = Graphics.GetColorOfRGB(204, 255, 154);

				int TX = frameMonthryReport_;
				if (page == 3)
				{
					TX = 20;
				}
				TX = TX > 20 ? 20 : TX;
				int TW = apdat_.save_.ints[4] + 1;
				int TT = apdat_.save_.ints[5] + 1;
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				// TW and TT fill placeholders <0> and <1>, joined by a tab as StringUtil.Replace
				// expects here.
				g.DrawString2(LF("12, ,"), StringUtil.Replace(LT("<0>年目 <1>月"), TW + "\t" + TT),
							120, 94, 2);

				int TH = 20;

				// TU is the previous index with wrap-around: an ints[5] of 0 gives 11. TE and TR
				// are the previous and current weather.
				int TU = (apdat_.save_.ints[5] - 1 + 12) % 12;


				int TE = apdat_.weathers_[TU];
				int TR = apdat_.weathers_[apdat_.save_.ints[5]];
				g.SetColor(yBack1);
				if (Language.Japanese())
				{
					g.FillRect(160, 116, 58, 20);
				}
				else
				{
					g.FillRect(160, 116, 62, 20);
				}

				g.SetColor(AppData.COLOR_TEXT_GRAY);
				if (Language.Japanese())
				{
					g.DrawString("天気", 129, 121, 1);
				}
				else
				{
					g.DrawString2(LF("9, , +1"), "天気", 121, 121, 1);
				}
				// The old icon slides down by TX and is clipped to the 20 - TX rows still showing.
				// At TX 5 it is drawn at y 121, 15 rows high. At TX 20 it is skipped.
				int OY = 116 + TX;
				int an = TH - TX;
				if (an > 0)
				{
					g.ClipRect(0, OY, VIEW_W, an, true);
					apdat_.resCom_.seb[48].DrawFrame(g, 163, OY,
								apdat_.resCom_.img, TE, -1);

					g.SetColor(AppData.
							WEATHER_TEXT_COLOR
							[TE]);
					if (Language.Japanese())
					{
						g.DrawString(
						AppData.
						WEATHER_TEXT
						[TE],
						186,
						(OY + 5), 1);
					}
					else
					{
						g.DrawString(
						AppData.
						WEATHER_TEXT
						[TE],
						185,
						(OY + 5), 1);
					}
					// Each ClipRect is paired with a PopClip, so the clip stack is balanced when
					// the next element is drawn.
					g.PopClip();
				}

				// The new icon sits TH pixels above the old one and is clipped to rows 116–135. At
				// TX 5 it is drawn at y 101, showing its bottom 5 rows; at TX 20 it rests at 116.
				OY -= TH;
				an = TH;

				if (an > 0)
				{
					g.ClipRect(0, 116, VIEW_W, an, true);
					apdat_.resCom_.seb[48].DrawFrame(g, 163, OY,
							apdat_.resCom_.img, TR, -1);
					g.SetColor(AppData.
							WEATHER_TEXT_COLOR
							[TR]);
					if (Language.Japanese())
					{
						g.DrawString(AppData.
						WEATHER_TEXT[TR],
						186,
						OY + 5, 1);
					}
					else
					{
						g.DrawString(AppData.
						WEATHER_TEXT[TR],
						185,
						OY + 5, 1);
					}
					g.PopClip();
				}

				int TF = apdat_.economies_[TU];
				int TY = apdat_.economies_[apdat_.save_.ints[5]];
				g.SetColor(yBack1);
				if (Language.Japanese())
				{
					g.FillRect(55, 116, 70, 20);
				}
				else
				{
					g.FillRect(55, 116, 62, 20);
				}
				g.SetColor(AppData.COLOR_TEXT_GRAY);
				if (Language.Japanese())
				{
					g.DrawString("景気", 22, 121, 1);
				}
				else
				{
					g.DrawString2(LF("9, , +1"), "景気", 15, 121, 1);
				}

				// The economy box repeats the same two-icon slide, using TF as the previous value
				// and TY as the current one.
				OY = 116 + TX;
				an = TH - TX;
				if (an > 0)
				{
					g.ClipRect(0, OY, VIEW_W, an, true);
					apdat_.resCom_.seb[47].DrawFrame(g, 57, OY,
							apdat_.resCom_.img, TF, -1);

					g.SetColor(AppData.
							WEATHER_TEXT_COLOR
							[TF]);
					if (Language.Japanese())
					{
						g.DrawString(AppData.
						ECONOMY_TEXT
						[TF],
						86,
						OY + 5, 1);
					}
					else
					{
						g.DrawString(AppData.
						ECONOMY_TEXT
						[TF],
						78,
						OY + 5, 1);
					}

					g.PopClip();
				}

				OY -= TH;
				an = TH;
				if (an > 0)
				{
					g.ClipRect(0, 116, VIEW_W, an, true);
					apdat_.resCom_.seb[47].DrawFrame(g, 57, OY,
							apdat_.resCom_.img, TY, -1);

					g.SetColor(AppData.
							WEATHER_TEXT_COLOR
							[TY]);
					if (Language.Japanese())
					{
						g.DrawString(AppData.ECONOMY_TEXT
						[TY],
						86, OY + 5, 1);
					}
					else
					{
						g.DrawString(AppData.ECONOMY_TEXT
						[TY],
						78,
						OY + 5, 1);
					}

					g.PopClip();
				}

				g.SetColor(AppData.COLOR_TEXT_BLUE);
				g.DrawString("ｲﾍﾞﾝﾄ", 34, 148, 2);
				string stageName = null;

				// j counts enabled map entries whose stageState_ is 1, and stageName keeps the
				// first such entry's stage name. No match gives the fixed text, and more than one
				// gives the "<0>など" form.
				int j = 0;
				for (int i = 0; i < apdat_.map_.Length; i++)
				{
					if (apdat_.map_[i].enable_)
					{
						if (apdat_.map_[i].stageState_ == 1) //予定
						{
							if (stageName == null)
							{
								stageName = apdat_.stages_[apdat_.map_[i].stage_].name_;
							}
							j++;

						}
					}
				}
				if (j == 0)
				{
					stageName = "本日の予定はありません";
				}
				else if (j > 1)
				{
					stageName = StringUtil.Replace(LT("<0>など"), stageName);
				}
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(stageName, 78, 148, 1);

			}


			// On page 0 the ranking box waits until frameMonthryReport_ passes 20, after the bars
			// finish growing. Every other page draws it at once.
			if (page == 0 && frameMonthryReport_ > 20 || page != 0)
			{

				int rank = apdat_.GetSalesRanking();
				bool TQ = apdat_.GetBestMonthlySalesCount() > 0;
				// Rank 1 with no best-month count returns without drawing the box.
				if (rank == 1 && !TQ)
				{
					return;
				}

				//月間順位
				int C1 = Graphics.GetColorOfRGB(255, 195, 83);
				int C2 = Graphics.GetColorOfRGB(223, 169, 0);
				int C3 = Graphics.GetColorOfRGB(255, 215, 91);

				int C4 = Graphics.GetColorOfRGB(255, 99, 129);
				int C5 = Graphics.GetColorOfRGB(255, 39, 51);

				int C6 = Graphics.GetColorOfRGB(114, 0, 20);
				int C7 = Graphics.GetColorOfRGB(95, 0, 4);

				int rankW = 116;
				int rankH = 50;
				int rankWW = 110;
				int rankHH = 17;
				int rankX = 65;
				int rankY = 33;

				// Five nested fills form the frame, and the two fills after them form the name bar
				// across the top.
				g.SetColor(C1);
				g.FillRect(rankX, rankY, rankW, rankH);
				g.SetColor(C2);
				g.FillRect(rankX + 1, rankY + 1, rankW - 2, rankH - 2);
				g.SetColor(C3);
				g.FillRect(rankX + 2, rankY + 2, rankW - 4, rankH - 4);
				g.SetColor(C4);
				g.FillRect(rankX + 3, rankY + 3, rankW - 6, rankH - 6);
				g.SetColor(C6);
				g.FillRect(rankX + 4, rankY + 4, rankW - 8, rankH - 8);

				g.SetColor(C5);
				g.FillRect(rankX + 3, rankY + 4, rankWW, rankHH);
				g.SetColor(C7);
				g.FillRect(rankX + 4, rankY + 4, rankWW - 2, rankHH);

				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));

				g.DrawString(apdat_.save_.strs[0], 120, 38, 2);
				g.DrawString("今月 ", 75, 66, 1);

				AppData.DrawNumImage(g, apdat_.resNum_, 23, int.MaxValue, rank, int.MaxValue, 130, 60, 0, 2);
				g.DrawString("位", 160, 66, 1);

				if (TQ)
				{
					if (frameMonthryReport_ / 4 % 4 != 0)
					{
						//カーソル
						apdat_.resCom_.seb[73].DrawFrame(g, 70, 64,
								apdat_.resCom_.img, 0, -1);
					}
				}
			}
		}



		public override bool Update()
		{
			// base.Update runs before the dialog check, so the base logic also runs on frames that
			// return early.
			base.Update();
			if (dialog_ != null)
			{
				if (DLGID_TESTLIMIT == dialog_.dialogId_) //体験版制限
				{
					// As the root application, the form removes every form and opens a store page
					// for the package name with its last character removed. Otherwise it boots
					// Config.PID. Both paths return true without running the game update.
					if (ApplicationManager.IsRootApplication)
					{
						formMan_.RemoveAllForms();

						string packageName = IApplication.GetCurrentApp().GetPackageName();
						packageName = StringEx.SubstringJ(packageName, 0, StringEx.Length(packageName) - 1);

						Canvas.OpenBrowser("market://details?id=" + packageName + "&referrer=utm_source%3Dappli%26utm_medium%3Dhouse_ad%26utm_content%3D" + packageName + "_lite%26utm_campaign%3Dbanner");
						return true;
					}
					else
					{
						//フルを起動

						ApplicationManager.Boot(null,
							Config.PID,
							BootFlags.CLEAR_TOP | BootFlags.SINGLE_TOP);
					}
					return true;
				}
			}
			// errFunc_ and errLine_ are set to checkpoint values as the update moves through its
			// stages.
			errFunc_ = 200;
			errLine_ = 0;
			bool updateOK = true;

			long CUTIME = 0;
			if (Config.DEBUG && Config.COUNT_ENABLE)
			{
				CUTIME = java.lang.JSystem.CurrentTimeMillis();
			}


			if (Config.DEBUG && canvas_.CheckKeyPulse(1))
			{
				errFunc_ = -1;
				return formMan_.Push(new DebugForm());
			}

			// TB is how many _update steps run this frame. It is 2 when save_.ints[2] is 1, but
			// drops back to 1 whenever state_ is nonzero or a touch skip was pending.
			int TB = 1;
			if (apdat_.save_.ints[2] == 1)
				TB = 2;

			if (state_ != 0)
				TB = 1;

			bool TC = touchSkip_;
			// touchSkip_ lasts for one frame only: it is cleared here after being read.
			touchSkip_ = false;

			if (TC)
				TB = 1;
			// A soft-key press pushes another form and returns before any simulation step runs
			// this frame.
			if (apdat_.IsPushSoftLabel(8))
			{
				return base.Push(menu_);
			}
			else
				if (apdat_.IsPushSoftLabel(7))
				{
					return base.Push(new SubForm(7));
				}

			errLine_ = 10;

			// Debug fast-forward runs 20 steps, or 400 when key 32 is also held.
			if (Config.DEBUG_FAST && canvas_.CheckKeyState(16))
			{
				TB = 20;

				if (canvas_.CheckKeyState(32))
				{
					TB *= 20;
				}
			}
			errLine_ = 20;
			samePosCount_++;

			if (flgDrag_ == 4)
			{
				subWndDragFrame_++;
				// The speed ramps and then caps: per-frame moves are 16, 64, 144, 256, then 400.
				// Dragging left from 0 passes -240 on the fourth frame (-16, -80, -224, -480),
				// which changes to rightState_.
				int DHA = subWndDragFrame_ * 4;
				if (DHA > 20)
				{
					DHA = 20;
				}

				if ((dragDir_ & 4) != 0)
				{
					subWndX_ += DHA * DHA;
				}
				if ((dragDir_ & 8) != 0)
				{
					subWndX_ -= DHA * DHA;
				}

				bool dragEnd = true;
				// The drag ends in one of two ways. Passing ±240 toward a side with a target state
				// switches to that state. Reaching 0 while moving back toward the other side ends
				// the drag with no state change. Any other position keeps the drag going.
				if ((dragDir_ & 8) != 0 && rightState_ != -1 && subWndX_ <= -240)
				{
					ChangeState(rightState_);
				}
				else if ((dragDir_ & 8) != 0 && leftState_ != -1 && subWndX_ <= 0)
				{

				}
				else if ((dragDir_ & 4) != 0 && leftState_ != -1 && subWndX_ >= 240)
				{

					ChangeState(leftState_);
				}
				else if ((dragDir_ & 4) != 0 && rightState_ != -1 && subWndX_ >= 0)
				{

				}
				else
				{
					dragEnd = false;
				}

				// The reset clears both target states and the direction, so a later drag must set
				// them again.
				if (dragEnd)
				{
					subWndX_ = 0;
					subWndY_ = 0;
					flgDrag_ = 0;
					leftState_ = -1;
					rightState_ = -1;
					dragDir_ = 0;
				}
			}
			for (int i = 0; i < TB; i++)
			{
				_update(i);
			}

			// The autosave happens once, after all TB steps, and the flag is cleared so it does
			// not repeat.
			if (autoSave_)
			{
				apdat_.SaveGame(true);
				autoSave_ = false;
			}

			errLine_ = 30;
			if (Config.DEBUG && Config.COUNT_ENABLE)
			{
				MyConfig.updateTime_ = java.lang.JSystem.CurrentTimeMillis() - CUTIME;
			}

			return updateOK;
		}
	}
}
