/*
 * Advances the shop game by one frame, reading keys only when frameCount is zero and doing the
 * shared per-frame work on every call. The state_ field picks the mode. States 0, 2 and 5 are the
 * floor view, rack list and customer list: they run events, delayed scripts, equipment, staff,
 * customers and time. States 1, 3 and 4 move a chip cursor over the current floor's map and then
 * only refresh effects. Most user actions end the frame by returning the result of base.Push for a
 * sub-form or dialog.
 */
namespace form {
	using kairo.unity.util;
	using kairo.unity.ui;
	using kairo.unity.form;
	using kairo.common.cfg;

	using fukuya.main;
	using fukuya.data;
	using fukuya.cfg;

	using game;
	using java.lang;
	using java.util;
	using java.io;


	public partial class GameForm : MyFormBase {

		/// <summary>
		/// Returns false when a condition event starts, or when frameCount is above zero and
		/// another form is on top; both stop the rest of the update. On a frame with frameCount
		/// above zero, a stored dialog_ is left alone and no key or soft label input is read.
		/// </summary>
		private bool _update(int frameCount) {
			// errLine_ is overwritten at each stage below, so after an exception it holds the
			// marker of the last stage begun.
			errFunc_ = 210;
			errLine_ = 0;

			// In the floor view, a running stair-change effect (effStairChange_ other than -1)
			// advances effStairFrame_; once that passes 4, the effect is cleared and the drag
			// state is reset.
			if (state_ == 0) {
				if (effStairChange_ != -1) {
					effStairFrame_++;
					if (effStairFrame_ > 4) {
						effStairChange_ = -1;
						ResetDrag();
					}
				}
			}

			errLine_ = 10;
			// A stored dialog_ is handled on the first frame with frameCount zero. The finally
			// block clears it on every path through the branch, so the handling never repeats.
			if (dialog_ != null) {
				if (frameCount > 0) return true;
				try {
					//試用版制限メッセージ
					if (dialog_.dialogId_ == DLGID_TESTLIMIT) {
						// For the trial-limit dialog, the root application opens AppData.SITE_URL,
						// sleeps 2000 milliseconds and removes all forms. Any other application
						// boots Config.PID as a new application instead.
						if (kairo.unity.ui.ApplicationManager.IsRootApplication) {
							kairo.unity.ui.Canvas.OpenBrowser(AppData.SITE_URL);
							java.lang.JThread.Sleep(2000);
							formMan_.RemoveAllForms();
							return true;
						} else {
							kairo.unity.ui.ApplicationManager.Boot(null, Config.PID,
							                                       kairo.unity.ui.BootFlags.NEW_APPLICATION);
						}
					}
				} finally {
					dialog_ = null;
				}
			}

			// The BGM request is repeated every frame with the track apdat_ currently reports.
			apdat_.PlayBgm(apdat_.GetBGM());

			errLine_ = 20;
			// Frame counters wrap to 0 on reaching JInteger.MAX_VALUE instead of overflowing;
			// (MAX_VALUE - 1 + 1) % MAX_VALUE is 0.
			frame_ = (frame_ + 1) % JInteger.MAX_VALUE;
			frameMonthryReport_ = (frameMonthryReport_ + 1) % JInteger.MAX_VALUE;
			// On monthly-sales page 2, the report turns itself to page 3 once 20 frames have
			// passed since frameMonthryReport_ was reset, which the OK handling does on entering
			// page 2.
			if (apdat_.GetMonthlySalesPage() == 2 && frameMonthryReport_ >= 20) {
				//自動スクロール
				apdat_.UpdateMonthlySalesPage(3);
			}
			// JInteger.MAX_VALUE is the idle marker here: the counter runs only while below it and
			// is parked there again once it passes 100.
			if (changeState_Frame_ != JInteger.MAX_VALUE) {
				changeState_Frame_ = (changeState_Frame_ + 1) % JInteger.MAX_VALUE;
				if (changeState_Frame_ > 100) {
					changeState_Frame_ = JInteger.MAX_VALUE;
				}
			}
			errLine_ = 30;
			//天気処理-------------------------
			int t = apdat_.GetTime();
			// t / 3600 gives the hour used for weather, delayed events and the trial check; for
			// example, t = 45000 gives hour 12.
			int hour = t / 3600;
			bool isRain = false;
			// Weather 3 or 4 counts as rain whenever the shop is closed, but while it is open only
			// in hours divisible by 3 (0, 3, 6, ..., 21).
			if (!apdat_.openShop_ || (apdat_.openShop_ && hour % 3 == 0)) {
				int iWeather = apdat_.GetWeather();
				if (iWeather == 3 || iWeather == 4) {
					isRain = true;
				}
			}
			// From hour 7 to hour 20 inclusive, a positive save_.ints[30] also forces rain.
			if (hour >= 7 && hour < 21) {
				if (apdat_.save_.ints[30] > 0) {
					isRain = true;
				}
			}
			// weatherFrame_ advances only while it rains and wraps at PINCH_SACLE_PADDING.
			if (isRain) {
				apdat_.weatherFrame_ = (apdat_.weatherFrame_ + 1) % PINCH_SACLE_PADDING;
			}
			errLine_ = PINCH_SACLE_PADDING;
			apdat_.UpdatePassiveScript();

			errLine_ = BOTTOM_PANEL_HEIGHT;
			// With frameCount zero the update carries on even under another form; only later
			// frames stop here.
			if (frameCount > 0 && ReferenceEquals(formMan_.GetTopForm(), this) == false) return false;

			if ((selectionFrame_ = selectionFrame_ - 1) > -1) {
				selectionFrame_--;
			}

			errLine_ = 60;
			// States 0, 2 and 5 share the full simulation below, and their key handling runs only
			// when frameCount is zero.
			if (state_ == 0 || state_ == 2 || state_ == 5) {
				if (frameCount == 0) {
					errLine_ = 70;
					if (state_ == 0) {
						errLine_ = 80;
						// KEY_RIGHT cycles the views 0, 5, 2, 0; KEY_LEFT cycles them the other
						// way, 0, 2, 5, 0.
						if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_UP)) {
							errLine_ = 90;
							UpStair();
						} else if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_DOWN)) {
							errLine_ = 110;
							DownStair();
						} else if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_RIGHT)) {
							errLine_ = 130;
							if (state_ == 0) {
								ChangeState(5);
								UpdateCusotmerList();
							} else if (state_ == 5) {
								ChangeState(2);
								InitRackList();
							} else if (state_ == 2) {
								ChangeState(0);
							}
							errLine_ = 140;
						} else if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT)) {
							errLine_ = 150;
							if (state_ == 5) {
								ChangeState(0);
							} else if (state_ == 2) {
								ChangeState(5);
							} else {
								ChangeState(2);
								InitRackList();
							}
							errLine_ = 160;
						} else if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) {
							// OK first steps through an open monthly-sales report: the page
							// advances by one, entering page 2 restarts the auto-scroll timer, and
							// stepping past page 3 closes it as -1. With no report open, OK enters
							// state 1, first running event 46 if save_.ints[8] is still 0.
							errLine_ = 170;
							int sPage = apdat_.GetMonthlySalesPage();
							if (sPage != -1) {
								sPage++;
								if (sPage > 3) {
									sPage = -1;
									frameMonthryReport_ = 0;
								}
								if (sPage == 2) {
									frameMonthryReport_ = 0;
								}
								apdat_.UpdateMonthlySalesPage(sPage);
							} else {
								if (apdat_.save_.ints[8] == 0) {
									apdat_.ExecEvent(46);
								}
								ChangeState(1);
							}
							// This picks a starting chip on the current floor. Each row is judged
							// by its first cell whose layout_ is not 2: that cell is selected if
							// it is empty, or if its model has build_ set, no parent_, cellWidth_
							// at most 2 and xi_ at most 9. Otherwise the row is abandoned and the
							// scan moves to the next row.
							if (apdat_.selChip_ == null) {
								errLine_ = 800;
								game.Map map = apdat_.map_[apdat_.floor_];
								for (int i = 0; i < map.chips_.Length; i++) {
									for (int j = 0; j < map.chips_[i].Length; j++) {
										MapChip mapChip = map.chips_[i][j];
										if (mapChip.layout_ == 2) {
											continue;
										}
										if (mapChip.model_ != null) {
											if (!mapChip.model_.build_
											    || mapChip.parent_ != null
											    || mapChip.cellWidth_ > 2
											    || mapChip.xi_ > 9) {
												break;
											}
										}
										apdat_.SetSelectChip(mapChip);
										break;
									}
									if (apdat_.selChip_ != null) {
										break;
									}
								}
								errLine_ = 810;
							}
							errLine_ = 180;
						}
						errLine_ = BOTTOM_PANEL_Y;
						// These toggles need Config.SHOW_DEBUG and flip MyConfig drawing and sound
						// flags on raw key codes.
						if (Config.SHOW_DEBUG && canvas_.CheckKeyPulse(128)) {
							MyConfig.enableDrawHumanInfo_ = !MyConfig.enableDrawHumanInfo_;
							MyConfig.enableDrawRoute_ = !MyConfig.enableDrawRoute_;
						}
						if (Config.SHOW_DEBUG && canvas_.CheckKeyPulse(256)) {
							MyConfig.enableDrawFukidashi_ = !MyConfig.enableDrawFukidashi_;
						}
						if (Config.SHOW_DEBUG && canvas_.CheckKeyPulse(512)) {
							MyConfig.enableDrawUpdateTime_ = !MyConfig.enableDrawUpdateTime_;
						}
						if (Config.SHOW_DEBUG && canvas_.CheckKeyPulse(2)) {
							MyConfig.enableSE_ = !MyConfig.enableSE_;
						}

						//デバッグテスト用の強制ショップ締め機能
						if (Config.DEBUG && canvas_.CheckKeyPulse(8)) {
							dialog_ = SubForm.MakeDialog("客と店員を強制的に帰しますか？", "はい\tいいえ");
							return base.Push(dialog_);
						}

						//ソフトキー------------------
						// メニューボタン
						if (apdat_.IsPushSoftLabel(8)) {
							return base.Push(menu_);
						}
						// 統計情報
						if (apdat_.IsPushSoftLabel(7)) {
							return base.Push(new SubForm(7));
						}
						errLine_ = 200;
					} else if (state_ == 2) {
						errLine_ = 210;
						// Rack rows are 16 units tall within the game height minus 95, and so is
						// the leftover below the last whole row. For example, height 300 leaves
						// 205, so is 13, and 192 / 16 gives lineMax 12.
						int lineCount = 16;
						//使用ボタン表示時の余白
						int so = (view_.GetGameHeight() - 95) % lineCount;
						int listHeight = view_.GetGameHeight() - 95 - so;
						int lineMax = listHeight / lineCount;
						// Up is ignored while flgDrag_ is nonzero. It steps to the previous rack
						// chip and scrolls one row once the cursor leaves the top of the window.
						// From the first chip it wraps to the last and scrolls to show the final
						// lineMax entries.
						if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP) && flgDrag_ == 0) {
							errLine_ = 220;
							MapChip prevChip = GetRackListPreviousMapChip(apdat_.selChip_);
							if (prevChip != null) {
								apdat_.SetSelectChip(prevChip);
								select_--;
							} else {
								MapChip lastChip = GetRackListLastMapChip();
								apdat_.SetSelectChip(lastChip);
								select_ = GetRackListIndexOf(apdat_.selChip_);
								// With fewer entries than lineMax this goes negative, and the next
								// check clamps it to 0.
								scrollValue_ = rackList_.Size() - lineMax;
							}
							if (select_ - scrollValue_ < 0) {
								scrollValue_--;
							}
							if (scrollValue_ < 0) {
								scrollValue_ = 0;
							}
							errLine_ = 230;
						} else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN) && flgDrag_ == 0) {
							errLine_ = 240;
							// Down from the last index wraps to the first chip and resets the
							// scroll. Otherwise it steps forward, also wrapping when no next chip
							// exists, and scrolls so select_ stays on the last visible row. For
							// example, lineMax 12 and select_ 12 give scrollValue_ 1.
							if (select_ == rackList_.Size() - 1) {
								MapChip firstChip = GetRackListFirstMapChip();
								apdat_.SetSelectChip(firstChip);
								select_ = GetRackListIndexOf(apdat_.selChip_);
								scrollValue_ = 0;
							} else {
								MapChip nextChip = GetRackListNextMapChip(apdat_.selChip_);
								if (nextChip != null) {
									apdat_.SetSelectChip(nextChip);
									select_++;
								} else {
									MapChip firstChip = GetRackListFirstMapChip();
									apdat_.SetSelectChip(firstChip);
									select_ = GetRackListIndexOf(apdat_.selChip_);
								}
							}
							if (scrollValue_ < select_ - (lineMax - 1)) {
								scrollValue_ = select_ - (lineMax - 1);
							}
							if (scrollValue_ < 0) scrollValue_ = 0;
							errLine_ = 250;
						} else if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_RIGHT)) {
							errLine_ = 260;
							ChangeState(0);
							if (apdat_.selChip_ != null) {
								if (apdat_.floor_ != apdat_.selChip_.map_.floor_) {
									apdat_.SetSelectChip(null);
								}
							}
							errLine_ = 270;
						} else if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT)) {
							errLine_ = 280;
							ChangeState(5);
							UpdateCusotmerList();
							select_ = 0;
							scrollValue_ = 0;
							errLine_ = 290;
						} else if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK) && flgDrag_ == 0) {
							errLine_ = 300;
							int sPage = apdat_.GetMonthlySalesPage();
							if (sPage != -1) {
								sPage++;
								if (sPage > 3) {
									sPage = -1;
									frameMonthryReport_ = 0;
								}
								if (sPage == 2) {
									frameMonthryReport_ = 0;
								}
								apdat_.UpdateMonthlySalesPage(sPage);
							} else {
								if (apdat_.selChip_ != null) {
									if (apdat_.selChip_.state_ != 16) {
										if (apdat_.save_.ints[70] == 0) {
											apdat_.ExecEvent(99);
											apdat_.save_.ints[70] = 1;
										}
										dialog_ = new SubForm(20);
										return base.Push(dialog_);
									}
								}
							}
							errLine_ = 310;
						}
						errLine_ = 320;
						// After any key, the scroll is clamped so the window stops at the list end
						// and not below 0. For example, 20 entries, lineMax 12 and scrollValue_ 10
						// become 8.
						if (scrollValue_ + lineMax > rackList_.Size()) {
							scrollValue_ = rackList_.Size() - lineMax;
						}
						if (scrollValue_ < 0) scrollValue_ = 0;
						// Soft label 17 opens sub-form 22 under the same conditions as OK: a
						// selected chip whose state_ is not 16, with flgDrag_ zero.
						if (apdat_.IsPushSoftLabel(17) && flgDrag_ == 0) {
							if (apdat_.selChip_ != null) {
								if (apdat_.selChip_.state_ != 16) {
									return base.Push(new SubForm(22));
								}
							}
						}
						errLine_ = 330;
						if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK)) {
							ChangeState(0);
							if (apdat_.selChip_ != null) {
								if (apdat_.floor_ != apdat_.selChip_.map_.floor_) {
									apdat_.SetSelectChip(null);
								}
							}
						}
						errLine_ = 340;
					} else if (state_ == 5) {
						errLine_ = 350;
						// Customer rows are 18 units tall within the game height minus 18 and 52.
						// For example, height 300 leaves 230, so is 14, and 216 / 18 gives lineMax
						// 12.
						int lineCount = 18;
						//OK等が出ると下が余白
						int so = (view_.GetGameHeight() - 18 - 52) % lineCount;
						int listHeight = view_.GetGameHeight() - 18 - 52 - so;
						int lineMax = listHeight / lineCount;
						// The list is rebuilt every frame, so select2_ is clamped first when
						// entries are gone. Past the end it moves to the last entry, and if the
						// list became empty it ends at -1 with scroll 0. A -1 left over from an
						// empty list becomes 0 once customers appear.
						UpdateCusotmerList();
						if (select2_ >= customerList_.Size()) {
							select2_ = customerList_.Size() - 1;
							if (scrollValue2_ > (customerList_.Size() / lineMax)) {
								scrollValue2_--;
							}
							if (select2_ < 0) {
								select2_ = customerList_.Size() - 1;
								scrollValue2_ = 0;
								if (customerList_.Size() > lineMax) {
									scrollValue2_ = customerList_.Size() - lineMax;
								}
							} else {
								if (select2_ - scrollValue2_ < 0) {
									scrollValue2_--;
								}
							}
						} else if (select2_ < 0) {
							if (customerList_.Size() > 0) {
								select2_ = 0;
							}
						}
						errLine_ = 360;
						// Up wraps from the top to the last entry and shows the final lineMax
						// rows. Otherwise it scrolls up one row once the cursor leaves the window.
						if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP) && flgDrag_ == 0) {
							errLine_ = 370;
							select2_--;
							if (select2_ < 0) {
								select2_ = customerList_.Size() - 1;
								scrollValue2_ = 0;
								if (customerList_.Size() > lineMax) {
									scrollValue2_ = customerList_.Size() - lineMax;
								}
							} else {
								if (select2_ - scrollValue2_ < 0) {
									scrollValue2_--;
								}
								if (scrollValue2_ < 0) {
									scrollValue2_ = 0;
								}
							}
							errLine_ = 380;
						} else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN) && flgDrag_ == 0) {
							errLine_ = 390;
							if (customerList_.Size() == 0) {
								scrollValue2_ = 0;
								select2_ = -1;
							} else {
								// Adding Size() before the modulo keeps the index non-negative and
								// wraps at the end. For example, with 5 entries, select2_ 4 and
								// select2_ -1 both give 0, which also resets the scroll.
								select2_ = (select2_ + 1 + customerList_.Size()) % customerList_.Size();
								if ((select2_ - scrollValue2_) >= lineMax) {
									scrollValue2_ = select2_ - (lineMax - 1);
								} else if (select2_ == 0) {
									scrollValue2_ = 0;
								}
							}
							errLine_ = 400;
						} else if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_RIGHT)) {
							errLine_ = 410;
							// Leaving the customer list empties customerList_; UpdateCusotmerList
							// refills it whenever state 5 or a side state of 5 is active.
							customerList_.RemoveAllElements();
							ChangeState(2);
							InitRackList();
							errLine_ = 420;
						} else if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT)) {
							errLine_ = 430;
							customerList_.RemoveAllElements();
							ChangeState(0);
							errLine_ = 440;
						} else if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK) && flgDrag_ == 0) {
							errLine_ = 450;
							// Outside a report, OK opens sub-form 24 with the selected customer's
							// character. The clamping at the top of this state keeps select2_
							// inside a non-empty list here.
							int sPage = apdat_.GetMonthlySalesPage();
							if (sPage != -1) {
								errLine_ = 460;
								sPage++;
								if (sPage > 3) {
									sPage = -1;
									frameMonthryReport_ = 0;
								}
								if (sPage == 2) {
									frameMonthryReport_ = 0;
								}
								apdat_.UpdateMonthlySalesPage(sPage);
								errLine_ = 470;
							} else {
								errLine_ = 480;
								if (customerList_.Size() > 0) {
									SubForm sf = new SubForm(24);
									Human h = (Human)customerList_.ElementAt(select2_);
									sf.chara_ = h.chara_;
									return base.Push(sf);
								}
								errLine_ = 490;
							}
							errLine_ = 500;
						}
						errLine_ = 510;
						if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK)) {
							customerList_.RemoveAllElements();
							ChangeState(0);
						}
						errLine_ = 520;
					}
				}

				// When leftState_ or rightState_ is 5 or 2, that list is refreshed, or its scroll
				// clamped with the rack-row maths above, whatever state_ is.
				if (leftState_ == 5 || rightState_ == 5) UpdateCusotmerList();
				if (leftState_ == 2 || rightState_ == 2) {
					int lineCount = 16;
					//使用ボタン表示時の余白
					int so = (view_.GetGameHeight() - 95) % lineCount;
					int listHeight = view_.GetGameHeight() - 95 - so;
					int lineMax = listHeight / lineCount;
					if (scrollValue_ + lineMax > rackList_.Size()) {
						scrollValue_ = rackList_.Size() - lineMax;
					}
					if (scrollValue_ < 0) scrollValue_ = 0;
				}
				errLine_ = 530;

				// DELAY_TIME is only handed to ProgressTime further down.
				int DELAY_TIME = 120;

				// At most one event starts per frame: the first one whose non-empty term script
				// holds runs, and the frame ends with false. Events already run are skipped unless
				// their timing_ is 2, which lets them fire again.
				if (MyConfig.enableEvent_) {
					errLine_ = 540;
					for (int i = 0; i < apdat_.eventData_.Length; i++) {
						if (apdat_.eventData_[i] == null) continue;
						if (apdat_.eventData_[i].timing_ != 2
						        && apdat_.CheckAlreadyEvent(apdat_.eventData_[i].id_)) {
							continue;
						}
						if (apdat_.eventData_[i].termsScript_.Length > 0
						        && apdat_.CheckTermScript(apdat_.eventData_[i].termsScript_, null)) {
							apdat_.ExecEvent(apdat_.eventData_[i].id_, apdat_.eventData_, null, null);
							return false;
						}
					}
					errLine_ = 550;
				}
				errLine_ = 560;
				// This fires once, guarded by save_.ints[9]. When save_.ints[4] reaches 15 and
				// save_.ints[5] reaches 3, it saves a system flag and runs event 101 with
				// save_.strs[0] and 16 joined by a tab. It then pushes sub-form 10.
				if (apdat_.save_.ints[9] == 0
				        && apdat_.save_.ints[4] >= 15
				        && apdat_.save_.ints[5] >= 3) {
					apdat_.save_.ints[9] = 1;
					apdat_.sysSave_.ints[MASK_DRAG_HORIZONTAL] = 1;
					apdat_.SaveSystem();
					apdat_.ExecEvent(101, apdat_.save_.strs[0] + "\t" + 16, null);
					return base.Push(new SubForm(10));
				}
				errLine_ = 570;
				Script();

				errLine_ = 580;
				// Delayed events count down in list order. One with hour_ set waits for that hour,
				// then clears hour_ to -1 and starts counting wait_. A finished event is removed,
				// with ii and the size stepped back so the element shifted into its slot is not
				// skipped. Its rideChara_ goes into save_.ints[16] before its script runs.
				int delayEventSize = apdat_.delayEvents_.Size();
				for (int ii = 0; ii < delayEventSize; ii++) {
					DelayEvent event_ = (DelayEvent)apdat_.delayEvents_.ElementAt(ii);
					if (event_.hour_ != -1) {
						if (hour == event_.hour_) event_.hour_ = -1;
						else continue;
					}
					event_.wait_--;
					if (event_.wait_ <= 0) {
						apdat_.delayEvents_.RemoveElementAt(ii);
						ii--;
						delayEventSize--;
						apdat_.save_.ints[16] = event_.rideChara_;
						apdat_.ExecuteScript(apdat_.GetDelayScript(event_.delayId_), true, event_.args_, event_.argi_, event_.line_, false);
					}
				}

				errLine_ = 590;
				// The MyConfig timing fields are filled only when DEBUG, COUNT_ENABLE and
				// enableDrawUpdateTime_ are all set; otherwise these stamps stay 0.
				long timeStart = 0;
				long timeNow = 0;

				if (Config.DEBUG && Config.COUNT_ENABLE && MyConfig.enableDrawUpdateTime_) {
					timeStart = JSystem.CurrentTimeMillis();
				}
				errLine_ = 600;
				// The route search counters restart every frame before any human updates.
				RouteGraph._sCount = 0;
				Human.snSearchRouteCount = 0;

				if (Config.DEBUG && Config.COUNT_ENABLE && MyConfig.enableDrawUpdateTime_) {
					long timeTmp = JSystem.CurrentTimeMillis();
					timeNow = timeTmp;
				}
				// The style sums and maxima, popularity and compatibility tables are zeroed and
				// rebuilt from every equipment chip below. preChipPop keeps last frame's
				// popularity total for the comparison after the loop.
				int countBuildChip = 0;
				apdat_.casualAverage_ = 0;
				apdat_.gradeAverage_ = 0;
				apdat_.dandyAverage_ = 0;
				apdat_.sexyAverage_ = 0;
				apdat_.casualMax_ = 0;
				apdat_.gradeMax_ = 0;
				apdat_.dandyMax_ = 0;
				apdat_.sexyMax_ = 0;
				int preChipPop = apdat_.chipPopularity_;
				apdat_.chipPopularity_ = 0;
				errLine_ = 610;
				for (int i = 0; i < apdat_.shopCompatibility_.Length; i++) {
					apdat_.shopCompatibility_[i] = 0;
				}
				errLine_ = 620;
				for (int i = 0; i < apdat_.floorCompatibility_.Length; i++) {
					for (int j = 0; j < apdat_.floorCompatibility_[i].Length; j++) {
						apdat_.floorCompatibility_[i][j] = 0;
					}
				}
				errLine_ = 630;
				MyConfig.timeUpdateChip0_ = 0;
				MyConfig.timeUpdateChip1_ = 0;
				for (int i = 0; i < apdat_.clerkSearch_.Length; i++) {
					apdat_.clerkSearch_[i] = false;
				}
				apdat_.clothCount_ = 0;
				for (int ii = 0; ii < apdat_.allEquipments_.Size(); ii++) {
					long timeStart2 = 0;
					if (Config.DEBUG && Config.COUNT_ENABLE && MyConfig.enableDrawUpdateTime_) {
						timeStart2 = JSystem.CurrentTimeMillis();
					}
					MapChip mapChip = (MapChip)apdat_.allEquipments_.ElementAt(ii);
					// Every chip updates before any model check, so chips with no model are still
					// advanced.
					mapChip.Update();
					if (Config.DEBUG && Config.COUNT_ENABLE && MyConfig.enableDrawUpdateTime_) {
						long timeTmp = JSystem.CurrentTimeMillis();
						if (mapChip.model_.buildCategory_ == 0) {
							MyConfig.timeUpdateChip0_ += (timeTmp - timeStart2);
							timeStart2 = timeTmp;
						} else {
							MyConfig.timeUpdateChip1_ += (timeTmp - timeStart2);
							timeStart2 = timeTmp;
						}
					}
					if (mapChip.model_ == null) continue;
					// clothCount_ sums itemCount_ over finished category-0 chips whose state_ is
					// not 16.
					if (mapChip.model_.buildCategory_ == 0) {
						if (mapChip.IsBuildFinish()
						        && mapChip.state_ != 16) {
							apdat_.clothCount_ += mapChip.itemCount_;
						}
					}
					// Only chips whose model has build_ set feed the style values. The *Average_
					// fields are left as plain sums in this method, not divided by countBuildChip.
					if (!mapChip.model_.build_) continue;
					int casual = mapChip.GetCasual();
					int grade = mapChip.GetGrade();
					int dandy = mapChip.GetDandy();
					int sexy = mapChip.GetSexy();
					apdat_.casualAverage_ += casual;
					apdat_.gradeAverage_ += grade;
					apdat_.dandyAverage_ += dandy;
					apdat_.sexyAverage_ += sexy;
					if (casual > apdat_.casualMax_) {
						apdat_.casualMax_ = casual;
					}
					if (grade > apdat_.gradeMax_) {
						apdat_.gradeMax_ = grade;
					}
					if (dandy > apdat_.dandyMax_) {
						apdat_.dandyMax_ = dandy;
					}
					if (sexy > apdat_.sexyMax_) {
						apdat_.sexyMax_ = sexy;
					}
					apdat_.chipPopularity_ += mapChip.GetPopularity(true);
					// Each compatibility index is added twice: once under the chip's map floor_,
					// and once to the shop-wide total.
					for (int j = 0; j < apdat_.shopCompatibility_.Length; j++) {
						int c = mapChip.GetCompatibility(j, true);
						apdat_.floorCompatibility_[mapChip.map_.floor_][j] += c;
						apdat_.shopCompatibility_[j] += c;
					}
					countBuildChip++;
					if (Config.DEBUG && Config.COUNT_ENABLE && MyConfig.enableDrawUpdateTime_) {
						long timeTmp = JSystem.CurrentTimeMillis();
						MyConfig.timeUpdateChip3_ = (timeTmp - timeStart2);
					}
				}
				// The topic value follows the change in average popularity per built chip. For
				// example, last frame 300 over 3 chips (100) and now 330 over 3 chips (110) adds
				// 10. With no built chips now, the whole previous average is subtracted.
				if (countBuildChip == 0) {
					if (apdat_.chipPopularityCnt_ != 0) {
						apdat_.SubTopic(preChipPop / apdat_.chipPopularityCnt_);
					}
				} else {
					int avrPre = 0;
					int avrCur = 0;
					if (apdat_.chipPopularityCnt_ != 0) {
						avrPre = preChipPop / apdat_.chipPopularityCnt_;
					}
					if (countBuildChip != 0) {
						avrCur = apdat_.chipPopularity_ / countBuildChip;
					}
					if (avrPre > avrCur) {
						apdat_.SubTopic(avrPre - avrCur);
					} else {
						apdat_.AddTopic(avrCur - avrPre);
					}
				}
				// This count is the divisor for next frame's previous average; a 0 here skips that
				// division.
				apdat_.chipPopularityCnt_ = countBuildChip;
				errLine_ = 640;

				// Popup slot 10 stays up with an open end frame while clothCount_ is 0. Once
				// clothCount_ is positive and the popup is still open-ended, frame_ 74 and
				// frameEnd_ 80 bring it to an end.
				bool existPopup = apdat_.ExistPopup(apdat_.popupFix_[10]);
				if (apdat_.clothCount_ == 0) {
					if (!existPopup) {
						apdat_.popupFix_[10].frameEnd_ = JInteger.MAX_VALUE;
						apdat_.AddPopup(apdat_.popupFix_[10]);
					}
				} else {
					if (existPopup) {
						if (apdat_.popupFix_[10].frameEnd_ == JInteger.MAX_VALUE) {
							apdat_.popupFix_[10].frame_ = 74;
							apdat_.popupFix_[10].frameEnd_ = 80;
						}
					}
				}

				errLine_ = 650;
				if (Config.DEBUG && Config.COUNT_ENABLE && MyConfig.enableDrawUpdateTime_) {
					long timeTmp = JSystem.CurrentTimeMillis();
					MyConfig.timeUpdateChip2_ = (timeTmp - timeNow);
					timeNow = timeTmp;
				}
				if (apdat_.elevator_ != null) {
					apdat_.elevator_.Update();
				}
				errLine_ = 660;
				if (Config.DEBUG && Config.COUNT_ENABLE && MyConfig.enableDrawUpdateTime_) {
					long timeTmp = JSystem.CurrentTimeMillis();
					MyConfig.timeUpdateChip_ = (timeTmp - timeStart);
					MyConfig.timeUpdateChip3_ = (timeTmp - timeNow);
					timeStart = timeTmp;
				}

				for (int i = 0; i < apdat_.cleaners_.Length; i++) {
					apdat_.cleaners_[i].Update();
				}
				errLine_ = 670;
				for (int i = 0; i < apdat_.eventer_.Length; i++) {
					for (int j = 0; j < apdat_.eventer_[i].Length; j++) {
						apdat_.eventer_[i][j].Update();
					}
				}
				errLine_ = 680;
				// The staff maxima are rebuilt from every clerk right after that clerk updates.
				apdat_.repairMax_ = 0;
				apdat_.senseMax_ = 0;
				apdat_.speedMax_ = 0;
				apdat_.charismaMax_ = 0;
				for (int i = 0; i < apdat_.clerks_.Length; i++) {
					for (int j = 0; j < apdat_.clerks_[i].Length; j++) {
						apdat_.clerks_[i][j].Update();
						int repair = apdat_.clerks_[i][j].chara_.GetRepair();
						int sense = apdat_.clerks_[i][j].chara_.GetSense();
						int speed = apdat_.clerks_[i][j].chara_.GetSpeed();
						int charisma = apdat_.clerks_[i][j].chara_.GetCharisma();
						if (repair > apdat_.repairMax_) {
							apdat_.repairMax_ = repair;
						}
						if (sense > apdat_.senseMax_) {
							apdat_.senseMax_ = sense;
						}
						if (speed > apdat_.speedMax_) {
							apdat_.speedMax_ = speed;
						}
						if (charisma > apdat_.charismaMax_) {
							apdat_.charismaMax_ = charisma;
						}
					}
				}
				errLine_ = 690;
				if (Config.DEBUG && Config.COUNT_ENABLE && MyConfig.enableDrawUpdateTime_) {
					long timeTmp = JSystem.CurrentTimeMillis();
					MyConfig.timeUpdateClerk_ = (timeTmp - timeStart);
					timeStart = timeTmp;
				}

				// Customers are walked from the end, so removing one whose state_ turned 0 does
				// not shift those still to visit. A removed customer's character reference count
				// is lowered first. Those remaining in the shop are counted per floor and in
				// total.
				for (int i = 0; i < apdat_.customerCounts_.Length; i++) {
					apdat_.customerCounts_[i] = 0;
				}
				apdat_.customerCount_ = 0;
				errLine_ = 700;
				for (int i = apdat_.customers_.Size() - 1; i >= 0; i--) {
					Human h = (Human)apdat_.customers_.ElementAt(i);
					h.Update();
					if (h.state_ == 0) {
						h.chara_.DownRefCount();
						apdat_.RemoveHuman(h);
						apdat_.customers_.RemoveElement(h);
					} else {
						if (h.inShop_) {
							apdat_.customerCounts_[h.floor_]++;
							apdat_.customerCount_++;
						}
					}
				}

				if (Config.DEBUG && Config.COUNT_ENABLE && MyConfig.enableDrawUpdateTime_) {
					long timeTmp = JSystem.CurrentTimeMillis();
					MyConfig.timeUpdateCustomer_ = (timeTmp - timeStart);
					timeStart = timeTmp;
				}
				errLine_ = 710;
				// Dismissed clerks who are out of the shop are removed, and clerks_[i] is replaced
				// by ArrayUtil.Remove's result. Walking j backwards keeps the lower indices still
				// to visit where they were.
				for (int i = apdat_.clerks_.Length - 1; i >= 0; i--) {
					for (int j = apdat_.clerks_[i].Length - 1; j >= 0; j--) {
						Human h = apdat_.clerks_[i][j];
						if (h.dismissal_ && !h.inShop_) {
							apdat_.RemoveHuman(apdat_.clerks_[i][j]);
							apdat_.clerks_[i] = ArrayUtil.Remove(apdat_.clerks_[i], apdat_.clerks_[i][j]);
						}
					}
				}
				errLine_ = 720;
				for (int i = 0; i < apdat_.passers_.Length; i++) {
					apdat_.passers_[i].Update();
				}
				errLine_ = 730;
				for (int i = 0; i < apdat_.rankingData_.Length; i++) {
					apdat_.rankingData_[i].Update();
				}
				errLine_ = 740;
				// Time advances after all actors update, so the hour is read again for the trial
				// check.
				ProgressTime(DELAY_TIME, frameCount);

				t = apdat_.GetTime();
				hour = t / 3600;
				// In the trial build, once save_.ints[4] is at least 1 and save_.ints[5] at least
				// 2, hours 23 and above other than 24 push the closing talk forms. The last one is
				// tagged DLGID_TESTLIMIT, which the dialog handling at the top acts on in a later
				// frame.
				if (Config.TRIAL_VERSION && (apdat_.save_.ints[4] >= 1 && apdat_.save_.ints[5] >= 2) &&
				        hour > 22 && hour != 24
				   ) {
					//試用版の場合
					base.Push(SubForm.MakeTalkForm(0, "おつかれさまでした。\nここでLite版は終了となります", null));
					base.Push(SubForm.MakeTalkForm(0, "なお製品版では年数制限なく心ゆくまでゲームが遊べ、素敵な洋品店を経営できます。", null));
					//管理者の場合はこれ
					if (kairo.unity.ui.ApplicationManager.IsRootApplication) {
						base.Push(SubForm.MakeTalkForm(0, "このあと正式版のサイトにアクセスすることが出来ます。", null));
					}
					dialog_ = SubForm.MakeTalkForm(0, "それではまた会いましょう。", null);
					dialog_.dialogId_ = DLGID_TESTLIMIT;
					return base.Push(dialog_);
				}

				errLine_ = 750;
				if (Config.DEBUG && Config.COUNT_ENABLE && MyConfig.enableDrawUpdateTime_) {
					long timeTmp = JSystem.CurrentTimeMillis();
					MyConfig.timeProgressTime_ = (timeTmp - timeStart);
					timeStart = timeTmp;
					timeNow = timeTmp;
				}

				if (Config.DEBUG && Config.COUNT_ENABLE && MyConfig.enableDrawUpdateTime_) {
					long timeTmp = JSystem.CurrentTimeMillis();
					MyConfig.timeUpdatePasser_ = (timeTmp - timeStart);
					timeStart = timeTmp;
				}

				// state_ is checked again because the key handling above may have moved to state
				// 1. The character in save_.ints[53] is updated only when that slot is not -1.
				if (state_ == 0 || state_ == 2 || state_ == 5) {
					if (apdat_.save_.ints[53] != -1) {
						fukuya.data.Character chara = apdat_.characters_[apdat_.save_.ints[53]];
						chara.coordinateInfo_.Update();
					}
					apdat_.UpdatePopupBuffer();
				}
				errLine_ = 760;
			} else if (state_ == 1 ||
			           state_ == 3 ||
			           state_ == 4) {
				// Selection modes run no shop simulation. After cursor handling they only call the
				// effect, UpdateFukidashi and UpdateDestroy updates on chips and humans.
				errLine_ = 770;
				if (frameCount == 0) {
					errLine_ = 780;
					game.Map map = apdat_.map_[apdat_.floor_];
					errLine_ = 790;
					// Without a selection on the current floor, the same row-start scan as the
					// state-0 OK key picks a chip. The cursor keys below read selChip_'s xi_ and
					// yi_.
					if (apdat_.selChip_ == null || apdat_.floor_ != apdat_.selChip_.map_.floor_) {
						errLine_ = 800;
						//最初に選択していたマップチップの選択を解除
						apdat_.SetSelectChip(null);
						for (int i = 0; i < map.chips_.Length; i++) {
							for (int j = 0; j < map.chips_[i].Length; j++) {
								MapChip mapChip = map.chips_[i][j];
								if (mapChip.layout_ == 2) {
									continue;
								}
								if (mapChip.model_ != null) {
									if (!mapChip.model_.build_
									        || mapChip.parent_ != null
									        || mapChip.cellWidth_ > 2
									        || mapChip.xi_ > 9) {
										break;
									}
								}
								apdat_.SetSelectChip(mapChip);
								break;
							}
							if (apdat_.selChip_ != null) {
								break;
							}
						}
						errLine_ = 810;
					}

					errLine_ = 820;
					// Up, right and left move on a count of cursorPressCnt_ divisible by 5 below
					// 20, then on even counts. From the reset value -1 this moves at counts 0, 5,
					// 10, 15, then 20, 22, 24. Down moves on every repeat. GetNextMapChip's
					// direction is 0 up, 1 right, 2 down and 3 left.
					if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP)) {
						errLine_ = 830;
						keyCount_ = (keyCount_ + 1) % JInteger.MAX_VALUE;
						cursorPressCnt_++;
						bool willChange = false;
						if (cursorPressCnt_ < 20) {
							if (cursorPressCnt_ % 5 == 0) {
								willChange = true;
							}
						} else {
							if (cursorPressCnt_ % 2 == 0) {
								willChange = true;
							}
						}
						if (willChange) {
							MapChip next = GetNextMapChip(map, apdat_.selChip_.xi_, apdat_.selChip_.yi_, 0);
							if (next != null) {
								apdat_.SetSelectChip(next);
								apdat_.UpdateBuildInfoPopup(next);
								apdat_.UpdatePlaceInfoPopup(next);
							}
						}
						errLine_ = 840;
					} else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN)) {
						errLine_ = 850;
						keyCount_ = (keyCount_ + 1) % JInteger.MAX_VALUE;
						MapChip next = GetNextMapChip(map, apdat_.selChip_.xi_, apdat_.selChip_.yi_, 2);
						if (next != null) {
							apdat_.SetSelectChip(next);
							apdat_.UpdateBuildInfoPopup(next);
							apdat_.UpdatePlaceInfoPopup(next);
						}
						errLine_ = 860;
					} else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT)) {
						errLine_ = 870;
						keyCount_ = (keyCount_ + 1) % JInteger.MAX_VALUE;
						cursorPressCnt_++;
						bool willChange = false;
						if (cursorPressCnt_ < 20) {
							if (cursorPressCnt_ % 5 == 0) {
								willChange = true;
							}
						} else {
							if (cursorPressCnt_ % 2 == 0) {
								willChange = true;
							}
						}
						if (willChange) {
							MapChip next = GetNextMapChip(map, apdat_.selChip_.xi_, apdat_.selChip_.yi_, 1);
							if (next != null) {
								apdat_.SetSelectChip(next);
								apdat_.UpdateBuildInfoPopup(next);
								apdat_.UpdatePlaceInfoPopup(next);
							}
						}
						errLine_ = 880;
					} else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_LEFT)) {
						errLine_ = 890;
						keyCount_ = (keyCount_ + 1) % JInteger.MAX_VALUE;
						cursorPressCnt_++;
						bool willChange = false;
						if (cursorPressCnt_ < 20) {
							if (cursorPressCnt_ % 5 == 0) {
								willChange = true;
							}
						} else {
							if (cursorPressCnt_ % 2 == 0) {
								willChange = true;
							}
						}
						if (willChange) {
							MapChip next = GetNextMapChip(map, apdat_.selChip_.xi_, apdat_.selChip_.yi_, 3);
							if (next != null) {
								apdat_.SetSelectChip(next);
								apdat_.UpdateBuildInfoPopup(next);
								apdat_.UpdatePlaceInfoPopup(next);
							}
						}
						errLine_ = 900;
					} else if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) {
						errLine_ = 910;
						cursorPressCnt_ = 0;
						if (apdat_.selChip_ != null) {
							errLine_ = 920;
							ChipModel model = apdat_.selChip_.model_;
							if (apdat_.selChip_.state_ != 16) {
								// In state 1, an empty cell returns to the floor view and opens
								// sub-form 11, while a cell with a model opens sub-form 22.
								if (state_ == 1) {
									errLine_ = 930;
									if (model == null) {
										ChangeState(0);
										return base.Push(new SubForm(11));
									} else {
										return base.Push(new SubForm(22));
									}
								} else if (state_ == 3) {
									// State 3 swaps changeChip_ with selChip_, and both must cover
									// the same number of cells. For example, 2x1 and 1x2 match,
									// while 2x2 and 2x1 do not.
									errLine_ = 940;
									int sizeSrc = apdat_.changeChip_.cellWidth_ * apdat_.changeChip_.cellHeight_;
									int sizeDest = apdat_.selChip_.cellWidth_ * apdat_.selChip_.cellHeight_;
									if (sizeSrc != sizeDest) {
										return base.Push(SubForm.MakeDialog("設置ｻｲｽﾞが合いません。"));
									}
									errLine_ = 950;
									// counterCount is how many of the two chips hold model 36 or
									// 37. Moving onto a finished 36 or 37 needs GetCounterCount
									// above that number, and no queue or clerks at the target. For
									// example, 2 such models in the shop with both chips among
									// them is refused.
									int counterCount = 0;
									if (apdat_.selChip_.model_ != null) {
										if (apdat_.selChip_.model_.id_ == 36
										        || apdat_.selChip_.model_.id_ == 37) {
											counterCount++;
										}
									}
									if (apdat_.changeChip_.model_ != null) {
										if (apdat_.changeChip_.model_.id_ == 36
										        || apdat_.changeChip_.model_.id_ == 37) {
											counterCount++;
										}
									}
									// Choosing the same chip again changes nothing and stays in
									// state 3.
									if (apdat_.changeChip_ != apdat_.selChip_) {
										if (apdat_.selChip_.IsBuildFinish()) {
											if (apdat_.selChip_.model_ != null) {
												if (apdat_.selChip_.model_.id_ == 36
												        || apdat_.selChip_.model_.id_ == 37) {
													if (apdat_.GetCounterCount() <= counterCount) {
														return base.Push(SubForm.MakeDialog("レジを移動できません。"));
													}
													if (apdat_.selChip_.GetQueueNum() > 0 || apdat_.selChip_.clerks_.Size() > 0) {
														return base.Push(SubForm.MakeDialog("人がいるときに\nレジを移動できません。"));
													}
												}
												if (apdat_.selChip_.model_.id_ == 36) {
													if (apdat_.selChip_.GetQueueNum() > 0 || apdat_.selChip_.clerks_.Size() > 0) {
														return base.Push(SubForm.MakeDialog("人がいるときに\nｻｰﾋﾞｽｶｳﾝﾀｰを移動できません。"));
													}
												}
											}
										} else {
											return base.Push(SubForm.MakeDialog("設置中です。"));
										}
										ChangeMapChip(apdat_.changeChip_, apdat_.selChip_);
										apdat_.changeChip_ = null;
										ChangeState(0);
									}
									errLine_ = 960;
								} else if (state_ == 4) {
									// State 4 applies selItem_ to a chip that has a model. Some
									// item types, and models 36 to 38 outside build category 0,
									// are refused. Type 9 is also refused on such a chip whose
									// price_ is 0.
									errLine_ = 970;
									if (apdat_.selChip_.model_ != null) {
										errLine_ = 980;
										if (apdat_.selItem_.type_ == VIEW_Y || apdat_.selItem_.type_ == 26 || apdat_.selItem_.type_ == 27) {
											return base.Push(SubForm.MakeDialog("アイテムを利用できない設備です"));
										}
										if (apdat_.selChip_.model_.buildCategory_ != 0) {
											if (apdat_.selChip_.model_.id_ == 36 ||
											        apdat_.selChip_.model_.id_ == 37 ||
											        apdat_.selChip_.model_.id_ == 38) {
												return base.Push(SubForm.MakeDialog("アイテムを利用できない設備です"));
											}
											if (apdat_.selItem_.type_ == 9 && apdat_.selChip_.model_.price_ == 0) {
												return base.Push(SubForm.MakeDialog("アイテムを利用できない設備です"));
											}
										}
										SubForm sf = new SubForm(29);
										sf.item_ = apdat_.selItem_;
										sf.chip_ = apdat_.selChip_;
										base.Push(sf);
										// Each use consumes one item. When none remain, the view
										// returns to state 0 and sub-form 26 is pushed above
										// sub-form 29.
										apdat_.selItem_.CountDown(1);
										if (apdat_.selItem_.count_ == 0) {
											ChangeState(0);
											base.Push(new SubForm(26));
										}
										errLine_ = 990;
									}
									errLine_ = 1000;
								}
							}
						} else {
							apdat_.UpdateBuildInfoPopup(null);
						}
						errLine_ = 1010;
					} else if (apdat_.IsPushSoftLabel(14)) {
						cursorPressCnt_ = -1;
						int nextFloor = apdat_.floor_;
						do {
							nextFloor = (nextFloor + 1 + apdat_.map_.Length) % apdat_.map_.Length;
						} while (!apdat_.map_[nextFloor].enable_);
						if (nextFloor != apdat_.floor_) {
							apdat_.SetSelectChip(null);
							apdat_.floor_ = nextFloor;
						}
						selectionFrame_ = 100;
						apdat_.UpdateBuildInfoPopup(null);
					} else if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK)) {
						if (state_ == 4) {
							base.Push(new SubForm(26));//破棄しますか
						}
						cursorPressCnt_ = -1;
						ChangeState(0);
						apdat_.UpdateBuildInfoPopup(null);
					} else {
						// A frame with no handled input resets the repeat count to -1, so the next
						// press moves at once.
						cursorPressCnt_ = -1;
					}
					errLine_ = 1020;
					errLine_ = 1030;
				}

				errLine_ = 1040;
				for (int i = 0; i < apdat_.allEquipments_.Size(); i++) {
					MapChip m = (MapChip)apdat_.allEquipments_.ElementAt(i);
					m.UpdateEffect(false);
					m.UpdateFukidashi();
					m.UpdateDestroy();
				}
				errLine_ = 1050;
				for (int i = 0; i < apdat_.allHumans_.Size(); i++) {
					Human h = (Human)apdat_.allHumans_.ElementAt(i);
					h.UpdateEffect(false);
					h.UpdateFukidashi(false);
				}
				errLine_ = 1060;
			}

			// While draw_info_ is set, shoppersCount_ counts down to 0, and then shoppersY_ grows
			// by 2 per frame up to 191.
			if (draw_info_) {
				shoppersCount_--;
				if (shoppersCount_ < 0) {
					shoppersCount_ = 0;
				}
				if (shoppersCount_ == 0) {
					shoppersY_ += 2;
					if (shoppersY_ > 191) {
						shoppersY_ = 191;
					}
				}
			}
			errLine_ = 1070;

			return true;
		}
	}
}
