/*
 * Runs one update tick of a sub-screen form, with the key handling chosen by type_. Most branches
 * advance frame_, move select_, page_, select2_ or scrollValue_ with wrapping arithmetic, and open
 * child SubForms through Push. A child kept in dialog_ is read on a later tick: its result_ and
 * type_ are taken once and dialog_ is cleared. The confirm children shown here set result_ before
 * popping themselves. Several branches write choices straight into apdat_.save_.ints as the cursor
 * moves. Branches that return early skip the shared back handling at the end, which sets result_
 * to -1 and pops through the FormManager.
 */
using System;

using kairo.unity;
using kairo.unity.form;
using kairo.unity.util;

using java.util;

using fukuya.data;
using fukuya.main;

namespace form
{
	public partial class SubForm: MyFormBase
	{
		/// <summary>
		/// Returns true on fall-through paths, and otherwise whatever Push or Pop returns, so
		/// callers see the same value the form stack produced.
		/// </summary>
		public bool _update4()
		{
			// Only the shared back handling at the end of the method uses this.
			FormManager man = FormManager.GetInstance();

			//商品詳細
			if(type_ == TYPE_COORDINATE)
			{
				// The modulo keeps frame_ from overflowing. At int.MaxValue - 1, adding 1 gives
				// int.MaxValue, which wraps to 0, so frame_ never holds int.MaxValue itself.
				frame_ = (frame_+1) % int.MaxValue;

				// A non-null dialog_ means a child this form pushed earlier (the cloth picker or
				// the confirm) has handed control back. Clearing dialog_ here makes sure its
				// result is handled on exactly one tick.
				if(dialog_ != null)
				{
					frame_ = 0;

					int result = dialog_.result_;
					int type = dialog_.type_;
					dialog_ = null;

					// int.MaxValue (or -1, the list's common close) as a result means nothing was
					// chosen. Nothing is recalculated and no sound plays.
					if(result != int.MaxValue && result != -1)
					{
						//反物選択
						if(type == TYPE_COORDINATE_CLOTH)
						{
							// The picker's result is used directly as an index into
							// apdat_.clothes_, so the child must return an index into that array.
							// The cloth goes into the slot at the current select_.
							Cloth cloth = apdat_.clothes_[result];
							coordinateClothes_[select_] = cloth;
						}

						// The special flag is taken from the clothes as they stand after the pick.
						// It is only used later to choose hard level 2 over 1.
						bool coordinateSpecial = IsCoordinateSpecial(coordinate_, coordinateClothes_);
						// If nothing is recalculated, the last computed value_ is used as it is,
						// without the caps.
						int coordinateRatio = value_;

						//選択したら再計算
						if(result != int.MaxValue)
						{
							//計算前に上書き
							UpdateCoordinateCloth(chara_, value1_);

							//計算
							value_ = GetCoordinateRatio(chara_, value1_);
							// When a dialog result comes back, the ratio is recomputed and the
							// medal bonus added under the same 90 and 98 caps as the confirm.
							coordinateRatio = value_;
							if(coordinateRatio > 90)
							{
								coordinateRatio = 90;
							}
							coordinateRatio += GetCoordinateMedalBonus(chara_, value1_);
							if(coordinateRatio > 98)
							{
								coordinateRatio = 98;
							}
						}

						//娘の決定
						if(type != TYPE_COORDINATE_CLOTH)
						{
							//はい
							if(result == 0)
							{
								//高難易度
								int hard = 0;
								// The roll succeeds when r is below the capped ratio. For example,
								// with a ratio of 60, a roll of 59 sets hard to 1 or 2, while a
								// roll of 60 leaves it at 0.
								int r = AppData.Random(100);
								if(r < coordinateRatio)
								{
									//特別
									if(coordinateSpecial)
									{
										hard = 2;
									}
									else
									{
										hard = 1;
									}
								}

								//商品情報の更新
								chara_.SetupCoordinateInfo(coordinate_, chara_.GetHead(false), bodyUpper_, bodyLower_, coordinateRatio, hard);

								//商品礼装装備
								apdat_.save_.ints[TYPE_SHOP_SETTING] = chara_.id_;

								//メダル
								apdat_.SubMedal(value1_);

								//通知音
								apdat_.SetBGM(5);
								apdat_.frmGame_.ChangeState(0);

								//選択結果
								result_ = result;

								//破棄
								Pop();

								//イベント
								if(result == 0)
								{
									//評価
									if(coordinateRatio >= 85)
									{
										// The thresholds are checked from the top down: 85 first,
										// then the values of the constants TYPE_CONTRACT_CLOTH and
										// TYPE_BUILD_CONFIRM. The hurdle count is turned into a
										// string by concatenating it with "".
										apdat_.ExecEvent(TYPE_SHOP_SETTING, "" + chara_.coordinateInfo_.GetHardleCount(), chara_.id_, chara_.GetHead(false), bodyLower_, bodyUpper_);
									}
									else if(coordinateRatio >= TYPE_CONTRACT_CLOTH)
									{
										apdat_.ExecEvent(TYPE_NEW_ITEM, "" + chara_.coordinateInfo_.GetHardleCount(), chara_.id_, chara_.GetHead(false), bodyLower_, bodyUpper_);
									}
									else if(coordinateRatio >= TYPE_BUILD_CONFIRM)
									{
										apdat_.ExecEvent(TYPE_NEW_MAPCHIP, "" + chara_.coordinateInfo_.GetHardleCount(), chara_.id_, chara_.GetHead(false), bodyLower_, bodyUpper_);
									}
									else
									{
										apdat_.ExecEvent(TYPE_TALENT_LITT_ITEM, "" + chara_.coordinateInfo_.GetHardleCount(), chara_.id_, chara_.GetHead(false), bodyLower_, bodyUpper_);
									}
								}

								// Returning right after Pop keeps this tick's key handling from
								// running on a form that has already left the stack.
								return true;
							}
						}

						// Reached after a cloth pick, or after a confirm that came back with
						// something other than 0. The sound plays and this form stays open.
						apdat_.PlaySe(19);
					}
				}

				// Enter treats rows below coordinateClothes_.Length as cloth slots, row 2 as the
				// medal amount and any other row as the confirm.
				int COORDINATE_NUM = 4;
				if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_UP))
				{
					// Adding COORDINATE_NUM before the modulo keeps the left operand non-negative,
					// because C# % takes the sign of the dividend. For example, from 0 this gives
					// (0 - 1 + 4) % 4 = 3.
					select_ = ((select_ - 1) + COORDINATE_NUM) % COORDINATE_NUM;
				}
				if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_DOWN))
				{
					select_ = ((select_ + 1) + COORDINATE_NUM) % COORDINATE_NUM;
				}

				if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_LEFT))
				{
					//メダル
					if(select_ == 2)
					{
						// value1_ is the medal amount to spend. It stays between 0 and the smaller
						// of the medals held and TYPE_TALENT_LITT_ITEM.
						value1_--;
						if(value1_ < 0)
						{
							value1_ = 0;
						}
					}
				}
				if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_RIGHT))
				{
					//メダル
					if(select_ == 2)
					{
						value1_++;
						// The clamp is applied in two steps, first to the medals held and then to
						// the constant. For example, with 3 medals held the value stops at 3.
						if(value1_ > apdat_.GetMedal())
						{
							value1_ = apdat_.GetMedal();
						}
						//最大値
						if(value1_ > TYPE_TALENT_LITT_ITEM)
						{
							value1_ = TYPE_TALENT_LITT_ITEM;
						}
					}
				}

				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER))
				{
					//服
					if(select_ < coordinateClothes_.Length)
					{
						// The picker gets the same coordinateClothes_ array reference (arrays are
						// reference types), and select2_ tells it which slot is being filled.
						dialog_ = new SubForm(TYPE_COORDINATE_CLOTH);
						dialog_.coordinate_ = coordinate_;
						dialog_.chara_ = chara_;
						dialog_.coordinateClothes_ = coordinateClothes_;
						dialog_.select2_ = select_;

						// This takes the next slot, wrapping around. With Length 2 and select_ 1,
						// (1 + 1 + 2) % 2 = 0, so slot 0's cloth is passed as cloth_.
						int verify = (select_ + 1 + coordinateClothes_.Length) % coordinateClothes_.Length;
						dialog_.cloth_ = coordinateClothes_[verify];

						// dialog_ stays set after this, so the tick after the picker pops runs the
						// result branch above.
						return Push(dialog_);
					}
					//メダル
					else if(select_ == 2)
					{
						//今の所無し
					}
					//決定
					else
					{
						// The confirm needs at least one filled slot. Otherwise a message is
						// pushed.
						bool has = false;
						for(int i=0; i<coordinateClothes_.Length; i++)
						{
							if(coordinateClothes_[i] != null)
							{
								has = true;
								break;
							}
						}
						if(!has)
						{
							// This message is not stored in dialog_, so no result is processed
							// when it closes.
							return Push(MakeDialog("商品が選択されていません。"));
						}

						//計算
						int coordinateRatio = value_;
						// Both caps apply here as on a dialog's result: the base ratio is cut to 90
						// before the medal bonus, and the total to 98. For example, value_ 95 with
						// a bonus of 10 gives 90 + 10 = 100, then 98.
						if(coordinateRatio > 90)
						{
							coordinateRatio = 90;
						}
						//メダルボーナス
						coordinateRatio += GetCoordinateMedalBonus(chara_, value1_);
						if(coordinateRatio > 98)
						{
							coordinateRatio = 98;
						}

						// The confirm only shows the capped ratio. Its result_ (0 or -1) comes
						// back through the dialog_ branch, where any type other than
						// TYPE_COORDINATE_CLOTH takes the decision path.
						dialog_ = new SubForm(TYPE_COORDINATE_CONFIRM);
						dialog_.chara_ = chara_;
						dialog_.bodyUpper_ = bodyUpper_;
						dialog_.bodyLower_ = bodyLower_;
						dialog_.value_ = coordinateRatio;

						return Push(dialog_);
					}
				}

				// On rows 0 and 1 this clears the slot and recalculates the same way a pick does,
				// including the frame_ reset and the sound.
				if(apdat_.IsPushSoftLabel(16))
				{
					if(select_ < 2)
					{
						coordinateClothes_[select_] = null;
						//計算前に上書き
						UpdateCoordinateCloth(chara_, value1_);

						//再計算
						value_ = GetCoordinateRatio(chara_, value1_);

						frame_ = 0;

						apdat_.PlaySe(19);
					}
				}
			}
			//売上情報
			else if(type_ == TYPE_SALES_INFO)
			{
				frame_ = (frame_+1) % int.MaxValue;

				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_LEFT))
				{
					// With two pages, left and right both just toggle page_ between 0 and 1.
					page_ = ((page_ - 1) + 2) % 2;
				}
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_RIGHT))
				{
					page_ = ((page_ + 1) + 2) % 2;
				}
			}
			//トロフィー一覧
			else if(type_ == TYPE_TROPHY_LIST)
			{
				frame_ = (frame_+1) % int.MaxValue;

				//スクロールボタン
				int MAX_NUM = 4;
				// Four rows are visible at a time.
				ScrollControl(trophies_.Size(), MAX_NUM);

				//戻る
				if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
				{
					// Leaving clears new_ on every trophy in the list.
					for(int i=0; i<trophies_.Size(); i++)
					{
						Trophy trophy = (Trophy)trophies_.ElementAt(i);
						trophy.new_ = false;
					}

					result_ = -1;

					// Returning here keeps the shared back handling at the end from running on the
					// same press.
					return Pop();
				}

				return true;
			}
			//入社・昇給確認
			else if(type_ == TYPE_SALARY_UP)
			{
				frame_ = (frame_+1) % int.MaxValue;

				// page_ works as a small state machine. On page 0 the player chooses, page 1
				// waits, and page 2 applies the change. The wait ends once frame_, which was reset
				// when the choice was made, passes 24; the soft labels are set and page_ moves to
				// 2.
				if(page_ == 1)
				{
					if(frame_ > 24)
					{
						SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[SoftKey.INDEX_BACK]);
						page_++;
					}
				}

				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_LEFT))
				{
					select_ = ((select_ - 1) + 2) % 2;
				}
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_RIGHT))
				{
					select_ = ((select_ + 1) + 2) % 2;
				}

				//決定
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER))
				{
					//昇給
					if(page_ == 0)
					{
						// Resetting here is what times page 1's wait from the moment of the
						// choice.
						frame_ = 0;
					
						//昇給
						if(select_ == 0)
						{
							//Loveアップ
							this.addLove_ = 1;		//1固定

							//10超えない
							if(selHuman_.chara_.love_ + this.addLove_ > 10)
							{
								// With love_ already at 10, 10 + 1 exceeds 10, so nothing is
								// added, but page_ still moves to 1.
								this.addLove_ = 0;
							}

							page_ = 1;
						}
						//悩む
						else
						{
							// The other choice zeroes the salary change and rolls for a love
							// decrease of 1 when r is below 80.
							this.addSalary_ = 0;
							int r = AppData.Random(100);

							//Love減少
							if(r < 80)
							{
								//減少値
								this.addLove_ = -1;	
								if(selHuman_.chara_.love_ > 0)
								{
									// The sound plays only when love_ is above 0. At 0 the check
									// below turns the decrease into 0.
									apdat_.PlaySe(20);
								}
								if(selHuman_.chara_.love_ + this.addLove_ < 0)
								{
									this.addLove_ = 0;
								}
							}
							//毎日変わる
							else
							{
								this.addLove_ = 0;
							}

							//結果
							if(this.addLove_ < 0)
							{
								// A decrease goes through page 1's wait. No change jumps straight
								// to the page 2 confirm.
								page_ = 1;
							}
							else
							{
								page_ = 2;
							}
						}
					}
					//確認
					else if(page_ == 2)
					{
						//Love・年俸加算
						selHuman_.chara_.salary_ += this.addSalary_;
						// The love and salary changes are applied only on page 2's enter, so the
						// character is untouched until then.
						selHuman_.chara_.love_ += this.addLove_;

						int eventId = 0;
						//入社
						if(select_ == 0)
						{
							eventId = 77;
						}
						//昇給
						else
						{
							eventId = 78;
						}

						//スタッフ雇用
						apdat_.ExecEvent(eventId, null, selHuman_.chara_.id_, selHuman_.head_, selHuman_.bodyLower_, selHuman_.bodyUpper_);

						//破棄
						return Pop();
					}
				}
			}
			//お店の設定
			else if(type_ == TYPE_SHOP_SETTING)
			{
				// The settings have three pages: 0 for price, 1 for cleaning and 2 for priority.
				// On each page, select_ equal to that page's item text count marks the tab row,
				// one past the last item.
				frame_ = (frame_+1) % int.MaxValue;

				//価格設定
				if(page_ == 0)
				{
					// On the tab row, left and right cycle pages (0 goes left to 2 and right to
					// 1). select_ is set to the new page's text count, so the cursor lands on that
					// page's tab row. Enter, up or down restores the saved item.
					if(select_ == AppData.SHOP_SETTING_PRICE_TEXT.Length)
					{
						//左
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_LEFT))
						{
							select_ = AppData.SHOP_SETTING_PRIORITY_TEXT.Length;
							page_ = 2;
							texts_[0] = AppData.SHOP_SETTING_TEXT[page_];
						}
						//右
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_RIGHT))
						{
							select_ = AppData.SHOP_SETTING_CLEANING_TEXT.Length;
							page_ = 1;
							texts_[0] = AppData.SHOP_SETTING_TEXT[page_];
						}
						//保存した選択に戻る
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER) ||
							canvas_.CheckKeyPulse(FormManager.BIT_KEY_DOWN) ||
							canvas_.CheckKeyPulse(FormManager.BIT_KEY_UP))
						{
							// This reads the same save slot that the up and down moves below write
							// to.
							select_ = apdat_.save_.ints[TYPE_BUILD_CONFIRM];
							texts_[0] = AppData.SHOP_SETTING_TEXT[page_];
						}
					}
					else
					{
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_UP))
						{
							// Each move is saved right away, so the choice persists even if it is
							// never confirmed.
							select_ = ((select_ - 1) + AppData.SHOP_SETTING_PRICE.Length) % AppData.SHOP_SETTING_PRICE.Length;
							apdat_.save_.ints[TYPE_BUILD_CONFIRM] = select_;
							texts_[0] = AppData.SHOP_SETTING_PRICE_EXPLAIN[select_];
						}
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_DOWN))
						{
							select_ = ((select_ + 1) + AppData.SHOP_SETTING_PRICE.Length) % AppData.SHOP_SETTING_PRICE.Length;
							apdat_.save_.ints[TYPE_BUILD_CONFIRM] = select_;
							texts_[0] = AppData.SHOP_SETTING_PRICE_EXPLAIN[select_];
						}

						//戻る
						if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, FormManager.BIT_KEY_ENTER))
						{
							int textId = AppData.SHOP_SETTING_PRICE_TEXT.Length;
							// The explanation entry at index Length is used as a template and
							// filled with the chosen item's text. This needs
							// SHOP_SETTING_PRICE_EXPLAIN to hold one more entry than
							// SHOP_SETTING_PRICE_TEXT.
							texts_[0] = StringUtil.Replace(LT(AppData.SHOP_SETTING_PRICE_EXPLAIN[textId]), LT(AppData.SHOP_SETTING_PRICE_TEXT[select_]));

							//下に移動する
							select_ = AppData.SHOP_SETTING_PRICE_TEXT.Length;

							//リセット
							apdat_.save_.ints[81] = 0;
							// Confirming a price also zeroes save slots 81 and 82.
							apdat_.save_.ints[82] = 0;
						}
					}
				}
				//掃除設定
				else if(page_ == 1)
				{
					if(select_ == AppData.SHOP_SETTING_CLEANING_TEXT.Length)
					{
						//左
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_LEFT))
						{
							select_ = AppData.SHOP_SETTING_PRICE_TEXT.Length;
							page_ = 0;
							texts_[0] = AppData.SHOP_SETTING_TEXT[page_];
						}
						//右
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_RIGHT))
						{
							select_ = AppData.SHOP_SETTING_PRIORITY_TEXT.Length;
							page_ = 2;
							texts_[0] = AppData.SHOP_SETTING_TEXT[page_];
						}
						//保存した選択に戻る
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER) ||
							canvas_.CheckKeyPulse(FormManager.BIT_KEY_DOWN) ||
							canvas_.CheckKeyPulse(FormManager.BIT_KEY_UP))
						{
							// Unlike the price page, restoring here shows the item's own
							// explanation, not the page heading.
							select_ = apdat_.save_.ints[TYPE_FORECAST];
							texts_[0] = AppData.SHOP_SETTING_CLEANING_EXPLAIN[select_];
						}
					}
					else
					{
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_UP))
						{
							select_ = ((select_ - 1) + AppData.SHOP_SETTING_CLEANING_TEXT.Length) % AppData.SHOP_SETTING_CLEANING_TEXT.Length;
							apdat_.save_.ints[TYPE_FORECAST] = select_;
							texts_[0] = AppData.SHOP_SETTING_CLEANING_EXPLAIN[select_];
						}
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_DOWN))
						{
							select_ = ((select_ + 1) + AppData.SHOP_SETTING_CLEANING_TEXT.Length) % AppData.SHOP_SETTING_CLEANING_TEXT.Length;
							apdat_.save_.ints[TYPE_FORECAST] = select_;
							texts_[0] = AppData.SHOP_SETTING_CLEANING_EXPLAIN[select_];
						}

						//戻る
						if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, FormManager.BIT_KEY_ENTER))
						{
							int textId = AppData.SHOP_SETTING_CLEANING_TEXT.Length;
							// This uses the same template rule as the price page:
							// SHOP_SETTING_CLEANING_EXPLAIN needs an entry at index
							// SHOP_SETTING_CLEANING_TEXT.Length.
							texts_[0] = StringUtil.Replace(LT(AppData.SHOP_SETTING_CLEANING_EXPLAIN[textId]), LT(AppData.SHOP_SETTING_CLEANING_TEXT[select_]));

							//下に移動する
							select_ = AppData.SHOP_SETTING_CLEANING_TEXT.Length;
						}
					}
				}
				//商品設定
				else if(page_ == 2)
				{
					if(select_ == AppData.SHOP_SETTING_PRIORITY_TEXT.Length)
					{
						// END_LIST counts the items plus the tab row, so stepping +1 from the tab
						// row wraps to the first item. With 3 items, (3 + 1 + 4) % 4 = 0.
						int END_LIST = AppData.SHOP_SETTING_PRIORITY_TEXT.Length+1;

						//左
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_LEFT))
						{
							select_ = AppData.SHOP_SETTING_CLEANING_TEXT.Length;
							page_ = 1;
							texts_[0] = AppData.SHOP_SETTING_TEXT[page_];
						}
						//右
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_RIGHT))
						{
							select_ = AppData.SHOP_SETTING_PRICE_TEXT.Length;
							page_ = 0;
							texts_[0] = AppData.SHOP_SETTING_TEXT[page_];
						}
						//先頭の項目へ
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER) ||
							canvas_.CheckKeyPulse(FormManager.BIT_KEY_DOWN) ||
							canvas_.CheckKeyPulse(FormManager.BIT_KEY_UP))
						{
							select_ = ((select_ + 1) + END_LIST) % END_LIST;
							if(select_ != AppData.SHOP_SETTING_PRIORITY_TEXT.Length)
							{
								// The priorities are saved in consecutive slots starting at
								// TYPE_COORDINATE, one per item. select2_ is loaded from the slot
								// of the row in focus.
								select2_ = apdat_.save_.ints[TYPE_COORDINATE+select_];
							}
							texts_[0] = AppData.SHOP_SETTING_PRIORITY_EXPLAIN[select_];
						}
					}
					else
					{
						// Below the tab row, END_LIST excludes it, so up and down cycle only the
						// items. The tab row is reached with back or enter.
						int END_LIST = AppData.SHOP_SETTING_PRIORITY_TEXT.Length;
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_LEFT))
						{
							// Left and right cycle the priority through Character.PRIORITY_TEXT
							// and write it back to the row's save slot.
							select2_ = ((select2_ - 1) + Character.PRIORITY_TEXT.Length) % Character.PRIORITY_TEXT.Length;
						
							if(select_ != AppData.SHOP_SETTING_PRIORITY_TEXT.Length)
							{
								apdat_.save_.ints[TYPE_COORDINATE+select_] = select2_;
							}
						}
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_RIGHT))
						{
							select2_ = ((select2_ + 1) + Character.PRIORITY_TEXT.Length) % Character.PRIORITY_TEXT.Length;
						
							if(select_ != AppData.SHOP_SETTING_PRIORITY_TEXT.Length)
							{
								apdat_.save_.ints[TYPE_COORDINATE+select_] = select2_;
							}
						}

						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_UP))
						{
							select_ = ((select_ - 1) + END_LIST) % END_LIST;
							select2_ = apdat_.save_.ints[TYPE_COORDINATE+select_];
						}
						if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_DOWN))
						{
							select_ = ((select_ + 1) + END_LIST) % END_LIST;
							select2_ = apdat_.save_.ints[TYPE_COORDINATE+select_];
						}

						//戻る
						if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, FormManager.BIT_KEY_ENTER))
						{
							select_ = AppData.SHOP_SETTING_PRIORITY_TEXT.Length;
						}

						//説明
						texts_[0] = AppData.SHOP_SETTING_PRIORITY_EXPLAIN[select_];
					}
				}
			}
			//交友録
			else if(type_ == TYPE_CUSTOMER_LIST)
			{
				frame_ = (frame_+1) % int.MaxValue;

				//ページ合計
				int pageMax = (customers_[page_].Size() + (customers_[page_].Size() % 2)) / 2;

				//スクロールボタン
				scrollMaximum_ = pageMax - 4+1;
				// Customers are shown in two columns, so the index is select2_ * 2 + select_, and
				// pageMax is the row count rounded up. With 4 rows visible, 5 customers give (5 +
				// 1) / 2 = 3 rows, and 3 - 4 + 1 = 0 is raised to 1.
				if(scrollMaximum_ < 1)
				{
					scrollMaximum_ = 1;
				}

				//左へ
				if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_LEFT))
				{
					select_--;
					if(select_ < 0)
					{
						select_ = 1;
						// Going left from column 0 moves to the previous of 8 pages, which wraps,
						// for example (0 - 1 + 8) % 8 = 7. The cursor goes to that page's right
						// column on the top row.
						page_ = ((page_ - 1) + 8) % 8;
						// A page of one customer has no right column.
						if(select_ >= customers_[page_].Size()) select_ = 0;
						select2_ = 0;
						scrollValue_ = 0;
					}
				}
				//右へ
				else if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_RIGHT))
				{
					select_++;
					// Moving right past column 1, or onto an empty right cell, goes to the next
					// page's first cell. With 5 customers, row 2 column 1 gives verify 5, which is
					// at least 5, so the page changes.
					int verify = select2_*2+select_;
					if(select_ >= 2 || verify >= customers_[page_].Size())
					{
						select_ = 0;
						page_ = ((page_ + 1) + 8) % 8;
						select2_ = 0;
						scrollValue_ = 0;
					}
				}
				//上へ
				else if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_UP))
				{
					select2_--;
					if(select2_ < 0)
					{
						// Going up from the top wraps to the last row and the last scroll
						// position. If that row has no cell in this column, the cursor steps up
						// one more row. With 5 customers in column 1, verify 5 moves it to row 1.
						select2_ = pageMax-1;
						scrollValue_ = scrollMaximum_-1;

						int verify = select2_*2+select_;
						if(verify >= customers_[page_].Size())
						{
							select2_--;
						}
					}
					// The view scrolls up only when the page has more than one scroll position and
					// the selection moves above it.
					if(scrollMaximum_ > 1)
					{
						if(select2_ < scrollValue_)
						{
							scrollValue_--;
						}
					}
				}
				//下へ
				else if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_DOWN))
				{
					select2_++;

					// The view scrolls once the selection passes the 4 visible rows. Going past
					// the last row, or onto an empty right cell, wraps back to row 0 at the top.
					if(select2_ >= scrollValue_+4)
					{
						scrollValue_++;
					}

					if(select2_ >= pageMax)
					{
						select2_ = 0;
						scrollValue_ = 0;
					}

					int verify = select2_*2+select_;
					if(verify >= customers_[page_].Size())
					{
						select2_ = 0;
						scrollValue_ = 0;
					}
				}

				//決定
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER))
				{
					int index = select2_*2+select_;
					Character chara = (Character)customers_[page_].ElementAt(index);

					// Only characters with visible_ set open the detail form.
					if(chara.visible_)
					{
						//詳細
						if(apdat_.save_.ints[133] == 0)
						{
							// The save flag is set right after the event, so the event runs once.
							apdat_.ExecEvent(160);
							apdat_.save_.ints[133] = 1;
						}

						SubForm form = new SubForm(24);
						form.chara_ = chara;

						return Push(form);
					}
				}
			}
			//コネクト
			else if(type_ == TYPE_CONTRACT_CLOTH)
			{
				frame_ = (frame_+1) % int.MaxValue;

				//メーカー
				if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_LEFT))
				{
					// The size check keeps an empty makers_ from reaching a modulo by zero.
					if(makers_.Size() > 0)
					{
						int no = (makers_.IndexOf(maker_) - 1 + makers_.Size()) % makers_.Size();
						maker_ = (Maker)makers_.ElementAt(no);
						select_ = 0;
						scrollValue_ = 0;
					}
				}
				else if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_RIGHT))
				{
					if(makers_.Size() > 0)
					{
						int no = (makers_.IndexOf(maker_) + 1 + makers_.Size()) % makers_.Size();
						maker_ = (Maker)makers_.ElementAt(no);
						select_ = 0;
						scrollValue_ = 0;
					}
				}

				//スクロールボタン
				int MAX_NUM = 6;
				// The list is rebuilt every tick from clothes that are not yet visible_, belong to
				// maker_ and are contractVisible_. A contracted cloth is made visible_, so it
				// drops out on the next tick.
				clothList_ = new Vector();
				for(int i=0; i<apdat_.clothes_.Length; i++)
				{
					Cloth cloth = apdat_.clothes_[i];

					if(cloth.visible_)
					{
						continue;
					}

					if(cloth.maker_ != maker_)
					{
						continue;
					}

					if(cloth.contractVisible_)
					{
						clothList_.AddElement(cloth);
					}
				}
				// With nothing to list, this form pops itself and shows a message instead.
				if(clothList_.Size() == 0)
				{
					Pop();

					return Push(MakeDialog("商品がありません。"));
				}
				else if(clothList_.Size() <= MAX_NUM)
				{
					scrollMaximum_ = 1;
				}
				else
				{
					// Six rows are visible, so scrollMaximum_ counts the scroll positions. For
					// example, 8 items give 8 - 6 + 1 = 3 positions, 0 to 2.
					scrollMaximum_ = clothList_.Size() - MAX_NUM + 1;
				}

				//上
				if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_UP))
				{
					select_ = ((select_-1) + clothList_.Size()) % clothList_.Size();
					if(scrollMaximum_ > 0)
					{
						if(select_ < scrollValue_)
						{
							scrollValue_ = ((scrollValue_-1) + scrollMaximum_) % scrollMaximum_;
						}
						// Wrapping from the first item to the last also jumps the view to its last
						// position.
						if(select_ == clothList_.Size()-1)
						{
							scrollValue_ = scrollMaximum_-1;
						}
					}
				}
				//下
				if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_DOWN))
				{
					select_ = ((select_+1) + clothList_.Size()) % clothList_.Size();
					if(scrollMaximum_ > 0)
					{
						if(select_ >= (MAX_NUM + scrollValue_))
						{
							scrollValue_ = ((scrollValue_+1) + scrollMaximum_) % scrollMaximum_;
						}
					}
					// Wrapping from the last item to the first resets the view to the top.
					if(select_ == 0)
					{
						scrollValue_ = 0;
					}
				}

				//決定
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER))
				{
					// Friendship is checked before medals. Either shortfall runs an event for the
					// maker's character and leaves the list as it was.
					Cloth cloth = (Cloth)clothList_.ElementAt(select_);
					Character chara = apdat_.characters_[cloth.maker_.chara_];

					if(maker_.friendship_ < cloth.contractFriendship_)
					{
						//まずはお友達から
						apdat_.ExecEvent(109, null, chara.id_, chara.head_, chara.bodyLower_, chara.bodyUpper_);
					}
					else if(apdat_.GetMedal() < cloth.contractMedal_)
					{
						//メダルが足りません
						apdat_.ExecEvent(108, null, chara.id_, chara.head_, chara.bodyLower_, chara.bodyUpper_);
					}
					else
					{
						select_ = 0;
						scrollValue_ = 0;

						// When the last listed cloth is taken, this form is popped here, before
						// the result form is pushed.
						if(clothList_.Size() == 1)
						{
							Pop();
						}

						cloth.visible_ = true;

						//コネクト代
						apdat_.SubMedal(cloth.contractMedal_);

						SubForm form = new SubForm(TYPE_NEW_CONTRACT);
						form.cloth_ = cloth;
						// The push result is not returned. The branch returns true on its own.
						this.Push(form);

						//オウチのお道具を開放
						if(cloth.id_ == 94)
						{
							//オウチのお道具
							if(!apdat_.models_[TYPE_MAKER_LIST].visible_)
							{
								// Event 164 runs only while the model at TYPE_MAKER_LIST is not
								// yet visible_.
								apdat_.ExecEvent(164);
							}
						}

						return true;
					}
				}
				
				//戻る
				if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
				{
					// Before popping, every form on the stack whose ToString contains "SubForm" is
					// checked. Any maker detail form among them gets maker_ and select_ set to the
					// maker last viewed here.
					int num = formMan_.GetFormsNum();
					for(int i=0; i<num; i++)
					{
						FormBase form = formMan_.GetForm(i);

						if(form.ToString().IndexOf("SubForm") == -1)
						{
							continue;
						}

						SubForm sub = (SubForm)form;
						if(sub.type_ == TYPE_MAKER_DETAIL)
						{
							sub.maker_ = maker_;
							sub.select_ = maker_.id_;
						}
					}

					return Pop();
				}
			}
			//仕事一覧
			else if(type_ == TYPE_JOB_LIST)
			{
				//スクロールボタン
				int MAX_NUM = 6;
				// Six rows are visible at a time. This screen does not advance frame_.
				ScrollControl(apdat_.jobs_.Length, MAX_NUM);

				//戻る
				if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
				{
					for(int i=0; i<apdat_.jobs_.Length; i++)
					{
						// Leaving clears new_ only on jobs that are visible_.
						if(apdat_.jobs_[i].visible_ && apdat_.jobs_[i].new_)
						{
							apdat_.jobs_[i].new_ = false;
						}
					}

					return Pop();
				}

				return true;
			}
			//商品情報
			else if(type_ == TYPE_CLOTH_INFO)
			{
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_UP))
				{
					// Up and down toggle page_ between 0 and 1. Leaving is handled by the shared
					// back handling at the end.
					page_ = ((page_ - 1) + 2) % 2;
				}
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_DOWN))
				{
					page_ = ((page_ + 1) + 2) % 2;
				}
			}
			//ランキング一覧
			else if(type_ == TYPE_RANKING_LIST)
			{
				if(dialog_ != null)
				{
					int result = dialog_.result_;
					dialog_ = null;
					// A result of 0 from the confirm enters the ranking on the current page_ and
					// pops this list. The first time through it runs the event that unlocks the
					// list and sets the save flag; after that it runs the other event.
					if(result == 0)
					{
						RankingData ranking = (RankingData)rankings_.ElementAt(page_);
						ranking.Enter();

						Pop();

						//交友録解放時
						if(apdat_.save_.ints[TYPE_CUSTOMER_LIST] == 0)
						{
							apdat_.ExecEvent(TYPE_CUSTOMER_LIST, ranking.name_, null);
							apdat_.save_.ints[TYPE_CUSTOMER_LIST] = 1;
						}
						//詳細解放
						else
						{
							apdat_.ExecEvent(TYPE_BUILD_DETAIL, ranking.name_, null);
						}

						return true;
					}
				}

				frame_ = (frame_+1) % int.MaxValue;

				if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_LEFT))
				{
					page_ = ((page_ - 1) + rankings_.Size()) % rankings_.Size();
				}
				else if(canvas_.CheckKeyRepeat(FormManager.BIT_KEY_RIGHT))
				{
					page_ = ((page_ + 1) + rankings_.Size()) % rankings_.Size();
				}

				//決定
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER))
				{
					RankingData ranking = (RankingData)rankings_.ElementAt(page_);
					// A preRanking_ of int.MaxValue is treated as having no earlier ranking, so
					// event 93 is skipped.
					if(ranking.preRanking_ != int.MaxValue && ranking.ranking_ > ranking.preRanking_)
					{
						apdat_.ExecEvent(93);
					}

					dialog_ = new SubForm(TYPE_RANKING_CONFIRM);
					dialog_.ranking_ = ranking;

					return Push(dialog_);
				}
				else if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
				{
					// Returning here also keeps the shared back handling at the end from popping
					// this list.
					return true;
				}
			}
			//ランキング結果
			else if(type_ == TYPE_RANKING_RESULT)
			{
				frame_ = (frame_+1) % int.MaxValue;

				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER))
				{
					// Enter is accepted only once frame_ passes 92, or 104 when ranking_ is 1. For
					// example, at frame_ 100 in first place the screen stays open.
					int limit = 92;
					if(ranking_.ranking_ == 1)
					{
						limit += 12;
					}

					if(frame_ > limit)
					{
						ranking_.ExecBonus();

						Pop();
					}
				}
			}
			//依頼確認
			else if(type_ == TYPE_REQUEST_CONFIRM)
			{
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER))
				{
					// The form pops itself first. For row 0 it then pushes the detail for
					// requests_ element 0.
					Pop();
					
					if(select_ == 0)
					{
						SubForm form = new SubForm(TYPE_REQUEST_DETAIL);
						form.request_ = (RequestData)requests_.ElementAt(select_);
						Push(form);
					}
				}
			}
			//お仕事
			else if(type_ == TYPE_LEARN_TALENT)
			{
				frame_ = (frame_+1) % int.MaxValue;
			}
			//ランキング確認
			else if(type_ == TYPE_RANKING_CONFIRM)
			{
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_LEFT))
				{
					select_ = ((select_ - 1) + 2) % 2;
				}
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_RIGHT))
				{
					select_ = ((select_ + 1) + 2) % 2;
				}

				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER))
				{
					// result_ becomes 0 for the first choice and -1 otherwise, and the parent
					// reads it through its dialog_ branch.
					result_ = -1;
					if(select_ == 0)
					{
						result_ = 0;
					}

					return Pop();
				}
				else if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
				{
					result_ = -1;

					return Pop();
				}
			}
			else if(type_ == TYPE_COORDINATE_CONFIRM)
			{
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_LEFT))
				{
					select_ = ((select_ - 1) + 2) % 2;
				}
				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_RIGHT))
				{
					select_ = ((select_ + 1) + 2) % 2;
				}

				if(canvas_.CheckKeyPulse(FormManager.BIT_KEY_ENTER))
				{
					// This follows the same rule: 0 means yes and -1 means no. The coordinate
					// screen's result check treats -1 as nothing chosen.
					result_ = -1;
					if(select_ == 0)
					{
						result_ = 0;
					}

					return Pop();
				}
				else if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
				{
					result_ = -1;

					return Pop();
				}
			}
			//発表
			else if(type_ == TYPE_ITEM_MAKE)
			{
				frame_ = (frame_+1) % int.MaxValue;

				//スキップ可能
				if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, FormManager.BIT_KEY_ENTER))
				{
					//戻るボタンで逃げるとつらい
					if(frame_ > TYPE_ANNOUNCE)
					{
						// This pop needs frame_ to exceed the value of TYPE_ANNOUNCE.
						result_ = -1;
						Pop();
					}
				}
			}
			//組み合わせ一覧
			else if(type_ == TYPE_COMBINATION)
			{
				//スクロールボタン
				int MAX_NUM = 5;
				// Five rows are visible. Leaving clears new_ on every combination.
				ScrollControl(combination_.Size(), MAX_NUM);

				//戻る
				if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
				{
					for(int i=0; i<combination_.Size(); i++)
					{
						ClothCombination cc = (ClothCombination)combination_.ElementAt(i);
						cc.new_ = false;
					}

					result_ = -1;

					return Pop();
				}

				return true;
			}

			//戻る
			if(apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, FormManager.BIT_KEY_ENTER))
			{
				// This shared back handling covers every branch that did not return earlier.
				// BIT_KEY_ENTER is passed along with the back soft label.
				result_ = -1;

				man.Pop();
			}

			// Every branch that falls through here returns true.
			return true;
		}
	}
}
