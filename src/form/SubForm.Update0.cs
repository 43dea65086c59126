/*
 * Per-frame update for a SubForm: it branches on type_ and runs the input, animation and
 * form-stack handling for that kind of screen, and any type_ not matched here is passed to
 * _update1. The menu types (3, 23 and the cloth, clerk and shop menus) read a FrameMenu choice,
 * push a child SubForm or dialog, and usually finish with RemoveAllMenuForms. The dialog_ field
 * links frames: a dialog pushed on one frame has its result_ read and cleared on a later one.
 * Other branches page through text, edit config values, animate figures on the last manual page,
 * run a two-step save, count down a timer, play events, or tally an end score and write records
 * into the system save.
 */
using System;
using java.io;
using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.form;
using fukuya.data;
using fukuya.main;
using game;
using Vector = java.util.Vector;

namespace form {

public partial class SubForm : MyFormBase {

/// <summary>
/// Returns the result of the push, pop, remove or form-change call when the form stack changes;
/// otherwise returns true, or whatever _update1 returns for types not handled here.
/// </summary>
public bool _update0() {
	FormManager formMan = FormManager.GetInstance();

	// The modulo wraps a non-negative counter to 0 instead of overflowing: at int.MaxValue - 1 the
	// sum is int.MaxValue, and int.MaxValue % int.MaxValue is 0.
	loopCounter_ = (loopCounter_ + 1) % int.MaxValue;
	// A jingle queued on an earlier frame (type 17 sets it) plays once here; the reset to -1 stops
	// it from replaying on the next frame.
	if (jingle_ != -1) apdat_.PlayJingle(jingle_);
	jingle_ = -1;

	// These two seb entries advance on every frame, whatever type_ is.
	apdat_.resCom_.seb[6].Frame();
	apdat_.resCom_.seb[7].Frame();

	if (type_ == 1 || type_ == 2) {
		// Left and right wrap the selection; adding Length before the modulo keeps it
		// non-negative, so with 3 buttons, left from 0 gives (0 - 1 + 3) % 3 = 2.
		if (canvas_.CheckKeyRepeat (CustomKeyCode.KEY_RIGHT)) {
			select_ = (select_ + 1) % selectButtons_.Length;
		} else if (canvas_.CheckKeyRepeat (CustomKeyCode.KEY_LEFT)) {
			select_ = (select_ - 1 + selectButtons_.Length) % selectButtons_.Length;
		} else if (canvas_.CheckKeyPulse (CustomKeyCode.KEY_OK) ||
		           (Config.DEBUG_CMD && canvas_.CheckKeyState (TYPE_CLOTH_INFO))) {
			// result_ is set before the pop so that the form that opened this one can read the
			// chosen index; for type 2, index 0 also opens the site after the pop.
			result_ = select_;
			formMan.Pop ();

			if (type_ == 2) {
				if (result_ == 0) Canvas.OpenBrowser (AppData.SITE_URL);
			}
		} else if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK)) {
			// Back pops without touching result_, so result_ keeps whatever value it already had.
			formMan.Pop ();
		}
	} else if (type_ == 3) {
		frame2_ = (frame2_ + 1) % int.MaxValue;

		// The result of a dialog pushed earlier is read once and then cleared; -1 closes every
		// menu form.
		if (dialog_ != null) {
			int res = dialog_.result_;
			dialog_ = null;

			if (res == -1) {
				return apdat_.RemoveAllMenuForms ();
			}
		}

		// Child menus open barX pixels to the right and level with the selected row, each row
		// being 25 pixels high; with select_ = 2 the child's y is y_ + 51.
		int barX = 83;
		int[] res1 = FrameMenu ();
		// FrameMenu gives null while nothing is chosen; otherwise element 0 is the button ID and
		// element 1 a sub ID.
		if (res1 != null) {
			int buttonId = res1[0];
			int subId = res1[1];

			if (buttonId == 7) {
				SubForm setFm = new SubForm (23,
				                             x_ + barX, y_ + 25 * select_ + 1);
				// The child menu gets copies of this form's new-info flags for its own entries.
				setFm.menuNewInfoTrophy_ = menuNewInfoTrophy_;
				setFm.menuNewInfoJob_ = menuNewInfoJob_;
				setFm.menuNewInfoCmb_ = menuNewInfoCmb_;
				return base.Push (setFm);
			} else if (buttonId == 3) {
				SubForm setFm = new SubForm (TYPE_CLOTH_MENU,
				                             x_ + barX, y_ + 25 * select_ + 1);
				setFm.menuNewClothBuild_ = menuNewClothBuild_;
				setFm.menuNewClothNew_ = menuNewClothNew_;
				setFm.menuNewClothList_ = menuNewClothList_;
				return base.Push (setFm);
			} else if (buttonId == 5) {
				// Button 5 pushes form 25 and then returns the result of Pop.
				base.Push (new SubForm (25));
				return base.Pop ();
			} else if (buttonId == 4) {
				SubForm setFm = new SubForm (TYPE_CLERK_MENU,
				                             x_ + barX, y_ + 25 * select_ + 1);
				setFm.menuNewClerkLevel_ = menuNewClerkLevel_;
				setFm.menuNewClerkEmploy_ = menuNewClerkEmploy_;
				setFm.menuNewClerkList_ = menuNewClerkList_;
				return base.Push (setFm);
			} else if (buttonId == 6) {
				SubForm setFm = new SubForm (TYPE_SHOP_MENU,
				                             x_ + barX, y_ + 25 * select_ + 1);
				setFm.menuNewShopItem_ = menuNewShopItem_;
				return base.Push (setFm);
			} else if (buttonId == 8) {
				return base.Push (new SubForm (4,
				                          x_ + barX, y_ + 25 * select_ + 1));
			} else {
				// Any button ID not listed above closes all menu forms.
				return apdat_.RemoveAllMenuForms ();
			}
		}

		if (apdat_.IsPushSoftLabel (7)) {
			return base.Push (new SubForm (7));
		} else if (apdat_.IsPushSoftLabel (11)) {
			Canvas.OpenBrowser (AppData.SITE_URL);
		}
	} else if (type_ == 23) {
		frame2_ = (frame2_ + 1) % int.MaxValue;

		if (dialog_ != null) {
			int res = dialog_.result_;
			dialog_ = null;

			if (res == -1) {
				return apdat_.RemoveAllMenuForms ();
			}
		}
		int[] res1 = FrameMenu ();
		// Every chosen button, listed or not, ends with RemoveAllMenuForms after any push.
		if (res1 != null) {
			int buttonId = res1[0];
			int subId = res1[1];

			if (buttonId == 15) {
				base.Push (new SubForm (TYPE_SHOP_INFO));
			} else if (buttonId == 17) {
				// A save flag makes the intro event run only the first time: the event runs while
				// the flag is 0, and then the flag is set to 1 so it is skipped afterwards.
				if (apdat_.save_.ints[TYPE_RANKING_RESULT] == 0) {
					apdat_.ExecEvent (97);
					apdat_.save_.ints[TYPE_RANKING_RESULT] = 1;
				}
				base.Push (new SubForm (TYPE_TROPHY_LIST));
			} else if (buttonId == 28) {
				if (apdat_.save_.ints[134] == 0) {
					apdat_.ExecEvent (161);
					apdat_.save_.ints[134] = 1;
				}
				base.Push (new SubForm (TYPE_COMBINATION));
			} else if (buttonId == 27) {
				base.Push (new SubForm (TYPE_JOB_LIST));
			} else if (buttonId == 14) {
				base.Push (new SubForm (TYPE_CUSTOMER_LIST));
			}

			return apdat_.RemoveAllMenuForms ();
		}
	} else if (type_ == TYPE_CLOTH_MENU) {
		frame2_ = (frame2_ + 1) % int.MaxValue;

		if (dialog_ != null) {
			int res = dialog_.result_;
			dialog_ = null;

			if (res == -1) {
				return apdat_.RemoveAllMenuForms ();
			}
		}
		int[] res1 = FrameMenu ();
		if (res1 != null) {
			int buttonId = res1[0];
			int subId = res1[1];

			// Unlike the other menus, this one pops itself before acting on the chosen button.
			base.Pop ();

			if (buttonId == 23) {
				// This event runs whenever save_.ints[8] is 0; nothing here sets that flag.
				if (apdat_.save_.ints[8] == 0) {
					apdat_.ExecEvent (TYPE_TROPHY_LIST);
				}
				apdat_.frmGame_.ChangeState (1);
			} else if (buttonId == 24) {
				base.Push (new SubForm (TYPE_MAKER_DETAIL));
			} else if (buttonId == 25) {
				base.Push (new SubForm (TYPE_CLOTH_LIST));
			}

			return apdat_.RemoveAllMenuForms ();
		}
	} else if (type_ == TYPE_CLERK_MENU) {
		frame2_ = (frame2_ + 1) % int.MaxValue;

		if (dialog_ != null) {
			int res = dialog_.result_;
			dialog_ = null;

			if (res == -1) {
				return apdat_.RemoveAllMenuForms ();
			}
		}
		int[] res1 = FrameMenu ();
		if (res1 != null) {
			int buttonId = res1[0];
			int subId = res1[1];

			if (buttonId == 18) {
				// Counts employed characters that hold no slot in any floor's clerk list; for
				// example, 3 employed characters with 2 already placed give a count of 1.
				int freeClerkCount = 0;
				for (int n = 0; n < apdat_.characters_.Length; n++) {
					Character c = apdat_.characters_[n];
					if (c.employment_) {
						bool hasEmployee = false;
						for (int n2 = 0; n2 < apdat_.clerks_.Length; n2++) {
							for (int n3 = 0; n3 < apdat_.clerks_[n2].Length; n3++) {
								Human clerk = apdat_.clerks_[n2][n3];
								if (clerk.chara_ == c) {
									hasEmployee = true;
								}
							}
						}

						if (!hasEmployee) {
							freeClerkCount++;
						}
					}
				}

				if (freeClerkCount > 0) {
					bool canEmploy = false;
					// Looks for an enabled floor whose clerk list is shorter than its FloorData
					// clerkLength_; clerks_ is indexed in step with map_.
					for (int n = 0; n < apdat_.map_.Length; n++) {
						game.Map map = apdat_.map_[n];
						if (!map.enable_) continue;
						FloorData fd = apdat_.floorData_[map.floorType_];
						if (apdat_.clerks_[n].Length < fd.clerkLength_) {
							canEmploy = true;
							break;
						}
					}
					if (canEmploy) {
						SubForm setFm = new SubForm (15);
						// The hiring form gets floor_ = -1 and not a particular floor.
						setFm.floor_ = -1;
						base.Push (setFm);
					} else {
						base.Push (MakeDialog ("これ以上雇えません。"));
					}
				} else {
					base.Push (MakeDialog ("雇用できる店員がいません。"));
				}
			} else if (buttonId == 19) {
				base.Push (new SubForm (27));
			} else if (buttonId == 20) {
				base.Push (new SubForm (13));
			}

			return apdat_.RemoveAllMenuForms ();
		}
	} else if (type_ == TYPE_SHOP_MENU) {
		frame2_ = (frame2_ + 1) % int.MaxValue;

		if (dialog_ != null) {
			int res = dialog_.result_;
			dialog_ = null;

			if (res == -1) {
				return apdat_.RemoveAllMenuForms ();
			}
		}

		int[] res1 = FrameMenu ();
		if (res1 != null) {
			int buttonId = res1[0];
			int subId = res1[1];

			if (buttonId == 21) {
				base.Push (new SubForm (26));
			} else if (buttonId == 16) {
				if (apdat_.save_.ints[137] == 0) {
					apdat_.ExecEvent (163);
					apdat_.save_.ints[137] = 1;
				}
				base.Push (new SubForm (TYPE_FORECAST));
			} else if (buttonId == 22) {
				if (apdat_.save_.ints[TYPE_COMBINATION] == 0) {
					apdat_.ExecEvent (TYPE_ITEM_USE);
					apdat_.save_.ints[TYPE_COMBINATION] = 1;
				}
				base.Push (new SubForm (TYPE_SHOP_SETTING));
			}

			return apdat_.RemoveAllMenuForms ();
		}
	} else if (type_ == 4) {
		// A result of 0 either opens the site (dialogId_ 99) or, for the quit confirmation pushed
		// below, removes every form; any other result just drops the dialog.
		if (dialog_ != null) {
			if (dialog_.result_ == 0) {
				if (dialog_.dialogId_ == 99) {
					dialog_ = null;
					Canvas.OpenBrowser (AppData.SITE_URL);
				} else {
					return formMan_.RemoveAllForms ();
				}
			}
			dialog_ = null;
		}

		int[] res1 = FrameMenu ();
		if (res1 != null) {
			int buttonId = res1[0];
			int subId = res1[1];

			if (buttonId == 9) {
				base.Push (new SubForm (7));
			} else if (buttonId == 10) {
				base.Push (new SubForm (5));
			} else if (buttonId == 11) {
				base.Push (new SubForm (6));
			} else if (buttonId == 12) {
				// In the trial build, the high-score button shows a talk form instead of RankForm.
				if (Config.TRIAL_VERSION) return base.Push (MakeTalkForm(0, "ハイスコアは<br>正式版でご利用頂けます!!", null));
				base.Push (new RankForm ());
			} else if (buttonId == 13) {
				dialog_ = MakeDialog ("ゲームを終了します", BUTTONSTR_HAI_IIE, 1);
				return base.Push (dialog_);
			} else if (buttonId == 26) {
				// Returning to the title first reinitializes the app data and then switches the
				// current form.
				apdat_.InitializeAppData ();
				return formMan_.ChangeCurrentForm (apdat_.frmTitle_, false);
			}

			return apdat_.RemoveAllMenuForms ();
		}

		if (apdat_.IsPushSoftLabel (11)) {
			Canvas.OpenBrowser (AppData.SITE_URL);
		}
	} else if (type_ == 0) {
		apdat_.resCom_.seb[10].Frame ();

		// OK first flushes a line that is still typing; once the line is complete, OK moves to the
		// next entry, and after the last entry it pops the form.
		if (canvas_.CheckKeyPulse (CustomKeyCode.KEY_OK) ||
		    (Config.DEBUG_CMD && canvas_.CheckKeyState (TYPE_CLOTH_INFO))) {
			if (textLay_.IsEnd ()) {
				textIdx_ ++;
				if (textIdx_ < textAry_.Length) {
					textLay_.SetText(textAry_[textIdx_]);
				} else {
					return base.Pop ();
				}
			} else {
				textLay_.Flush();
			}
		}
		textLay_.Frame ();
	} else if (type_ == 5) {
		frame_ = (frame_ + 1) % 20;

		if (canvas_.CheckKeyRepeat (CustomKeyCode.KEY_UP)) {
			select_ = (select_ - 1 + CONFIG_NAMES.Length) % CONFIG_NAMES.Length;
		}
		if (canvas_.CheckKeyRepeat (CustomKeyCode.KEY_DOWN)) {
			select_ = (select_ + 1) % CONFIG_NAMES.Length;
		}

		// The stored value is mapped to a menu index: reversed options swap 0 and 1, and
		// orientation shows -1 as 0 and any other value as 1.
		int v = GetTouchValue (CONFIG_VALUES[select_], 0);
		if (CONFIG_VALUE_REVERSE[select_]) v = (v + 1) % 2;
		if (select_ == CONFIG_ORIENTATION) {
			if (v == -1) v = 0; else v = 1;
		}
		int v2 = v;
		// The speed option can only be changed while sysSave_.ints[12] is nonzero; left and right
		// wrap within CONFIG_VALUE_MAX.
		if (select_ != CONFIG_SPEED || apdat_.sysSave_.ints[12] != 0) {
			if (canvas_.CheckKeyRepeat (CustomKeyCode.KEY_LEFT)) {
				v = (v - 1 + CONFIG_VALUE_MAX[select_]) % CONFIG_VALUE_MAX[select_];
			}
			if (canvas_.CheckKeyRepeat (CustomKeyCode.KEY_RIGHT)) {
				v = (v + 1) % CONFIG_VALUE_MAX[select_];
			}
		}
		// The reverse mapping runs only on a change; for orientation, index 0 stores -1 and index
		// 1 stores the app's current orientation, so a stored -1 shown as 0 becomes the live
		// orientation after one right press.
		if (v2 != v) {
			if (CONFIG_VALUE_REVERSE[select_]) v = (v + 1) % 2;
			if (select_ == CONFIG_ORIENTATION) {
				if (v == 0) v = -1; else v = app_.GetOrientation();
			}
			SetTouchValue (CONFIG_VALUES[select_], v);
		}

		if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK)) {
			// A failed system save is only logged (when Config.PRINT is set), and the form pops
			// either way.
			try {
				apdat_.SaveSystem ();
			} catch (Exception e) {
				if (Config.PRINT) Log.Info (e);
			}
			return base.Pop ();
		}
	} else if (type_ == 6) {
		frame_ = (frame_ + 1) % 20;
		frame2_ = (frame2_ + 1) % int.MaxValue;
		// The page before input is kept so that the text is reset and flushed only when OK, right
		// or left actually changes the page.
		int pageBack = page_;
		if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK) || canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT)) {
			page_ = (page_ + 1) % apdat_.manualTexts_.Length;
		}

		if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_LEFT)) {
			page_ = (page_ - 1 + apdat_.manualTexts_.Length) % apdat_.manualTexts_.Length;
		}
		if (pageBack != page_) {
			textLay_.SetText(apdat_.manualTexts_[page_]);
			textLay_.Flush();
		}
		// The walking figures appear only on the last manual page.
		if (page_ == apdat_.manualTexts_.Length - 1) {
		for (int n = 0; n < humans_.Size(); n ++) {
			int[][] arr = new int [][] { new int[] {0, 150}, new int[] {240, 150}, new int[] {0, 155}, new int[] {240, 155}, };
			int[] ticks = new int[] { 5, TYPE_MAKER_FRIENDSHIP, 86, 87 };
			Human t = (Human)humans_.ElementAt(n);
			if (t.scriptLength_ == 0) {
				t.type_ = 0;
				// The character search starts from a random index and tries the next one first,
				// wrapping around; it takes the first character with type_ 0 that is visible, and
				// if none matches, the figure keeps its current character.
				int sId = AppData.Random(apdat_.characters_.Length);
				for (int n2 = 0; n2 < apdat_.characters_.Length; n2 ++) {
					sId = (sId + 1 + apdat_.characters_.Length) % apdat_.characters_.Length;
					if (apdat_.characters_[sId].type_ != 0) continue;
					if (!apdat_.characters_[sId].visible_) continue;
					t.SetCharacter(apdat_.characters_[sId]);
					break;
				}

				// Each figure's start delay grows by 10 per list index, which staggers when the
				// figures set off.
				int interval = AppData.Random(TYPE_BUILD_CONFIRM) + 10 * n;
				t.AddScript(0, interval);
				// arr holds four spots, a left and right pair at y 150 and another at y 155; the
				// figure starts at one spot and walks to the other spot of the same pair.
				int rnd = AppData.Random(arr.Length);
				int rnd2 = AppData.Random(10);
				int rnd3 = AppData.Random(ticks.Length * 4);
				// rnd2 below 7 out of 0 to 9 gives a 70% chance of the 130 walk time; rnd3 lands
				// inside ticks only for 4 of 16 values, so a work step is added one time in four.
				int walkTick = (rnd2 < 7) ? 130 : 200;
				int workTick = (rnd3 < ticks.Length) ? ticks[rnd3] : -1;

				if (workTick > -1) {
					int holdTick = AppData.Random (100) + TYPE_TALENT_LITT_ITEM;
					t.AddScript (22, workTick, 20, holdTick);
				}

				t.x_ = arr[rnd][0];
				t.y_ = arr[rnd][1];
				// An even index walks to the next spot and an odd index to the previous one; for
				// example, rnd = 2, at (0,155), walks to (240,155).
				if (rnd % 2 == 0) {
					t.AddScript(14, arr[rnd + 1][0], arr[rnd + 1][1], walkTick);
				} else {
					t.AddScript(14, arr[rnd - 1][0], arr[rnd - 1][1], walkTick);
				}
			}
			else {
				t.Update ();
			}
		}
		// The list is rebuilt each frame with figures above y 155 first and the rest after.
		Vector arys = new Vector ();
		for (int n = 0; n < humans_.Size(); n ++) {
			Human t = (Human)humans_.ElementAt(n);
			if (t.y_ < 155.0f) arys.AddElement (t);
		}
		for (int n = 0; n < humans_.Size(); n ++) {
			Human t = (Human)humans_.ElementAt(n);
			if (t.y_ > 154.0f) arys.AddElement (t);
		}
		humans_ = arys;
		}
		if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, CustomKeyCode.KEY_OK)) {
			return base.Pop ();
		}
	} else if (type_ == 7) {
		// The save runs on the second update call and not the first; state 2 then waits for back
		// or OK.
		if (saveState_ == 0) {
			saveState_ = 1;
		} else if (saveState_ == 1) {
			try {
				// Both save calls are inside one try, so a failure in either one shows the failure
				// text.
				apdat_.SaveGame (false);
				apdat_.SaveGame (true);
				text_ = "ゲームセーブ完了";
			} catch (Exception e) {
				if (Config.PRINT) Log.Info (e);
				text_ = "セーブに失敗しました";
			}
			saveState_ = 2;
		} else if (saveState_ == 2) {
			if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, CustomKeyCode.KEY_OK)) return base.Pop ();
		}
	} else if (type_ == 8) {
		// Counts down one per frame and pops once value1_ reaches 0 or below.
		value1_ --;
		if (value1_ <= 0) {
			return base.Pop ();
		}
	} else if (type_ == 9) {
		// The confirmation dialog was pushed with result_ already set to 1 or 2; confirming pops
		// with that result, and any other answer clears the dialog and stays open.
		if (dialog_ != null) {
			if (dialog_.result_ == 0) {
				return base.Pop ();
			} else {
				dialog_ = null;
			}
		}

		int[] res1 = FrameMenu ();
		if (res1 != null) {
			int buttonId = res1[0];
			int subId = res1[1];
			if (buttonId == 0) {
				result_ = 0;
				return base.Pop ();
			}
			else if (buttonId == 1) {
				result_ = 1;
				dialog_ = MakeDialog ("今のセーブデータに\n上書きされます", BUTTONSTR_HAI_IIE, 1);
				return base.Push (dialog_);
			}
			else if (buttonId == 2) {
				result_ = 2;
				dialog_ = MakeDialog ("今のセーブデータは\n消えてしまいます", BUTTONSTR_HAI_IIE, 1);
				return base.Push (dialog_);
			}
		}
	} else if (type_ == 10) {
		frame_ = (frame_ + 1) % int.MaxValue;

		if (frame_ % 4 == 0) {
			apdat_.resCom_.seb[6].Frame();
		}

		// POINT_PAGE[page_] is the exclusive end of the entries shown on the current page; entries
		// below it are still counting up.
		if (select_ < POINT_PAGE[page_]) {
			// Each frame adds POINT_ADD to the shown value, capped at the target; a target of 100
			// with a step of 30 shows 30, 60, 90 and then 100, and then select_ moves on. OK jumps
			// straight to the target.
			edEffectPoints_[select_] = AppData.ClampMax(edEffectPoints_[select_] + POINT_ADD[select_], edPoints_[select_]);
			if (edEffectPoints_[select_] >= edPoints_[select_] ||
			    canvas_.CheckKeyPulse (CustomKeyCode.KEY_OK)) {
				edEffectPoints_[select_] = edPoints_[select_];
				select_ ++;
			}
		} else {
			// Once every entry on the page is done, OK turns the page, and reaching page 2
			// finalizes the result.
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) {
				page_ ++;
				if (page_ >= 2) {
					// Event 102 runs for a new high score, which also copies the save's name
					// string into the system save; otherwise event 103 runs. Both get the name and
					// the comma-formatted score, separated by a tab.
					int eventId = 103;
					if (apdat_.GetHighScore () < edPoints_[13]) {
						apdat_.SetHighScore (edPoints_[13]);
						apdat_.sysSave_.strs[0] = apdat_.save_.strs[0];
						eventId = 102;
					}
					apdat_.ExecEvent (eventId, apdat_.save_.strs[0] + "\t" + AppData.CommaSeparate(edPoints_[13]), null);

					// Each record block is written into its own sysSave_ bin; blocks that use a
					// filter count the matching records first, because the count is written before
					// the records.
					Property pp = apdat_.sysSave_;
					ByteArrayOutputStream baos = new ByteArrayOutputStream();
					// Bin 0 holds characters of type 1: id, four bonus shorts, a talent count
					// byte, then an id and level byte for each talent.
					int cnt = 0;
					for (int n = 0; n < apdat_.characters_.Length; n ++) {
						if (apdat_.characters_[n].type_ == 1) {
							cnt ++;
						}
					}
					StreamUtil.WriteInt (baos, cnt);
					for (int n = 0; n < apdat_.characters_.Length; n ++) {
						if (apdat_.characters_[n].type_ == 1) {
							StreamUtil.WriteInt (baos, apdat_.characters_[n].id_);
							StreamUtil.WriteShort (baos, (short)apdat_.characters_[n].itemBonusRepair_);
							StreamUtil.WriteShort (baos, (short)apdat_.characters_[n].itemBonusCharisma_);
							StreamUtil.WriteShort (baos, (short)apdat_.characters_[n].itemBonusSense_);
							StreamUtil.WriteShort (baos, (short)apdat_.characters_[n].itemBonusSpeed_);
							StreamUtil.WriteByte (baos, (sbyte)apdat_.characters_[n].talents_.Size());
							for (int n2 = 0; n2 < apdat_.characters_[n].talents_.Size(); n2 ++) {
								Talent tl = (Talent)apdat_.characters_[n].talents_.ElementAt(n2);
								StreamUtil.WriteByte (baos, (sbyte)tl.talentData_.id_);
								StreamUtil.WriteByte (baos, (sbyte)tl.lv_);
							}
						}
					}
					pp.bins[0] = baos.ToByteArray ();
					baos.Close ();

					// Bin 1 holds makers: id, friendship byte, and sales count, with negative
					// counts written as 0.
					baos = new ByteArrayOutputStream();
					StreamUtil.WriteInt (baos, apdat_.makers_.Length);
					for (int n = 0; n < apdat_.makers_.Length; n ++) {
						Maker mk = apdat_.makers_[n];
						StreamUtil.WriteInt (baos, mk.id_);
						StreamUtil.WriteByte (baos, (sbyte)mk.friendship_);
						int sc = mk.salesCount_;
						if (sc < 0) sc = 0;
						StreamUtil.WriteInt (baos, sc);
					}
					pp.bins[1] = baos.ToByteArray ();
					baos.Close ();

					// Bin 3 holds only models with buildCategory_ 0, and bin 2 holds every cloth
					// with its level; each is followed by its compatibility bonuses, led by a byte
					// count.
					cnt = 0;
					for (int n = 0; n < apdat_.models_.Length; n ++) {
						if (apdat_.models_[n].buildCategory_ == 0) {
							cnt ++;
						}
					}
					baos = new ByteArrayOutputStream();
					StreamUtil.WriteInt (baos, cnt);
					for (int n = 0; n < apdat_.models_.Length; n ++) {
						ChipModel c = apdat_.models_[n];
						if (c.buildCategory_ != 0) continue;
						StreamUtil.WriteInt (baos, c.id_);
						StreamUtil.WriteInt (baos, c.itemBonusPrice_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusPopularity_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusAppeal_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusCasual_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusGrade_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusDandy_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusSexy_);
						StreamUtil.WriteByte (baos, (sbyte)c.itemBonusCompatibility_.Length);
						for (int n2 = 0; n2 < c.itemBonusCompatibility_.Length; n2 ++) {
							StreamUtil.WriteShort (baos, (short)c.itemBonusCompatibility_[n2]);
						}
					}
					pp.bins[3] = baos.ToByteArray ();
					baos.Close ();

					cnt = 0;
					baos = new ByteArrayOutputStream();
					StreamUtil.WriteInt (baos, apdat_.clothes_.Length);
					for (int n = 0; n < apdat_.clothes_.Length; n ++) {
						Cloth c = apdat_.clothes_[n];
						StreamUtil.WriteInt (baos, c.id_);
						StreamUtil.WriteByte (baos, (sbyte)c.lv_);
						StreamUtil.WriteInt (baos, c.itemBonusPrice_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusPopularity_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusAppeal_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusCasual_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusGrade_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusDandy_);
						StreamUtil.WriteShort (baos, (short)c.itemBonusSexy_);
						StreamUtil.WriteByte (baos, (sbyte)c.itemBonusCompatibility_.Length);
						for (int n2 = 0; n2 < c.itemBonusCompatibility_.Length; n2 ++) {
							StreamUtil.WriteShort (baos, (short)c.itemBonusCompatibility_[n2]);
						}
					}
					pp.bins[2] = baos.ToByteArray ();
					baos.Close ();

					// Bins 4 to 6 each hold a count and then an id and a visible flag for every
					// job, trophy and combination.
					baos = new ByteArrayOutputStream();
					StreamUtil.WriteInt (baos, apdat_.jobs_.Length);
					for (int n = 0; n < apdat_.jobs_.Length; n ++) {
						Job jb = apdat_.jobs_[n];
						StreamUtil.WriteInt (baos, jb.id_);
						StreamUtil.WriteBoolean (baos, jb.visible_);
					}
					pp.bins[4] = baos.ToByteArray ();
					baos.Close ();

					baos = new ByteArrayOutputStream();
					StreamUtil.WriteInt (baos, apdat_.trophies_.Length);
					for (int n = 0; n < apdat_.trophies_.Length; n ++) {
						Trophy th = apdat_.trophies_[n];
						StreamUtil.WriteInt (baos, th.id_);
						StreamUtil.WriteBoolean (baos, th.visible_);
					}
					pp.bins[5] = baos.ToByteArray ();
					baos.Close ();

					baos = new ByteArrayOutputStream();
					StreamUtil.WriteInt (baos, apdat_.combinations_.Length);
					for (int n = 0; n < apdat_.combinations_.Length; n ++) {
						ClothCombination c = apdat_.combinations_[n];
						StreamUtil.WriteInt (baos, c.id_);
						StreamUtil.WriteBoolean (baos, c.visible_);
					}
					pp.bins[6] = baos.ToByteArray ();
					baos.Close ();

					cnt = 0;
					for (int n = 0; n < apdat_.allEquipments_.Size(); n ++) {
						MapChip mc = (MapChip)apdat_.allEquipments_.ElementAt(n);
						if (mc == null) continue;
						if (mc.model_ == null) continue;
						if (!mc.IsBuildFinish()) continue;
						if (mc.model_.id_ == TYPE_REINFORCEMENT_RACK) {
							cnt ++;
						}
					}
					// ints[13] is the save value less TYPE_BUILD_RACK for each finished
					// reinforcement rack, floored at TYPE_TALENT_LITT_ITEM.
					pp.ints[13] = apdat_.save_.ints[TYPE_MAKER_DETAIL]
							- cnt * TYPE_BUILD_RACK;
					if (pp.ints[13] < TYPE_TALENT_LITT_ITEM) {
						pp.ints[13] = TYPE_TALENT_LITT_ITEM;
					}
					pp.ints[15] = apdat_.save_.ints[TYPE_MAKER_FRIENDSHIP];
					apdat_.ExecEvent (104, null, null);
					// The system save comes after event 104, so it includes whatever that event
					// changes.
					apdat_.SaveSystem ();

					return base.Pop ();
				}
			}
		}

		return true;
	} else if (type_ == 17) {
		// Input is ignored until frame_ reaches 17; the debug key sets it there at once.
		if (Config.DEBUG_CMD && canvas_.CheckKeyState (TYPE_CLOTH_INFO)) frame_ = 17;
		int eventType = eventIds_[page_];
		if (frame_ >= 17) {
			apdat_.resCom_.seb[10].Frame();
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK) ||
			    (Config.DEBUG_CMD && canvas_.CheckKeyState (TYPE_CLOTH_INFO))) {
				if (eventType == 3) {
					// Page 1 of an event of type 3 also holds until frame_ reaches 78.
					if (page_ == 1 && frame_ < 78) {
						return true;
					} else {
						frame_ = 0;
					}
				} else {
					frame_ = 0;
				}
				page_ ++;
				if (page_ < eventIds_.Length) {
					try {
						SetEvent (page_);
					} catch (Exception e) {
						if (Config.PRINT) Log.Info (e);
						return base.Pop ();
					}
					if (eventType == 3 && page_ == 1) {
						// The jingle is only queued here; it plays at the start of the next
						// update.
						jingle_ = 8;
					}
				} else {
					return base.Pop ();
				}
			}
		}

		return true;
	} else if (type_ == 18) {
		frame_ = (frame_ + 1) % 20;
		textLay_.Frame ();
		apdat_.resCom_.seb[10].Frame();

		// Left and right wrap across pagesNum_; OK also moves forward but pops after the last page
		// instead of wrapping.
		if (canvas_.CheckKeyPulse (CustomKeyCode.KEY_LEFT)) page_ = (page_ - 1 + pagesNum_) % pagesNum_;
		if (canvas_.CheckKeyPulse (CustomKeyCode.KEY_RIGHT)) page_ = (page_ + 1 + pagesNum_) % pagesNum_;
		if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK) ||
		    (Config.DEBUG_CMD && canvas_.CheckKeyState (TYPE_CLOTH_INFO))) {
			page_ ++;
			if (page_ >= pagesNum_) return base.Pop ();
		}
		if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK)) return base.Pop ();
	} else {
		// Every other type_ is handled by _update1, and its result is returned.
		return _update1();
	}

	return true;
}

}
}
