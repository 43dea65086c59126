/*
 * Per-frame input handling for several sub-form screens, chosen by type_: rack cloth confirmation,
 * automatic and manual stock orders, equipment details, character and request lists, and request
 * details. Each branch reads key pulses and repeats from canvas_, changes shared game state
 * through apdat_, and either pushes a child SubForm or dialog or pops itself. A child kept in
 * dialog_ is pushed on one frame and its result_ is read on a later frame, after it has been
 * popped. Types with no branch here go to _update3. Branches that do not return early share a
 * closing check on the back soft label.
 */
using fukuya.data;
using fukuya.main;
using game;
using java.lang;
using java.util;
using kairo.common.cfg;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using System;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Form type codes. The code below uses the same numbers as literals, for example new
		/// SubForm(34) and the test dialog_.type_ == 42.
		/// </summary>
		public const int TYPE_ENLARGE_SHOP = 31;

		public const int TYPE_REQUEST_DETAIL = 34;

		public const int TYPE_MAKER_LIST = 36;

		public const int TYPE_MAKER_DETAIL = 37;

		public const int TYPE_MAKER_FRIENDSHIP = 39;

		public const int TYPE_COORDINATE = 42;

		public const int TYPE_BUILD_DETAIL = 56;

		public const int TYPE_CONTRACT_CLOTH = 60;

		public const int TYPE_REINFORCEMENT_RACK = 61;

		public const int TYPE_CLOTH_INFO = 64;

		public const int TYPE_RANKING_CONFIRM = 71;

		public const int TYPE_COORDINATE_CONFIRM = 72;

		public const int TYPE_CHANGE_CLOTH = 74;

		/// <summary>
		/// Two button labels separated by a tab, for MakeDialog. The code below writes the same
		/// text as a literal.
		/// </summary>
		public const string BUTTONSTR_HAI_IIE = "はい\tいいえ";

		private AppData apdat_;

		private Canvas canvas_;

		public ChipModel model_;

		public Coordinate coordinate_;

		/// <summary>
		/// Request list that the cursor in types 25 and 34 indexes and cycles through.
		/// </summary>
		private Vector requests_;

		public RequestData request_;

		private Vector characters_;

		/// <summary>
		/// Row index used by the type 20 and 22 screens, also used by some OK actions.
		/// </summary>
		private Vector[] clerks_;

		private Vector chips_;

		public int floor_;

		public Cloth cloth_;

		public int value_;

		public Character chara_;

		public MapChip chip_;

		private int buildCategory_;

		public int type_;

		public int select_;

		/// <summary>
		/// Second selector. In type 20 it is the order mode (0 auto, 1 stopped); in type 21 it is
		/// the target (0 for the selected chip, 1 for every chip in chips_).
		/// </summary>
		private int select2_;

		/// <summary>
		/// Digit position being edited; the amount step is 10 raised to this value, so 2 gives a
		/// step of 100.
		/// </summary>
		private int select3_;

		/// <summary>
		/// Animation counter that each branch advances on every frame.
		/// </summary>
		private int frame_;

		public int value1_;

		private int page_;

		/// <summary>
		/// Child form pushed by this form. It is kept so its result_ can be read once it has been
		/// popped, and then it is set back to null.
		/// </summary>
		private SubForm dialog_;

		/// <summary>
		/// Number of rows in the type 25 list; scrollValue_ is the first of the three visible rows.
		/// </summary>
		private int scrollMaximum_;

		private int scrollValue_;

		/// <summary>
		/// Outcome reported to the parent. It stays -1 by default and on back; type 34 sets it to 0
		/// when a request is started.
		/// </summary>
		public int result_ = -1;

		/// <summary>
		/// Returns the value of Push or Pop when the screen changes, and true otherwise.
		/// </summary>
		public bool _update2()
		{
			FormManager formManager = FormManager.GetInstance();
			// OK with select_ 0 (or, with DEBUG_CMD set, key state 64) puts cloth_ on the chip's
			// rack. The old cloth is detached and its reference count lowered before BuildRack, so
			// the counts stay balanced. The make count is then raised and the map's combinations
			// are refreshed. Any other row just pops.
			if (type_ == 19)
			{
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					if (select_ == 0)
					{
						chip_.ResetOrder();
						if (chip_.cloth_ != null)
						{
							chip_.DeleteClothCombination();
							chip_.cloth_.DownRefCount();
							chip_.cloth_ = null;
						}
						BuildRack(chip_, cloth_, false);
						cloth_.UpMakeCount();
						chip_.map_.UpdateClothCombination(true);
					}
					return Pop();
				}
			}
			else if (type_ == 20)
			{
				// Auto-order settings. There are 5 cursor rows in auto mode, 2 modes, and mode 0
				// (num3) is auto while mode 1 (num4) is stopped. frame_ loops from 0 to 19.
				int num = 5;
				frame_ = (frame_ + 1) % 20;
				int num2 = 2;
				int num3 = 0;
				int num4 = 1;
				if (dialog_ != null)
				{
					// The result is read once and dialog_ is cleared, so a returning dialog is
					// handled only one time. Only yes (0) applies the settings to every rack.
					int num5 = dialog_.result_;
					dialog_ = null;
					if (num5 == 0)
					{
						for (int i = 0; i < apdat_.allEquipments_.Size(); i++)
						{
							MapChip mapChip = (MapChip)apdat_.allEquipments_.ElementAt(i);
							if (mapChip.model_ == null)
							{
								continue;
							}
							if (mapChip.model_.buildCategory_ == 0)
							{
								if (select2_ == num4)
								{
									mapChip.StopOrder();
								}
								else
								{
									mapChip.SetOrderAuto(value1_, value_);
								}
							}
						}
						Pop();
						return true;
					}
				}
				// In auto mode Up wraps over rows 0 to 4, and a cursor on 5 is first clamped to 4,
				// so 5 moves to 3. In stopped mode only rows 0, 1 and 4 can be reached, in the
				// cycle 0→4→1→0.
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
				{
					if (select2_ == num3)
					{
						if (select_ > 4)
						{
							select_ = 4;
						}
						select_ = (select_ - 1 + num) % num;
					}
					else if (select_ == 0)
					{
						select_ = 4;
					}
					else if (select_ == 1)
					{
						select_ = 0;
					}
					else if (select_ == 4)
					{
						select_ = 1;
					}
				}
				// Down in auto mode wraps as (select_+1)%5, so 5 goes to 1 and 4 goes to 0. In
				// stopped mode the cycle runs the other way: 0→1→4→0.
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
				{
					if (select2_ == num3)
					{
						select_ = (select_ + 1 + num) % num;
					}
					else if (select_ == 0)
					{
						select_ = 1;
					}
					else if (select_ == 1)
					{
						select_ = 4;
					}
					else if (select_ == 4)
					{
						select_ = 0;
					}
				}
				// On row 1, Left toggles the mode and applies it to the selected chip at once.
				// ClearKeyBuffer stops a held key from toggling again. On rows 2 and 3 it adds the
				// digit step to value_ or value1_, capped at save_.ints[37]. On row 4 it moves the
				// cursor to 5.
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_LEFT))
				{
					if (select_ == 1)
					{
						select2_ = (select2_ - 1 + num2) % num2;
						if (select2_ == num4)
						{
							apdat_.selChip_.StopOrder();
						}
						else
						{
							apdat_.selChip_.SetOrderAuto(value1_, value_);
						}
						canvas_.ClearKeyBuffer();
					}
					else if (select_ == 2 || select_ == 3)
					{
						int num6 = 1;
						for (int j = 0; j < select3_; j++)
						{
							num6 *= 10;
						}
						if (select_ == 2)
						{
							value_ += num6;
							if (value_ > apdat_.save_.ints[37])
							{
								value_ = apdat_.save_.ints[37];
							}
						}
						else
						{
							value1_ += num6;
							if (value1_ > apdat_.save_.ints[37])
							{
								value1_ = apdat_.save_.ints[37];
							}
						}
					}
					else if (select_ == 4)
					{
						if (select_ == 4)
						{
							select_ = 5;
						}
						else if (select_ == 5)
						{
							select_ = 4;
						}
					}
				}
				// Mirrors Left, but rows 2 and 3 subtract the step and stop at 0 instead of going
				// negative.
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT))
				{
					if (select_ == 1)
					{
						select2_ = (select2_ + 1 + num2) % num2;
						if (select2_ == num4)
						{
							apdat_.selChip_.StopOrder();
						}
						else
						{
							apdat_.selChip_.SetOrderAuto(value1_, value_);
						}
						canvas_.ClearKeyBuffer();
					}
					else if (select_ == 2 || select_ == 3)
					{
						int num7 = 1;
						for (int k = 0; k < select3_; k++)
						{
							num7 *= 10;
						}
						if (select_ == 2)
						{
							value_ -= num7;
							if (value_ < 0)
							{
								value_ = 0;
							}
						}
						else
						{
							value1_ -= num7;
							if (value1_ < 0)
							{
								value1_ = 0;
							}
						}
					}
					else if (select_ == 4)
					{
						if (select_ == 4)
						{
							select_ = 5;
						}
						else if (select_ == 5)
						{
							select_ = 4;
						}
					}
				}
				// OK acts only while the selected chip's cloth is manufacturing; otherwise it
				// closes the form. Row 0 opens a type 74 form for the chip. Rows 4 and 5 first
				// save the auto order.
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
				{
					if (apdat_.selChip_.cloth_.IsManufacturing())
					{
						if (select_ == 0)
						{
							SubForm subForm = new SubForm(74);
							subForm.chip_ = apdat_.selChip_;
							return Push(subForm);
						}
						if (select_ == 4 || select_ == 5)
						{
							apdat_.selChip_.SetOrderAuto(value1_, value_);
							if (select_ == 4)
							{
								SubForm subForm2 = new SubForm(21);
								MapChip mapChip2 = apdat_.selChip_;
								subForm2.cloth_ = mapChip2.cloth_;
								// This form is popped before the type 21 form is pushed, so the
								// new form replaces it on the stack instead of sitting above it.
								// The first time, when save flag ints[71] is 0, event 22 also runs
								// on top and the flag is set.
								Pop();
								Push(subForm2);
								if (apdat_.save_.ints[71] == 0)
								{
									FormBase formBase = apdat_.ExecEvent(22);
									apdat_.save_.ints[71] = 1;
									Push(formBase);
								}
								return true;
							}
							// Row 5 asks whether to apply the settings to all racks; the answer is
							// handled at the top of a later frame. For English text a doubled <br>
							// is reduced to one.
							string text = MyFormBase.LT("入荷設定を全商品に\n適用しますか？");
							if (Language.English())
							{
								text = text.Replace("<br><br>", "<br>");
							}
							dialog_ = MakeDialog(text, "はい\tいいえ");
							return Push(dialog_);
						}
					}
					else
					{
						return Pop();
					}
				}
				// Back in auto mode saves the order before closing. Stopped mode was already
				// applied when it was toggled.
				if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
				{
					if (select2_ == num3)
					{
						apdat_.selChip_.SetOrderAuto(value1_, value_);
						return Pop();
					}
					return Pop();
				}
			}
			else if (type_ == 21)
			{
				// Manual order over three rows. On row 0 the amount changes by the digit step,
				// with Left adding up to save_.ints[37] and Right subtracting down to 0. Row 2
				// toggles the target, and OK on row 1 confirms.
				int num8 = 3;
				frame_ = (frame_ + 1) % 20;
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_LEFT))
				{
					if (select_ == 0)
					{
						int num9 = 1;
						for (int l = 0; l < select3_; l++)
						{
							num9 *= 10;
						}
						value_ += num9;
						if (value_ > apdat_.save_.ints[37])
						{
							value_ = apdat_.save_.ints[37];
						}
					}
					else if (select_ == 2)
					{
						int num10 = 2;
						// With two values, (select2_+1+2)%2 and (select2_-1+2)%2 both just flip
						// between 0 and 1.
						select2_ = (select2_ + 1 + num10) % num10;
						canvas_.ClearKeyBuffer();
					}
				}
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT))
				{
					if (select_ == 0)
					{
						int num11 = 1;
						for (int m = 0; m < select3_; m++)
						{
							num11 *= 10;
						}
						value_ -= num11;
						if (value_ < 0)
						{
							value_ = 0;
						}
					}
					else if (select_ == 2)
					{
						int num12 = 2;
						select2_ = (select2_ - 1 + num12) % num12;
						canvas_.ClearKeyBuffer();
					}
				}
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
				{
					select_ = (select_ - 1 + num8) % num8;
				}
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
				{
					select_ = (select_ + 1 + num8) % num8;
				}
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
				{
					// For one chip, SetOrderManual returning 0 shows a message and nothing is
					// ordered. A value_ of 0 just closes.
					if (select_ == 1)
					{
						if (value_ > 0)
						{
							if (select2_ == 0)
							{
								int num13 = apdat_.selChip_.SetOrderManual(value_);
								if (num13 == 0)
								{
									return Push(MakeDialog("お金が足りません。"));
								}
							}
							else
							{
								// For all chips a total is summed first over chips that have a
								// cloth and an orderPeriod_ of at least 0, as orderCount_ × (prime
								// cost − 100). For example, 10 × (300 − 100) = 2000. If
								// save_.lngs[0] is below the total, no chip gets an order.
								long num14 = 0L;
								for (int n = 0; n < chips_.Size(); n++)
								{
									MapChip mapChip3 = (MapChip)chips_.ElementAt(n);
									if (mapChip3 == null)
									{
										continue;
									}
									if (mapChip3.cloth_ != null && mapChip3.orderPeriod_ >= 0)
									{
										num14 += mapChip3.orderCount_ * mapChip3.cloth_.GetPrimeCost() - mapChip3.orderCount_ * 100;
									}
								}
								if (apdat_.save_.lngs[0] < num14)
								{
									return Push(MakeDialog("お金が足りません。"));
								}
								for (int num15 = 0; num15 < chips_.Size(); num15++)
								{
									MapChip mapChip4 = (MapChip)chips_.ElementAt(num15);
									if (mapChip4 != null && mapChip4.cloth_ != null)
									{
										mapChip4.SetOrderManual(value_);
									}
								}
							}
							// Event 23 runs on the first confirmed order (save flag ints[72]) and
							// event 24 runs after that.
							if (apdat_.save_.ints[72] == 0)
							{
								apdat_.ExecEvent(23);
								apdat_.save_.ints[72] = 1;
							}
							else
							{
								apdat_.ExecEvent(24);
							}
							return Pop();
						}
						return Pop();
					}
				}
				if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
				{
					return Pop();
				}
			}
			else if (type_ == 22)
			{
				// Equipment detail. While the chip's state_ is 7, 11 or 12, only OK is handled and
				// it closes the form. Soft label 12 below works in every state.
				int num17 = 2;
				int num18 = 2;
				if (apdat_.selChip_.state_ == 7 || apdat_.selChip_.state_ == 12 || apdat_.selChip_.state_ == 11)
				{
					if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
					{
						return Pop();
					}
				}
				else
				{
					// On racks (buildCategory_ 0), rows 0 and 1 are side-by-side buttons switched
					// with Left and Right. Up and Down move between those buttons and row 2 on
					// page 0, and otherwise flip between the two pages. For example, Up from page
					// 0, row 2 goes to page 1, row 2.
					if (apdat_.selChip_.model_.buildCategory_ == 0)
					{
						if (select_ == 0 || select_ == 1)
						{
							if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_LEFT))
							{
								select_ = (select_ - 1 + num17) % num17;
							}
							if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT))
							{
								select_ = (select_ + 1 + num17) % num17;
							}
						}
						if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
						{
							if (page_ == 0 && (select_ == 0 || select_ == 1))
							{
								select_ = 2;
							}
							else
							{
								page_ = (page_ - 1 + num18) % num18;
								select_ = 2;
							}
						}
						if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
						{
							if (page_ == 0 && select_ == 2)
							{
								select_ = 0;
							}
							else
							{
								page_ = (page_ + 1 + num18) % num18;
								select_ = 2;
							}
						}
					}
					else
					{
						if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
						{
							page_ = (page_ - 1 + num18) % num18;
						}
						if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
						{
							page_ = (page_ + 1 + num18) % num18;
						}
					}
					// Model 60 is kept on page 0.
					if (apdat_.selChip_.model_.id_ == 60)
					{
						page_ = 0;
					}
					// OK works only on page 0. Row 0 moves the chip. Moving is refused while a
					// model 36 or 37 chip has a queue or clerks, and refused for a finished one
					// when it is the last counter.
					if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK) && page_ == 0)
					{
						if (select_ == 0)
						{
							MapChip mapChip5 = apdat_.selChip_;
							if ((mapChip5.model_.id_ == 36 || mapChip5.model_.id_ == 37 || mapChip5.model_.id_ == 36) && (mapChip5.GetQueueNum() > 0 || mapChip5.clerks_.Size() > 0))
							{
								return Push(MakeDialog("接客中は\n変更できません。"));
							}
							bool flag = true;
							if (mapChip5.IsBuildFinish() && (mapChip5.model_.id_ == 36 || mapChip5.model_.id_ == 37) && apdat_.GetCounterCount() <= 1)
							{
								flag = false;
							}
							if (!flag)
							{
								return Push(MakeDialog("レジを壊せません。\nお店に１つは必要です。"));
							}
							if (page_ == 0)
							{
								apdat_.changeChip_ = apdat_.selChip_;
								apdat_.frmGame_.ChangeState(3);
								apdat_.floor_ = apdat_.selChip_.map_.floor_;
								return Pop();
							}
						}
						else if (select_ == 1)
						{
							// This form is popped before the reinforcement form, or the max-level
							// message shown when lv_ is 5 or more, is pushed. Non-rack chips just
							// close.
							Pop();
							if (apdat_.selChip_.model_.buildCategory_ == 0)
							{
								if (apdat_.selChip_.cloth_.lv_ >= 5)
								{
									return Push(MakeDialog("レベルが最大です。"));
								}
								SubForm subForm3 = new SubForm(61);
								subForm3.chip_ = apdat_.selChip_;
								subForm3.cloth_ = apdat_.selChip_.cloth_;
								return Push(subForm3);
							}
						}
						else if (select_ == 2)
						{
							SubForm subForm4 = new SubForm(74);
							subForm4.chip_ = apdat_.selChip_;
							return Push(subForm4);
						}
					}
				}
				// Soft label 12 destroys the chip. The same two guards are repeated because this
				// path does not go through OK. It then switches the game state to 0 and plays
				// sound 25.
				if (apdat_.IsPushSoftLabel(12))
				{
					MapChip mapChip6 = apdat_.selChip_;
					if ((mapChip6.model_.id_ == 36 || mapChip6.model_.id_ == 37 || mapChip6.model_.id_ == 36) && (mapChip6.GetQueueNum() > 0 || mapChip6.clerks_.Size() > 0))
					{
						return Push(MakeDialog("接客中は\n変更できません。"));
					}
					bool flag2 = true;
					if (mapChip6.IsBuildFinish() && (mapChip6.model_.id_ == 36 || mapChip6.model_.id_ == 37) && apdat_.GetCounterCount() <= 1)
					{
						flag2 = false;
					}
					if (!flag2)
					{
						return Push(MakeDialog("レジを壊せません。\nお店に１つは必要です。"));
					}
					apdat_.floor_ = apdat_.selChip_.map_.floor_;
					apdat_.selChip_.StartDestroy();
					apdat_.selChip_.UpdateParameters();
					apdat_.frmGame_.ChangeState(0);
					apdat_.PlaySe(25);
					return Pop();
				}
			}
			else if (type_ == 56)
			{
				// The page can flip only when the model has a price or is not a rack; model 60
				// stays on page 0.
				int num19 = 2;
				if (model_.price_ > 0 || model_.buildCategory_ != 0)
				{
					if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
					{
						page_ = (page_ - 1 + num19) % num19;
					}
					if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
					{
						page_ = (page_ + 1 + num19) % num19;
					}
				}
				if (model_.id_ == 60)
				{
					page_ = 0;
				}
			}
			else if (type_ == 24)
			{
				// Left and Right cycle chara_ through characters_ by index with wraparound, and Up
				// and Down flip between two pages.
				frame_ = (frame_ + 1) % int.MaxValue;
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_LEFT))
				{
					int num20 = characters_.IndexOf(chara_);
					int index = (num20 - 1 + characters_.Size()) % characters_.Size();
					chara_ = (Character)characters_.ElementAt(index);
				}
				else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT))
				{
					int num21 = characters_.IndexOf(chara_);
					int index2 = (num21 + 1 + characters_.Size()) % characters_.Size();
					chara_ = (Character)characters_.ElementAt(index2);
				}
				int num22 = 2;
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
				{
					page_ = (page_ - 1 + num22) % num22;
				}
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
				{
					page_ = (page_ + 1 + num22) % num22;
				}
				if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, CustomKeyCode.KEY_OK))
				{
					return Pop();
				}
			}
			else if (type_ == 25)
			{
				// Any result other than -1 from the request detail closes the list as well. Type
				// 34 sets 0 when it starts a request.
				if (dialog_ != null)
				{
					int num23 = dialog_.result_;
					dialog_ = null;
					if (num23 != -1)
					{
						return Pop();
					}
				}
				// Three rows are visible. Up wraps the cursor and scrolls up one row when the
				// cursor leaves the window. When it wraps to the last row of a longer list, the
				// window shows the last three rows; for example, 5 rows with select_ 0 gives
				// select_ 4 and scrollValue_ 2.
				int num24 = 3;
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
				{
					if (scrollMaximum_ > 0)
					{
						select_ = (select_ - 1 + scrollMaximum_) % scrollMaximum_;
					}
					if (select_ - scrollValue_ < 0)
					{
						scrollValue_--;
					}
					else if (select_ == scrollMaximum_ - 1 && scrollMaximum_ > num24)
					{
						scrollValue_ = scrollMaximum_ - num24;
					}
				}
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
				{
					if (scrollMaximum_ > 0)
					{
						select_ = (select_ + 1 + scrollMaximum_) % scrollMaximum_;
					}
					// If the cursor passes the bottom of the window, the window is scrolled so the
					// cursor sits on its last row; for example, select_ 3 gives scrollValue_ 1.
					// Wrapping to 0 resets the window.
					if (select_ - scrollValue_ >= num24)
					{
						scrollValue_ = select_ - (num24 - 1);
					}
					if (select_ == 0)
					{
						scrollValue_ = 0;
					}
				}
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
				{
					dialog_ = new SubForm(34);
					dialog_.request_ = (RequestData)requests_.ElementAt(select_);
					return Push(dialog_);
				}
				if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
				{
					return Pop();
				}
			}
			else if (type_ == 34)
			{
				frame_ = (frame_ + 1) % int.MaxValue;
				// A child result of 0 starts the request. Type 42 and 31 children are the forms
				// pushed for request types 2 and 4, so they are checked before request_.type_. Any
				// other result only clears dialog_.
				if (dialog_ != null)
				{
					int num25 = dialog_.result_;
					if (num25 == 0)
					{
						if (dialog_.type_ == 42)
						{
							request_.Start();
						}
						else if (dialog_.type_ == 31)
						{
							request_.Start();
						}
						else if (request_.type_ == 1)
						{
							// Floor and stage id are read before Start. The stage is then set on
							// that floor and the visitor list is refreshed.
							int floor = request_.GetFloor();
							int id = request_.GetStageID();
							request_.Start();
							apdat_.map_[floor].SetStage(id);
							apdat_.UpdateVistorList(false);
						}
						else if (request_.type_ == 6)
						{
							request_.Start();
							apdat_.enlargeFloor_ = request_.GetFloor();
							apdat_.enlargeFloorType_ = request_.GetFloorDataID();
							apdat_.enlargeType_ = 1;
							// eventWaitMonth_ is 0 when GetTime()/3600 is below 8 and 1 otherwise;
							// for example, 30000/3600 is 8, which gives 1.
							int num26 = apdat_.GetTime();
							int num27 = num26 / 3600;
							apdat_.eventWaitMonth_ = ((num27 < 8) ? 0 : 1);
						}
						else if (request_.type_ == 5)
						{
							// Type 5 sets state 2 directly instead of calling Start, and charges a
							// positive price through SubMoney(4, …).
							request_.state_ = 2;
							if (request_.price_ > 0)
							{
								apdat_.SubMoney(4, request_.price_);
							}
						}
						else if (request_.type_ == 3)
						{
							request_.Start();
						}
						else if (request_.type_ == 0)
						{
							request_.Start();
							request_.Finish(true);
						}
						dialog_ = null;
						result_ = 0;
						return Pop();
					}
					dialog_ = null;
				}
				if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_LEFT))
				{
					int num28 = (requests_.IndexOf(request_) - 1 + requests_.Size()) % requests_.Size();
					request_ = (RequestData)requests_.ElementAt(num28);
				}
				else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT))
				{
					int num29 = (requests_.IndexOf(request_) + 1 + requests_.Size()) % requests_.Size();
					request_ = (RequestData)requests_.ElementAt(num29);
				}
				if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
				{
					// A request already in state 2 just closes the form. Otherwise any visible
					// request in state 2 blocks a new start, and a price of 0 or more must not
					// exceed save_.lngs[0].
					if (request_.state_ == 2)
					{
						return Pop();
					}
					for (int num31 = 0; num31 < apdat_.requestData_.Length; num31++)
					{
						if (apdat_.requestData_[num31].visible_ && apdat_.requestData_[num31].state_ == 2)
						{
							return Push(MakeDialog("他の計画を実行中です"));
						}
					}
					if (request_.price_ >= 0 && apdat_.save_.lngs[0] < request_.price_)
					{
						return Push(MakeDialog("お金が足りません。"));
					}
					if (request_.type_ == 0)
					{
						dialog_ = MakeDialog("要望を引き受けますか。", "はい\tいいえ");
						return Push(dialog_);
					}
					Coordinate coordinate;
					if (request_.type_ == 1)
					{
						int floor2 = request_.GetFloor();
						// A stage_ of int.MaxValue on the floor is the value that allows a new
						// event; any other value blocks it.
						if (apdat_.map_[floor2].stage_ != int.MaxValue)
						{
							return Push(MakeDialog("現在イベントを実行中です"));
						}
						dialog_ = MakeDialog("イベントを開催しますか。", "はい\tいいえ");
						return Push(dialog_);
					}
					if (request_.type_ == 2)
					{
						// When the coordinate has a pre-event, it runs with the character's id and
						// its head, lower-body and upper-body values before the type 42 form
						// opens.
						coordinate = request_.GetCoordinate();
						if (coordinate.preCoordinateEvent_ != -1)
						{
							Character character = apdat_.characters_[request_.chara_];
							apdat_.ExecEvent(coordinate.preCoordinateEvent_, null, new int[4]
							{
							character.id_,
							character.GetHead(false),
							character.GetBodyLower(false),
							character.GetBodyUpper(false)
							});
						}
						dialog_ = new SubForm(42);
						dialog_.coordinate_ = request_.GetCoordinate();
						dialog_.chara_ = apdat_.characters_[request_.chara_];
						return Push(dialog_);
					}
					if (request_.type_ == 4)
					{
						// A started enlarge or rebuild blocks types 4 and 6 while enlargeFloor_ is
						// not int.MaxValue. The message depends on whether enlargeType_ is 0.
						if (apdat_.enlargeFloor_ != int.MaxValue)
						{
							if (apdat_.enlargeType_ == 0)
							{
								return Push(MakeDialog("現在増築中のため\n実行できません。"));
							}
							return Push(MakeDialog("現在改築中のため\n実行できません。"));
						}
						// The first floor in ENLARGE_FLOOR_SEQUENCE whose map is not enabled
						// becomes the target. If there is none, nothing happens.
						int num32 = -1;
						for (int num31 = 0; num31 < Map.ENLARGE_FLOOR_SEQUENCE.Length; num31++)
						{
							int num33 = Map.ENLARGE_FLOOR_SEQUENCE[num31];
							if (!apdat_.map_[num33].enable_)
							{
								num32 = num33;
								break;
							}
						}
						if (num32 == -1)
						{
							return true;
						}
						dialog_ = new SubForm(31);
						dialog_.floor_ = num32;
						return Push(dialog_);
					}
					if (request_.type_ == 6)
					{
						if (apdat_.enlargeFloor_ != int.MaxValue)
						{
							if (apdat_.enlargeType_ == 0)
							{
								return Push(MakeDialog("現在増築中のため\n実行できません。"));
							}
							return Push(MakeDialog("現在改築中のため\n実行できません。"));
						}
						dialog_ = MakeDialog("計画を実行しますか。", "はい\tいいえ");
						return Push(dialog_);
					}
					if (request_.type_ == 5)
					{
						dialog_ = MakeDialog("エレベーターを\n設置しますか。", "はい\tいいえ");
						return Push(dialog_);
					}
					if (request_.type_ == 3)
					{
						dialog_ = MakeDialog("通路を設置しますか。", "はい\tいいえ");
						return Push(dialog_);
					}
				}
				if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
				{
					// When value_ is -1, back marks the request as new again and runs event 39
					// before reporting -1.
					if (value_ == -1)
					{
						request_.@new_ = true;
						apdat_.ExecEvent(39);
					}
					result_ = -1;
					return Pop();
				}
			}
			else
			{
				return _update3();
			}
			// Shared closing step for the branches above that did not return. The back soft label,
			// checked together with OK, reports -1 and pops through FormManager. The method
			// returns true either way.
			if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, CustomKeyCode.KEY_OK))
			{
				result_ = -1;
				formManager.Pop();
			}
			return true;
		}
	}
}
