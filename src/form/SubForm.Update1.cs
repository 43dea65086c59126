/*
 * Handles one frame of input for a SubForm, branching on type_ to run one of several modal
 * screens; unhandled types are passed to _update2. One screen picks a model for the selected map
 * chip, several share a paged grid of Cloth cells, and the rest show a clerk's detail, confirm a
 * dismissal, hire a candidate, or list clerks per floor. Each branch reads key pulses or repeats
 * from canvas_, moves cursor fields such as select_, page_ and scrollValue_, and on confirm either
 * changes apdat_ game data, pushes a child SubForm, or pops itself. A child kept in dialog_
 * reports back on a later frame: the branch reads dialog_.result_, clears dialog_, then decides
 * whether to pop too. Branches that return nothing early fall through to a shared back-key check
 * at the end.
 */
using System;
using kairo.unity;
using kairo.unity.ui;
using kairo.unity.form;
using kairo.unity.util;
using java.util;
using fukuya.main;
using fukuya.data;
using game;

namespace form
{
	public partial class SubForm : MyFormBase
	{

	/// <summary>
	/// Returns true when the frame was handled, or the result of Push/Pop when a form is opened or
	/// closed.
	/// </summary>
	public bool _update1()
	{
		errFunc_ = 30000;
		errLine_ = 30000;
		FormManager manager = FormManager.GetInstance();
		// Model picker: a jagged list of entries per category, shown four rows at a time.
		if (type_ == 11) 
		{
			// dialog_ here is the SubForm(12) pushed below for category-0 models; any result other
			// than -1 from it closes this picker as well.
			if (dialog_ != null) 
			{
				int ret = dialog_.result_;
				dialog_ = null;
				if (ret != -1 ) 
				{
					return Pop();
				}
			}
			formMan_.DrawAllForms();
			int col = 3;
			int row = 4;
			// Wraps back to 0 instead of overflowing.
			frame2_=(frame2_+1) % int.MaxValue;
			// Input is ignored until frame_ reaches col (3); frame_ is not advanced in this
			// branch.
			if (frame_ >= col ) 
			{
				int page = 0;
				// Left/right only record a category step here; the switch is applied after up/down
				// handling, at page != 0.
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT)) 
				{
					page = -1;
					select_ = 0;
				}
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_RIGHT)) 
				{
					page = 1;
					select_ = 0;
				}
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP)) 
				{
					if (buildList_[buildCategory_].Length > 0) 
					{
						// Wraps upward, e.g. with 6 entries and select_ 0: (0 - 1 + 6) % 6 = 5.
						select_=((select_ - 1 + buildList_[buildCategory_].Length) % buildList_[buildCategory_].Length);
						if (select_ < scrollValue_) 
						{
							scrollValue_=((scrollValue_ - 1 + buildList_[buildCategory_].Length) % buildList_[buildCategory_].Length);
						}
						// When wrapping to the last entry of a list longer than four rows, scroll
						// so the last four are visible, e.g. 6 entries give scrollValue_ 2.
						if (buildList_[buildCategory_].Length > row) 
						{
							if (select_ == buildList_[buildCategory_].Length - 1) 
							{
								scrollValue_ = buildList_[buildCategory_].Length - 4;
							}
						}
					}
				}
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN)) 
				{
					if (buildList_[buildCategory_].Length > 0) 
					{
						// Wraps downward; on wrap to entry 0 the scroll is reset to the top.
						select_=((select_ + 1 + buildList_[buildCategory_].Length) % buildList_[buildCategory_].Length);
						if (select_ >= scrollValue_ + row) 
						{
							scrollValue_=((scrollValue_ + 1 + buildList_[buildCategory_].Length) % buildList_[buildCategory_].Length);
						}
						if (select_ == 0) 
						{
							scrollValue_ = 0;
						}
					}
				}
				if (page != 0) 
				{
					// Adding 3 keeps the result non-negative, so category 0 stepping left becomes
					// 2.
					buildCategory_ = ((buildCategory_ + page + 3) % 3);
					scrollMaximum_ = buildList_[buildCategory_].Length;
					scrollValue_ = 0;
					select_ = 0;
				}
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) 
				{
					// Guards against an empty category list.
					if (select_ < buildList_[buildCategory_].Length) 
					{
						int[] info = buildList_[buildCategory_][select_];
						 // An entry whose first value is -1 removes the current model instead of
						 // building one; it is refused with a message dialog when the chip has no
						 // model_.
						 if (info[0] == -1) 
						{
							if (apdat_.selChip_.model_ != null) 
							{
								// Order matters: destruction starts first, then the chip's
								// parameters, the visitor list and each character's compatibility
								// with this chip are recomputed.
								apdat_.selChip_.StartDestroy();
								apdat_.selChip_.UpdateParameters();
								apdat_.UpdateVistorList(false);
								for (int i = 0; i<apdat_.characters_.Length; i++) 
								{
									apdat_.characters_[i].UpdateCompatibilityChip(apdat_.selChip_);
								}
								return Pop();
							}
							else 
							{
								SubForm dialog = MakeDialog("壊せません。");
								return formMan_.Push(dialog);
							}
						}
						// info[1] indexes apdat_.models_; entries shorter than two values and not
						// -1 do nothing.
						long money = apdat_.save_.lngs[0];
						if (info.Length >= 2) 
						{
							ChipModel model = apdat_.models_[info[1]];
							if (model.buildCost_ > money) 
							{
								SubForm dialog = MakeDialog("お金が足りません。");
								return formMan_.Push(dialog);
							}
							else 
							{
								MapChip chip = apdat_.selChip_;
								// A chip that has a parent_ is refused with the same message as a
								// size mismatch.
								if (chip.parent_ != null) 
								{
									SubForm dialog = MakeDialog("設置ｻｲｽﾞがあいません。");
									return formMan_.Push(dialog);
								}
								int modelW;
								int modelH;
								int chipW;
								int chipH;
								modelW = (model.cellWidth_);
								modelH = (model.cellHeight_);
								chipW = (chip.cellWidth_);
								chipH = (chip.cellHeight_);
								// The model's cell width and height must equal the chip's exactly.
								if (modelW != chipW || modelH != chipH) 
								{
									SubForm dialog = MakeDialog("設置ｻｲｽﾞがあいません。");
									return formMan_.Push(dialog);
								}
								else 
								{
									// The model is applied before the category split, so
									// category-0 builds can still be undone from the cloth
									// screen's back key.
									apdat_.selChip_.SetEquipment(model);
									apdat_.selChip_.ChangeState(11);
									// Category 0 defers the charge and opens SubForm(12); every
									// other category charges buildCost_ through SubMoney(6, ...),
									// plays sound 24 and closes.
									if (model.buildCategory_ == 0) 
									{
										// save_.ints[8] is a one-time flag, so this event runs
										// only on the first such build; its text argument joins
										// the count and name with a tab.
										if (apdat_.save_.ints[8] == 0) 
										{
											apdat_.ExecEvent(TYPE_SALARY_UP, model.GetEnableClothCount(true) + "\t" + model.name_);
											apdat_.save_.ints[8] = 1;
										}
										dialog_ = new SubForm(12);
										return Push(dialog_);
									}
									else 
									{
										apdat_.selChip_.UpdateParameters();
										apdat_.UpdateVistorList(false);
										for (int i = 0; i<apdat_.characters_.Length; i++) 
										{
											apdat_.characters_[i].UpdateCompatibilityChip(apdat_.selChip_);
										}
										int moneyId = 6;
										apdat_.SubMoney(moneyId, model.buildCost_);
										apdat_.PlaySe(24);
										return Pop();
									}
								}
							}
						}
					}
				}
				// Soft label 15 opens the detail form for the selected model; removal entries and
				// an out-of-range selection are ignored.
				if (apdat_.IsPushSoftLabel(15)) 
				{
					if (select_ >= buildList_[buildCategory_].Length || buildList_[buildCategory_][select_][0] == -1)
					{
						return true;
					}
					int[] info = buildList_[buildCategory_][select_];
					ChipModel model = apdat_.models_[info[1]];
					SubForm dialog = new SubForm(TYPE_BUILD_DETAIL);
					dialog.model_ = model;
					return Push(dialog);
				}
				// Leaving also sets result_ to -1 and switches frmGame_ to state 1.
				if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, CustomKeyCode.KEY_OK)) 
				{
					result_ =  - 1;
					manager.Pop();
					apdat_.frmGame_.ChangeState(1);
					return true;

				}
			}
		}
		else if (type_ == 12 || type_ == TYPE_COORDINATE_CLOTH || type_ == TYPE_CLOTH_ITEM || type_ == TYPE_CLOTH_LIST || type_ == TYPE_CHANGE_CLOTH) 
		{
			errLine_ = 30010;
			// All cloth-grid types share this navigation over clothes_[page][row][column], whose
			// rows may differ in length.
			frame_ = (frame_ + 1) % int.MaxValue;
			errLine_ = 30020;
			// Moving left past column 0 goes to the previous page (wrapping to the last), clamps
			// the row to that page's row count and lands on the row's last column.
			if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_LEFT)) 
			{
				errLine_ = 30030;
				selectXi_--;
				if (selectXi_ < 0) 
				{
					page_--;
					if (page_ < 0) 
					{
						page_ = clothes_.Length - 1;
					}
					if(selectYi_ >= clothes_[page_].Length)
					{
						selectYi_ = clothes_[page_].Length - 1;
					}
					selectXi_ = clothes_[page_][selectYi_].Length - 1;
				}
				errLine_ = 30040;
			}
			else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT)) 
			{
				errLine_ = 30050;
				selectXi_++;
				// Moving right past a row's end goes to the next page (wrapping to 0) at column 0,
				// with the row clamped the same way.
				if (selectXi_ >= clothes_[page_][selectYi_].Length) 
				{
					page_++;
					if (page_ >= clothes_.Length) 
					{
						page_ = 0;
					}
					if(selectYi_ >= clothes_[page_].Length)
					{
						selectYi_ = clothes_[page_].Length - 1;
					}
					selectXi_ = 0;
				}
				errLine_ = 30060;
			}
			else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP)) 
			{
				errLine_ = 30070;
				// Wrapping up lands on the last row; if that row is too short for the current
				// column, the cursor steps up one more row.
				selectYi_--;
				if (selectYi_ < 0) 
				{
					selectYi_ = clothes_[page_].Length - 1;
					if(selectXi_ >= clothes_[page_][selectYi_].Length)
					{
						selectYi_--;
					}
				}
				errLine_ = 30080;
			}
			else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN)) 
			{
				errLine_ = 30090;
				// Moving down wraps to row 0, and also jumps to row 0 when the next row is shorter
				// than the current column.
				selectYi_++;
				if (selectYi_ >= clothes_[page_].Length) 
				{
					selectYi_ = 0;
				}
				else 
				{
					if(selectXi_ >= clothes_[page_][selectYi_].Length)
					{
						selectYi_ = 0;							
					}
				}
				errLine_ = 30100;
			}
			errLine_ = 30110;
			// A select_ other than -1 on entry is a cloth id to preselect; the cell with that id_
			// on the current page takes the cursor (the last match wins, no match leaves it
			// unchanged), and select_ is then cleared so this runs once.
			if (select_ != - 1 ) 
			{
				for (int yi = 0; yi < clothes_[page_].Length; yi++) 
				{
					for (int xi = 0; xi < clothes_[page_][yi].Length; xi++) 
					{
						Cloth info = clothes_[page_][yi][xi];
						if (info.id_ == select_) 
						{
							selectYi_ = yi;
							selectXi_ = xi;

						}
					}
				}
				select_ =  - 1;
			}
			if (type_ == 12) 
			{
				errLine_ = 30120;
				// The child is the TYPE_BUILD_CONFIRM form; a non -1 result is passed up as
				// result_, which the model picker then sees and closes on.
				if (dialog_ != null) 
				{
					errLine_ = 30130;
					int ret = dialog_.result_;
					dialog_ = null;
					if(type_ == 12)
					{
						if (ret != - 1 ) 
						{
							result_=(ret);
							return Pop();
						}						
					}

					errLine_ = 30140;
				}
				errLine_ = 30150;
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) 
				{
					errLine_ = 30160;
					Cloth info = clothes_[page_][selectYi_][selectXi_];
					errLine_ = 30170;
					// Only visible cells can be chosen.
					if (info.visible_) 
					{
						dialog_ = new SubForm(TYPE_BUILD_CONFIRM);
						dialog_.chip_ = apdat_.selChip_;
						dialog_.cloth_ = info;
						return Push(dialog_);
					}
					errLine_ = 30180;
				}
				if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK)) 
				{
					errLine_ = 30190;
					// Backing out before any cloth is set undoes the model applied by the picker:
					// order reset, destroy, equipment cleared, parameters recomputed.
					if (apdat_.selChip_.cloth_ == null) 
					{
						errLine_ = 30200;
						apdat_.selChip_.ResetOrder();
						apdat_.selChip_.Destroy();
						apdat_.selChip_.SetEquipment(null);
						apdat_.selChip_.UpdateParameters();
						errLine_ = 30210;
						errLine_ = 30220;
					}
					// -1 keeps the model picker open when this form closes.
					result_ =  - 1;
					errLine_ = 30230;
					return Pop();
				}
			}
			else if (type_ == TYPE_COORDINATE_CLOTH) 
			{
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) 
				{
					Cloth info = clothes_[page_][selectYi_][selectXi_];
					// Only a visible cloth with refCount_ above zero can be returned; back reports
					// int.MaxValue rather than -1.
					if (info.visible_ && info.refCount_ > 0) 
					{
						result_=(info.id_);
						return Pop();
					}
				}
				if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK)) 
				{
					result_=(int.MaxValue);
					return Pop();
				}
			}
			else if (type_ == TYPE_CLOTH_ITEM) 
			{
				// Returning from the use dialog closes this list once the item's count reaches 0.
				if (dialog_ != null) 
				{
					dialog_ = null;
					if (item_.count_ == 0) 
					{
						return Pop();
					}
				}
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) 
				{
					Cloth info = clothes_[page_][selectYi_][selectXi_];
					if (info.visible_) 
					{
						dialog_ = new SubForm(TYPE_ITEM_USE);
						// One item is counted down before the use dialog opens.
						item_.CountDown(1);
						dialog_.item_ = item_;
						dialog_.cloth_ = info;
						return Push(dialog_);
					}
				}
				if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK)) 
				{
					result_=(int.MaxValue);
					return Pop();
				}
			}
			else if (type_ == TYPE_CLOTH_LIST) 
			{
				// The list type only opens cloth info and returns nothing.
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) 
				{
					Cloth info = clothes_[page_][selectYi_][selectXi_];
					if (info.visible_) 
					{
						SubForm wk = new SubForm(TYPE_CLOTH_INFO);
						wk.cloth_ = info;
						return Push(wk);
					}
				}
			}
			else if (type_ == TYPE_CHANGE_CLOTH) 
			{
				// Any return from the SubForm(19) child closes this form; result_ becomes the
				// selected cloth's id unless the child reported -1.
				if (dialog_ != null) 
				{
					result_ = dialog_.result_;
					dialog_ = null;
					if (result_ != -1) 
					{
						Cloth info = clothes_[page_][selectYi_][selectXi_];
						result_=(info.id_);
						
					}
					return Pop();
				}
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) 
				{
					Cloth info = clothes_[page_][selectYi_][selectXi_];
					if (info.visible_) 
					{
						dialog_ = new SubForm(19);
						dialog_.cloth_ = info;
						dialog_.chip_=chip_;
						return Push(dialog_);
					}
				}
			}
			// Soft label 15 opens cloth info for a visible cell in every cloth-grid type.
			if (apdat_.IsPushSoftLabel(15)) 
			{
				errLine_ = 30240;
				Cloth info = clothes_[page_][selectYi_][selectXi_];
				errLine_ = 30250;
				if (info.visible_) 
				{
					errLine_ = 30260;
					SubForm wk = new SubForm(TYPE_CLOTH_INFO);
					wk.cloth_ = info;
					errLine_ = 30270;
					return Push(wk);
				}
				errLine_ = 30280;
			}
		}
		else if (type_ == 14) 
		{
			frame_ = (frame_ + 1) % int.MaxValue;
			// Left/right cycle selHuman_ through humans_, wrapping at both ends.
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT)) 
			{
				int index = humans_.IndexOf(selHuman_);
				index--;
				if (index < 0) 
				{
					index = humans_.Size() - 1;
				}
				selHuman_=(Human)(humans_.ElementAt(index));
			}
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_RIGHT)) 
			{
				int index = humans_.IndexOf(selHuman_);
				index++;
				if (index >= humans_.Size()) 
				{
					index = 0;
				}
				selHuman_=(Human)(humans_.ElementAt(index));
			}
			// Page 0 has rows 0 to 2; stepping to row 3 moves to page 1, or to page 2 when the
			// character has more than ten talents. From page 1 up returns to row 2 of page 0, and
			// from page 2 up goes to page 1.
			if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP)) 
			{
				if (page_ == 0) 
				{
					select_=((select_ - 1 + 4) % 4);
					if (select_ > 2) 
					{
						page_ = 1;
						if (selHuman_.chara_.talents_.Size() > 10) 
						{
							page_ = 2;
						}
					}
					else 
					{
						page_ = 0;
					}
				}
				else if (page_ == 1) 
				{
					select_ = 2;
					page_ = 0;
				}
				else 
				{
					page_ = 1;
				}
			}
			if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN)) 
			{
				// Down from page 1 goes to page 2 when there are more than ten talents, otherwise
				// back to row 0; down from page 2 always returns to row 0.
				if (page_ == 0) 
				{
					select_=((select_ + 1 + 4) % 4);
					if (select_ > 2) 
					{
						page_ = 1;
					}
					else 
					{
						page_ = 0;
					}
				}
				else if (page_ == 1) 
				{
					select_ = 0;
					page_ = 0;
					if (selHuman_.chara_.talents_.Size() > 10) 
					{
						page_ = 2;
					}
				}
				else 
				{
					select_ = 0;
					page_ = 0;
				}
			}
			// Rows 0 to 2 of page 0 replace this form with another (Pop, then Push); OK anywhere
			// else just closes.
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) 
			{
				if (page_ == 0) 
				{
					if (select_ == 0) 
					{
						 SubForm wk = new SubForm(27);
						wk.selHuman_ = selHuman_;
						Pop();
						return Push(wk);
					}
					else if (select_ == 1) 
					{
						SubForm wk = new SubForm(TYPE_CLERK_CHANGE);
						wk.selHuman_ = selHuman_;
						wk.floor_ = selHuman_.chargeFloor_;
						// The next form starts with its cursor on this clerk's slot on the clerk's
						// own floor.
						wk.select_ = ArrayUtil.IndexOf(apdat_.clerks_[selHuman_.chargeFloor_], selHuman_);
						Pop();
						Push(wk);
						// The event is pushed above the new form, only the first time, guarded by
						// that save flag.
						if (apdat_.save_.ints[TYPE_REQUEST_CONFIRM] == 0) 
						{
							SubForm dialog = apdat_.ExecEvent(98);
							apdat_.save_.ints[TYPE_REQUEST_CONFIRM] = 1;
							Push(dialog);
						}
						return true;
					}
					else if (select_ == 2) 
					{
						SubForm wk = new SubForm(16);
						wk.selHuman_ = selHuman_;
						Pop();
						return Push(wk);
					}
				}
				return Pop();
			}
			
		}
		else if (type_ == 16) 
		{
			// Two-choice prompt; only choice 0 acts.
			int max = 2;
			frame_ = (frame_ + 1) % int.MaxValue;
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT)) 
			{
				select_=((select_ - 1 + max) % max);
			}
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_RIGHT)) 
			{
				select_=((select_ + 1 + max) % max);
			}
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) 
			{
				if (select_ == 0) 
				{
					// Counts clerks on every floor other than this one that are not already
					// dismissed; dismissal is refused when none would remain.
					int size = 0;
					for (int i = 0; i < apdat_.clerks_.Length; i++) 
					{
						for (int j = 0; j < apdat_.clerks_[i].Length; j++) 
						{
							Human clerk = (Human)(apdat_.clerks_[i][j]);
							if (clerk == selHuman_) 
							{
								continue;

							}
							if (clerk.dismissal_) 
							{
								continue;

							}
							size++;
						}
					}
					if (size == 0) 
					{
						return Push(MakeDialog("店員の数を0人にすること\nはできません"));
					}
					// Charges the salary through SubMoney(5, ...), marks the clerk dismissed,
					// cancels counter duty, route and script, and sends them out of the shop if
					// they are inside.
					Character chara = selHuman_.chara_;
					int moneyId = 5;
					apdat_.SubMoney(moneyId, chara.salary_);
					selHuman_.dismissal_=(true);
					selHuman_.CancelCounterClerk();
					selHuman_.CancelMoveRoute();
					selHuman_.ClearScript();
					if (selHuman_.inShop_) 
					{
						selHuman_.AddCommandShopOutClerk();
					}
					apdat_.UpdateClerkParamAverage();
					apdat_.UpdateTalentBonus();
					// A random dismissal talk event gets the character id and the three appearance
					// parts.
					int evId = AppData.EVENT_TALK_DISMISSALE[AppData.Random(AppData.EVENT_TALK_DISMISSALE.Length)];
					apdat_.ExecEvent(evId, null, new int[]{chara.id_, selHuman_.head_, selHuman_.bodyLower_, selHuman_.bodyUpper_});
				}
				return Pop();
			}
			
		}
		else if (type_ == 15) 
		{
			frame_ = (frame_ + 1) % int.MaxValue;
			frame2_ = (frame2_ + 1) % int.MaxValue;
			// dialog_ is the talk form pushed after hiring; when it returns this form closes, and
			// event 96 runs once, guarded by that save flag.
			if (dialog_ != null) 
			{
				int ret = dialog_.result_;
				dialog_ = null;
				Pop();
				if (apdat_.save_.ints[TYPE_RANKING_LIST] == 0) 
				{
					apdat_.ExecEvent(96);
					apdat_.save_.ints[TYPE_RANKING_LIST] = 1;
				}
				return true;
			}
			// Moving off a candidate clears its new_ mark before the cursor wraps to the
			// neighbour.
			if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_LEFT)) 
			{
				Human human = (Human)(humans_.ElementAt(select_));
				human.chara_.new_=(false);
				frame_ = 0;
				select_=((select_ - 1 + humans_.Size()) % humans_.Size());
				human = (Human)(humans_.ElementAt(select_));
			}
			if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT)) 
			{
				Human human = (Human)(humans_.ElementAt(select_));
				human.chara_.new_=(false);
				frame_ = 0;
				select_=((select_ + 1) % humans_.Size());
				human = (Human)(humans_.ElementAt(select_));
			}
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) 
			{
				// Confirm hires the candidate under the cursor.
				frame_ = 0;
				Human human = (Human)(humans_.ElementAt(select_));
				apdat_.AddHuman(human);
				int floor = floor_;
				// A negative floor_ means no floor was chosen: the first enabled floor with fewer
				// clerks than its clerkLength_ is used.
				if (floor < 0) 
				{
					for (int i = 0; i < apdat_.map_.Length; i++) 
					{
						game.Map map = apdat_.map_[i];
						if (!map.enable_) 
						{
							continue;

						}
						FloorData fd = apdat_.floorData_[map.floorType_];
						if (apdat_.clerks_[i].Length >= fd.clerkLength_) 
						{
							continue;

						}
						floor = i;
						break;
					}
				}
				apdat_.clerks_[floor] = ArrayUtil.Add(apdat_.clerks_[floor], human);
				human.EmployClerk(floor);
				apdat_.UpdateClerkParamAverage();
				apdat_.UpdateTalentBonus();
				int time = apdat_.GetTime();
				// Time is in seconds, so e.g. 30000 gives hour 8 and the new clerk is sent into
				// the shop; they also go in whenever openShop_ is set.
				int hour = time / 3600;
				if (apdat_.openShop_ || hour >= 8 && hour <= 22) 
				{
					human.AddCommandShopInClerk(0, true);
				}
				apdat_.AddPopup(StringUtil.Replace(LT("<co=0000FF><0>さん</co><1>に配属されました"), human.chara_.lastName_ + "\t" + game.Map.FLOOR_NAME[floor]), 80);
				// The hired candidate leaves the list, and the talk form kept in dialog_ is
				// handled on the next frame above.
				humans_.RemoveElement(human);
				dialog_ = MakeTalkForm(human.chara_.id_, human.chara_.commentEmployment_, null);
				Push(dialog_);
				return true;

			}
			if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK)) 
			{
				Human human = (Human)(humans_.ElementAt(select_));
				human.chara_.new_=(false);
				return Pop();
			}
		}
		else if (type_ == 13 || type_ == TYPE_CLERK_LIST_ITEM || type_ == TYPE_CLERK_CHANGE) 
		{
			// Floor-by-floor clerk list shared by the plain list, item use and floor change.
			frame_ = (frame_ + 1) % int.MaxValue;
			// Returning from an item dialog closes the list when the item's count has reached 0.
			if (dialog_ != null) 
			{
				dialog_ = null;
				if (item_.count_ == 0) 
				{
					return Pop();
				}
			}
			// clerks_ is rebuilt every frame from apdat_.clerks_, grouped by each clerk's
			// chargeFloor_ and leaving out dismissed clerks.
			for (int i = 0; i < clerks_.Length; i++) 
			{
				clerks_[i] = new Vector();
			}
			for (int i = 0; i < apdat_.clerks_.Length; i++) 
			{
				for (int j = 0; j < apdat_.clerks_[i].Length; j++) 
				{
					Human clerk = (Human)(apdat_.clerks_[i][j]);
					if (clerk.dismissal_) 
					{
						continue;

					}
					clerks_[clerk.chargeFloor_].AddElement(clerk);
				}
			}
			// Rows come from the floor's clerkLength_, so select_ may point at an empty slot
			// beyond the clerks actually on the floor.
			int type = apdat_.map_[floor_].floorType_;
			FloorData floorData = apdat_.floorData_[type];
			if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP)) 
			{
				select_ = (select_ - 1 + floorData.clerkLength_) % floorData.clerkLength_;
			}
			if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN)) 
			{
				select_ = (select_ + 1) % floorData.clerkLength_;
			}
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT)) 
			{
				// Steps to the previous enabled floor among 8, e.g. floor 0 goes to 7, then clamps
				// select_ to the new floor's slot count; right does the same forward on key
				// repeat.
				for (;;) 
				{
					floor_ = (floor_ - 1 + 8) % 8;
					if (apdat_.map_[floor_].enable_) 
					{
						break;
					}
				}
				type = apdat_.map_[floor_].floorType_;
				floorData = apdat_.floorData_[type];
				if (select_ >= floorData.clerkLength_) 
				{
					select_ = floorData.clerkLength_ - 1;
				}
			}
			if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT)) 
			{
				for (;;) 
				{
					floor_ = (floor_ + 1) % 8;
					if (apdat_.map_[floor_].enable_) 
					{
						break;
					}
				}
				type = apdat_.map_[floor_].floorType_;
				floorData = apdat_.floorData_[type];
				if (select_ >= floorData.clerkLength_) 
				{
					select_ = floorData.clerkLength_ - 1;
				}
			}
			if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)) 
			{
				// An occupied slot opens the clerk's detail form (14); an empty slot counts
				// employed characters not yet on any floor and opens the hire list for this floor,
				// or a message when there are none.
				if (type_ == 13) 
				{
					SubForm wk = null;
					if (select_ < clerks_[floor_].Size()) 
					{
						wk = new SubForm(14);
						wk.selHuman_=(Human)(clerks_[floor_].ElementAt(select_));
					}
					else 
					{
						int empNum = 0;
						for (int i = 0; i < apdat_.characters_.Length; i++) 
						{
							Character chara = apdat_.characters_[i];
							if (!chara.employment_) 
							{
								continue;
							}
							bool find = false;
							for (int j = 0; j < apdat_.clerks_.Length; j++) 
							{
								for (int k = 0; k < apdat_.clerks_[j].Length; k++) 
								{
									Human human = (Human)(apdat_.clerks_[j][k]);
									if (human.chara_ == chara) 
									{
										find = true;
									}
								}
							}
							if (find) 
							{
								continue;

							}
							empNum++;
						}
						if (empNum > 0) 
						{
							wk = new SubForm(15);
							wk.floor_ = floor_;
						}
						else 
						{
							wk = MakeDialog("雇用できる店員がいません。");
						}
					}
					return Push(wk);
				}
				else if (type_ == 48) 
				{
					if (select_ < clerks_[floor_].Size()) 
					{
						Human selHuman = (Human)(clerks_[floor_].ElementAt(select_));
						if (selHuman != null) 
						{
							// Item type 7 is refused once the clerk knows every talent; otherwise
							// event 84 runs and the talent dialog opens without counting the item
							// down, while other items are counted down before their use dialog.
							if (item_.type_ == 7) 
							{
								Character chara = selHuman.chara_;
								if (chara.talents_.Size() == apdat_.talents_.Length) 
								{
									return Push(MakeDialog("すべての才能を覚えています。"));
								}
								apdat_.ExecEvent(84);
								dialog_ = new SubForm(TYPE_TALENT_LITT_ITEM);
								dialog_.item_ = item_;
								dialog_.selHuman_ = selHuman;
								return Push(dialog_);
							}
							else 
							{
								dialog_ = new SubForm(TYPE_ITEM_USE);
								item_.CountDown(1);
								dialog_.item_ = item_;
								dialog_.selHuman_ = selHuman;
								return Push(dialog_);
							}
						}
					}
				}
				else if (type_ == 54) 
				{
					// Moves selHuman_ to the shown floor, refusing the clerk's own floor.
					if (floor_ == selHuman_.chargeFloor_) 
					{
						return Push(MakeDialog("同じ階では入れ替えできません"));
					}
					// An occupied slot swaps the two clerks between floors; an empty slot just
					// moves selHuman_.
					if (select_ < clerks_[floor_].Size()) 
					{
						Human human = (Human)(clerks_[floor_].ElementAt(select_));
						int chargeFloor = selHuman_.chargeFloor_;
						apdat_.clerks_[chargeFloor] = ArrayUtil.Remove(apdat_.clerks_[chargeFloor], selHuman_);
						apdat_.clerks_[floor_] = ArrayUtil.Add(apdat_.clerks_[floor_], selHuman_);
						selHuman_.chargeFloor_ = floor_;
						apdat_.clerks_[floor_] = ArrayUtil.Remove(apdat_.clerks_[floor_], human);
						apdat_.clerks_[chargeFloor] = ArrayUtil.Add(apdat_.clerks_[chargeFloor], human);
						human.chargeFloor_ = chargeFloor;
						// The form just below this one on the stack is given the new floor and the
						// moved clerk's index so its cursor follows the clerk.
						SubForm form = (SubForm)(formMan_.GetForm(formMan_.GetFormsNum() - 2));
						form.floor_ = floor_;
						form.select_=(ArrayUtil.IndexOf(apdat_.clerks_[floor_], selHuman_));
						return Pop();
					}
					else 
					{
						int chargeFloor = selHuman_.chargeFloor_;
						apdat_.clerks_[chargeFloor] = ArrayUtil.Remove(apdat_.clerks_[chargeFloor], selHuman_);
						apdat_.clerks_[floor_] = ArrayUtil.Add(apdat_.clerks_[floor_], selHuman_);
						selHuman_.chargeFloor_ = floor_;
						SubForm form = (SubForm)(formMan_.GetForm(formMan_.GetFormsNum() - 2));
						form.floor_ = floor_;
						form.select_=(ArrayUtil.IndexOf(apdat_.clerks_[floor_], selHuman_));
						return Pop();
					}
				}
			}
			// Soft label 13 cycles page_ through 0, 1 and 2.
			if (apdat_.IsPushSoftLabel(13)) 
			{
				int max = 3;
				page_=((page_ + 1 + max) % max);
			}
		}
		else 
		{
			return _update2();
		}
		// Shared exit for branches that did not return: result_ -1 and the form is popped.
		if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, CustomKeyCode.KEY_OK)) 
		{
			result_ =  - 1;
			manager.Pop();
			return true;

		}
		return true;
	}
	}
}
