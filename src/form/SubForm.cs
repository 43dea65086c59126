/*
 * Prepares and draws a pop-up sub-form whose content depends on the numeric mode in type_. Init2
 * branches on that mode and builds what the mode needs from the shared AppData: filtered Vectors
 * for list screens, scroll limits, one-time tutorial events guarded by save flags, and stat and
 * salary deltas for a level-up. Many modes also allocate four event-resource slots and call
 * SetEvent(0), which frees old resources and loads one through LoadEventResource. Init2 reads
 * fields such as chara_, talent_, chip_, cloth_, selHuman_, maker_ and request_, so the branch for
 * the current mode needs them set first. Draw shifts the graphics origin, delegates to _draw, and
 * always restores the origin afterwards.
 */
using System;
using java.lang;
using java.util;
using kairo.common.cfg;
using kairo.unity;
using kairo.unity.util;
using kairo.unity.ui;
using game;
using fukuya.data;
using fukuya.main;
using surface;
namespace form
{
	public partial class SubForm : MyFormBase
	{
		
		/// <summary>
		/// Returns true for every mode, including modes with no branch or an empty branch, except
		/// when mode 26 finds no items; then it pops this form and returns the result of pushing a
		/// message dialog.
		/// </summary>
		public bool Init2()
		{
			InitLists();
			if (type_ == 24)
			{
				// Lists only characters whose type_ is 0 and that are visible.
				characters_ = new Vector();
				for (int i = 0; i < apdat_.characters_.Length; i++)
				{
					Character chara = apdat_.characters_[i];
					if (chara.type_ != 0)
					{
						continue;
					}
					if (!chara.visible_)
					{
						continue;
					}
					characters_.AddElement(chara);
				}
			}
			else if (type_ == 25)
			{
				requests_ = new Vector();
				
				for (int i = 0; i < apdat_.requestData_.Length; i++)
				{
					RequestData rd = apdat_.requestData_[i];
					// Requests with state 0 or 3 are left out, as are hidden ones; opening this
					// list clears new_ on every request it shows.
					if (rd.state_ == 0 || rd.state_ == 3)
					{
						continue;
					}
					if (!rd.visible_)
					{
						continue;
					}
					requests_.AddElement(rd);
					rd.new_ = false;
				}
				// With nothing to show, the form removes itself and runs event 27 instead;
				// otherwise the first opening runs event 26 and sets the save slot indexed by
				// TYPE_ITEM_MAKE so it does not run again.
				if (requests_.Size() == 0)
				{
					Pop();
					apdat_.ExecEvent(27);
				}
				else
				{
					scrollMaximum_ = requests_.Size();
					if (apdat_.save_.ints[TYPE_ITEM_MAKE] == 0)
					{
						apdat_.ExecEvent(26);
						apdat_.save_.ints[TYPE_ITEM_MAKE] = 1;
					}
				}
			}
			else if (type_ == 26)
			{
				// First pass only counts visible items with a positive count, to size the rows.
				int countItems = 0;
				for (int i = 0; i < apdat_.items_.Length; i++)
				{
					Item item = apdat_.items_[i];
					if (!item.visible_)
					{
						continue;
					}
					if (item.count_ <= 0)
					{
						continue;
					}
					countItems += 1;
				}
				if (countItems == 0)
				{
					Pop();
					return Push(MakeDialog("アイテムがありません。"));
				}
				if (apdat_.save_.ints[TYPE_CHANGE_CLOTH] == 0)
				{
					apdat_.ExecEvent(28);
					apdat_.save_.ints[TYPE_CHANGE_CLOTH] = 1;
				}
				// Items are laid out five per row, rounding up: 12 items give 12/5 = 2 rows plus
				// one for the remainder of 2, so 3 rows.
				const int maxLine = 5;
				int lines = countItems / maxLine;
				if (countItems % maxLine != 0)
				{
					lines += 1;
				}
				items_ = new Vector[lines];
				for (int i = 0; i < items_.Length; i ++)
				{
					items_[i] = new Vector();
				}
				
				// Second pass fills the rows in order, moving to the next row once the current one
				// holds five.
				int index = 0;
				for (int i = 0; i < apdat_.items_.Length; i++)
				{
					Item item = apdat_.items_[i];
					if (!item.visible_)
					{
						continue;
					}
					if (item.count_ == 0)
					{
						continue;
					}
					items_[index].AddElement(item);
					if (items_[index].Size() >= maxLine)
					{
						index ++;
					}
				}
				scrollMaximum_ = lines;
				select2_ = -1;
			}
			else if (type_ == 27)
			{
				humans_ = new Vector();
				for (int i = 0; i < apdat_.clerks_.Length; i ++)
				{
					for (int ii = 0; ii < apdat_.clerks_[i].Length; ii ++)
					{
						if (!apdat_.clerks_[i][ii].dismissal_)
						{
							humans_.AddElement(apdat_.clerks_[i][ii]);
						}
					}
				}
				// Defaults the selection to the first clerk that has not been dismissed.
				if (selHuman_ == null)
				{
					selHuman_ = (Human)humans_.FirstElement();
				}
				if (apdat_.save_.ints[TYPE_CLOTH_MENU] == 0)
				{
					apdat_.ExecEvent(95);
					apdat_.save_.ints[TYPE_CLOTH_MENU] = 1;
				}
			}
			else if (type_ == TYPE_TALENT_LITT_ITEM)
			{
				talents_ = new Vector();
				for (int i = 0; i < apdat_.talents_.Length; i++)
				{
					if (!apdat_.talents_[i].visible_)
					{
						continue;
					}
					
					// A talent is offered only if the selected character has no Talent whose
					// talentData_ is that same object.
					bool already = false;
					for (int ii = 0; ii < selHuman_.chara_.talents_.Size(); ii ++)
					{
						Talent talent = (Talent)selHuman_.chara_.talents_.ElementAt(ii);
						if (talent.talentData_ == apdat_.talents_[i])
						{
							already = true;
							break;
						}
					}
					
					if (!already)
					{
						talents_.AddElement(apdat_.talents_[i]);
					}
				}
			}
			else if (type_ == 28)
			{
				// Each stat delta is target minus current, scaled by love_/10 with integer
				// division, then capped so the stat ends at most 999. Example: target 120, current
				// 100, love_ 7 gives 20*7/10 = 14; if current were 995 the cap would make it 4.
				// The target adds the level-up value at the next character level, the talent
				// value, the talent's level difference at its next level, talentBonus_[7] and the
				// item bonus.
				addLv_ = 1;
				int lv3 = chara_.GetLevel() + addLv_;
				int lv4 = talent_.lv_ + addLv_;
				TalentData talent = talent_.talentData_;
				int def8 = chara_.GetLVUpValueSense(lv3) + chara_.GetTalentValueSense() + talent.GetLVUpDiffValueSense(lv4) + apdat_.talentBonus_[7] + chara_.itemBonusSense_;
				addSense_ = def8 - chara_.GetSense();
				addSense_ = addSense_ * chara_.love_ / 10;
				if (chara_.GetSense() + addSense_ > 999)
				{
					addSense_ = 999 - chara_.GetSense();
				}
				
				int def9 = chara_.GetLVUpValueCharisma(lv3) + chara_.GetTalentValueCharisma() + talent.GetLVUpDiffValueCharisma(lv4) + apdat_.talentBonus_[7] + chara_.itemBonusCharisma_;
				addCharisma_ = def9 - chara_.GetCharisma();
				addCharisma_ = addCharisma_ * chara_.love_ / 10;
				if (chara_.GetCharisma() + addCharisma_ > 999)
				{
					addCharisma_ = 999 - chara_.GetCharisma();
				}
				
				int def10 = chara_.GetLVUpValueRepair(lv3) + chara_.GetTalentValueRepair() + talent.GetLVUpDiffValueRepair(lv4) + apdat_.talentBonus_[7] + chara_.itemBonusRepair_;
				addRepair_ = def10 - chara_.GetRepair();
				addRepair_ = addRepair_ * chara_.love_ / 10;
				if (chara_.GetRepair() + addRepair_ > 999)
				{
					addRepair_ = 999 - chara_.GetRepair();
				}
				
				int def11 = chara_.GetLVUpValueSpeed(lv3) + chara_.GetTalentValueSpeed() + talent.GetLVUpDiffValueSpeed(lv4) + apdat_.talentBonus_[7] + chara_.itemBonusSpeed_;
				addSpeed_ = def11 - chara_.GetSpeed();
				addSpeed_ = addSpeed_ * chara_.love_ / 10;
				if (chara_.GetSpeed() + addSpeed_ > 999)
				{
					addSpeed_ = 999 - chara_.GetSpeed();
				}
				
				// A 5% roll grants one point of love, dropped again if it would take love_ above
				// 10.
				int rnd = AppData.Random(100);
				if (rnd < 5)
				{
					addLove_ = 1;
					if (addLove_ + chara_.love_ > 10)
					{
						addLove_ = 0;
					}
				}
				
				// Each level-up adds 5 to the raise chance; a roll under it resets the chance to 0
				// and grants 500 + initialSalary_/100, e.g. 700 for an initial salary of 20000, so
				// the chance climbs 5, 10, 15... until a raise lands.
				chara_.salaryUpRatio_ += 5;
				rnd = AppData.Random(100);
				if (rnd < chara_.salaryUpRatio_)
				{
					chara_.salaryUpRatio_ = 0;
					addSalary_ = 500 + chara_.initialSalary_ / 100;
				}
				else
				{
					addSalary_ = 0;
				}
				jingle_ = 18;
			}
			else if (type_ == TYPE_ITEM_USE)
			{
				// Event modes use four resource slots and one event id; eventIds_[0] starts at 0,
				// so SetEvent(0) loads the resource for event 0.
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
			}
			else if (type_ == TYPE_BUILD_RACK)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
				jingle_ = 17;
				// Old capacity, popularity, appeal and price are stored before the cloth level is
				// raised and parameters recomputed, so the form holds both the old and the new
				// values.
				if (chip_.preParameter_ != null)
				{
					chip_.preParameter_[0] = chip_.capacity_;
					chip_.preParameter_[1] = chip_.GetPopularity(false);
					chip_.preParameter_[2] = chip_.GetAppeal(false);
					chip_.preParameter_[3] = chip_.GetPrice(false);
					chip_.cloth_.lv_ ++;
					chip_.UpdateParameters();
				}
			}
			else if (type_ == TYPE_ENLARGE_SHOP)
			{
				// Offers visible floor types that no enabled map cell already uses; the count of
				// offered floors is passed to event 69 as a string.
				floorData_ = new Vector();
				for (int i = 0; i < apdat_.floorData_.Length; i ++)
				{
					if (apdat_.floorData_[i].visible_)
					{
						bool ok = true;
						for (int ii = 0; ii < apdat_.map_.Length; ii ++)
						{
							if (apdat_.map_[ii].enable_ && apdat_.map_[ii].floorType_ == apdat_.floorData_[i].id_)
							{
								ok = false;
							}
						}
						if (ok)
						{
							floorData_.AddElement(apdat_.floorData_[i]);
						}
					}
				}
				apdat_.ExecEvent(69, floorData_.Size().ToString(), null);
			}
			else if (type_ == TYPE_ANNOUNCE)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
			}
			else if (type_ == TYPE_NEW_CLOTH || type_ == TYPE_NEW_CONTRACT)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
				jingle_ = 17;
				String str;
				if (type_ == TYPE_NEW_CLOTH)
				{
					str = LT(("新商品を発見しました!")) + "\n";
				}
				else
				{
					str = LT(("新商品を入荷しました!")) + "\n";
				}
				String msg = "";
				int msgNum = 0;
				// Only the first rack type whose flag is not -1 adds a line to the message; later
				// matches are skipped because msg is no longer empty.
				if (cloth_.flgShelve_ != - 1)
				{
					msg += StringUtil.Replace(LT(("<co=0000FF><0></co>に設定できます。")), ChipModel.RACK_TYPE_TEXT[0]);
					msgNum++;
				}
				if (cloth_.flgHanger_ != - 1)
				{
					if (StringEx.Length(msg) == 0)
					{
						msg += StringUtil.Replace(LT(("<co=0000FF><0></co>に設定できます。")), ChipModel.RACK_TYPE_TEXT[1]);
					}
					msgNum++;
				}
				if (cloth_.flgWagon_ != - 1)
				{
					if (StringEx.Length(msg) == 0)
					{
						msg += StringUtil.Replace(LT(("<co=0000FF><0></co>に設定できます。")), ChipModel.RACK_TYPE_TEXT[2]);
					}
					msgNum++;
				}
				if (cloth_.flgShowCase_ != - 1)
				{
					if (StringEx.Length(msg) == 0)
					{
						msg += StringUtil.Replace(LT(("<co=0000FF><0></co>に設定できます。")), ChipModel.RACK_TYPE_TEXT[3]);
					}
					msgNum++;
				}
				str += msg;
				this.text_ = str;
			}
			else if (type_ == TYPE_NEW_MAPCHIP)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
				jingle_ = 17;
				this.text_ = LT(("新しい設備を発見しました!")) + "\n";
			}
			else if (type_ == TYPE_NEW_ITEM)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
				jingle_ = 17;
				this.text_ = LT(("新しいアイテムを発見しました!")) + "\n";
			}
			else if (type_ == TYPE_REQUEST_DETAIL)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
				
				requests_ = new Vector();
				for (int i = 0; i < apdat_.requestData_.Length; i ++)
				{
					RequestData rd = apdat_.requestData_[i];
					if (rd.state_ == 0 || rd.state_ == 3)
					{
						continue;
					}
					if (!rd.visible_)
					{
						continue;
					}
					requests_.AddElement(rd);
				}
				if (request_ == null)
				{
					request_ = (RequestData)requests_.FirstElement();
				}
			}
			else if (type_ == TYPE_SHOP_INFO)
			{
				// These are the same array objects as in AppData, so clamping values above 999
				// here changes AppData's values too.
				floorCompatibility_ = apdat_.floorCompatibility_;
				shopCompatibility_ = apdat_.shopCompatibility_;
				
				for (int i = 0; i < shopCompatibility_.Length; i ++)
				{
					if (shopCompatibility_[i] > 999)
					{
						shopCompatibility_[i] = 999;
					}
				}
				
				for (int i = 0; i < floorCompatibility_.Length; i ++)
				{
					for (int ii = 0; ii < floorCompatibility_[i].Length; ii ++)
					{
						if (floorCompatibility_[i][ii] > 999)
						{
							floorCompatibility_[i][ii] = 999;
						}
					}
				}
				
				// Scroll range is three fixed rows plus one per enabled map cell.
				int count = 3;
				for (int i = 0; i < apdat_.map_.Length; i ++)
				{
					if (apdat_.map_[i].enable_)
					{
						count ++;
					}
				}
				
				scrollValue_ = 0;
				scrollMaximum_ = count;
			}
			else if (type_ == TYPE_MAKER_LIST)
			{
				makers_ = new Vector();
				for (int i = 0; i < apdat_.makers_.Length; i ++)
				{
					if (apdat_.makers_[i].visible_)
					{
						makers_.AddElement(apdat_.makers_[i]);
					}
				}
				scrollMaximum_ = makers_.Size();
				
				// Selects the previously chosen maker and scrolls so it sits on the last of four
				// visible rows: select_ 6 gives scrollValue_ 3, showing rows 3 to 6.
				if (maker_ != null)
				{
					select_ = makers_.IndexOf(maker_);
					int lines = 4;
					if (makers_.Size() >= lines && select_ >= lines)
					{
						scrollValue_ = select_ - (lines - 1);
					}
				}
			}
			else if (type_ == TYPE_MAKER_DETAIL)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
				makers_ = new Vector();
				for (int i = 0; i < apdat_.makers_.Length; i ++)
				{
					if (apdat_.makers_[i].visible_)
					{
						makers_.AddElement(apdat_.makers_[i]);
					}
				}
				if (maker_ == null)
				{
					maker_ = (Maker)makers_.FirstElement();
				}
				Vector vec = apdat_.GetMakerSuuplyClothes(maker_);
				// Supplied clothes are shown six per row, rounding up: 13 clothes give 2 + 1 = 3
				// rows.
				scrollMaximum_ = vec.Size() / 6 + (((vec.Size() % 6) == 0)?  0 : 1);
				select_ = maker_.id_;
			}
			else if (type_ == TYPE_MAKER_BONUS)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
				jingle_ = 17;
			}
			else if (type_ == TYPE_MAKER_FRIENDSHIP)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
				jingle_ = 17;
			}
			else if (type_ == TYPE_BUILD_CONFIRM || type_ == TYPE_REINFORCEMENT_RACK)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
			}
			else if (type_ == TYPE_FORECAST)
			{
				// Month comes from save slot 5; for month 3 or later there are 15 - month entries,
				// e.g. month 4 gives 11 and a scroll limit of 11 - 5 = 6. When the entries fit in
				// five rows, scrollMaximum_ is left unchanged.
				int maxDisplay = 5;
				int month = apdat_.save_.ints[5];
				if (month >= 3)
				{
					int month2 = 12 - month + 3;
					if (month2 > maxDisplay)
					{
						scrollMaximum_ = month2 - maxDisplay;
					}
				}
				else
				{
					scrollMaximum_ = 0;
				}
			}
			else if (type_ == TYPE_COORDINATE)
			{
				// Current and old body parts start equal, so later edits to bodyUpper_ and
				// bodyLower_ can be compared with the old pair.
				coordinateClothes_ = new Cloth[2];
				bodyUpper_ = chara_.GetBodyUpper(false);
				bodyLower_ = chara_.GetBodyLower(false);
				oldBodyUpper_ = chara_.GetBodyUpper(false);
				oldBodyLower_ = chara_.GetBodyLower(false);
			}
			else if (type_ == TYPE_MAKER_RANKING)
			{
				// Picks up to five makers with the lowest ranking_ by repeated minimum search,
				// removing each pick; ties keep the earliest maker, and a ranking_ of int.MaxValue
				// is never picked because the test is strict.
				int count = 5;
				makers_ = new Vector();
				Vector temp = new Vector();
				for (int i = 0; i < apdat_.makers_.Length; i ++)
				{
					temp.AddElement(apdat_.makers_[i]);
				}
				for (int i = 0; i < count; i ++)
				{
					int min = int.MaxValue;
					Maker get = null;
					for (int ii = 0; ii < temp.Size(); ii ++)
					{
						Maker maker2 = (Maker)temp.ElementAt(ii);
						if (maker2.ranking_ < min)
						{
							get = maker2;
							min = maker2.ranking_;
						}
					}
					if (get == null)
					{
						break;
					}
					makers_.AddElement(get);
					temp.RemoveElement(get);
				}
			}
			else if (type_ == TYPE_SALES_INFO)
			{
				
			}
			else if (type_ == TYPE_TROPHY_LIST)
			{
				int lines = 4;
				trophies_ = new Vector();
				for (int i = 0; i < apdat_.trophies_.Length; i ++)
				{
					if (apdat_.trophies_[i].visible_)
					{
						trophies_.AddElement(apdat_.trophies_[i]);
					}
				}
				if (trophies_.Size() > lines)
				{
					// Four rows are visible, so 10 trophies give a scroll limit of 10 - 4 + 1 = 7;
					// four or fewer give 0.
					scrollMaximum_ = trophies_.Size() - lines + 1;
				}
				else
				{
					scrollMaximum_ = 0;
				}
			}
			else if (type_ == TYPE_SALARY_UP)
			{
				// Raise here is 1000 + initialSalary_/100, larger than the 500 base used on
				// level-up.
				addSalary_ = 1000 + selHuman_.chara_.initialSalary_ / 100;
			}
			else if (type_ == TYPE_SHOP_SETTING)
			{
				page_ = 0;
				// select_ starts one past the last index of the price text array.
				select_ = AppData.SHOP_SETTING_PRICE_TEXT.Length;
				texts_ = new String[2];
				texts_[0] = AppData.SHOP_SETTING_TEXT[page_];
			}
			else if (type_ == TYPE_CHANGE_JOB)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
				jingle_ = 17;
				// Full name and job name are joined by a tab and passed as the replacements for
				// the two placeholders; English text then collapses doubled line breaks.
				text_ = StringUtil.Replace(LT(("<co=0000FF><0></co>が\n新しく閃いて\n<co=0000FF><1></co>になりました!!")), chara_.GetFullName() + "\t" + chara_.job_.name_);
				if (Language.English())
				{
					text_ = text_.Replace("<br><br>", "<br>");
				}
				// Picks a random index into the job-change speech bubble texts.
				value_ = AppData.Random(AppData.FUKIDASHI_CHANGE_JOB.Length);
			}
			else if (type_ == TYPE_CONTRACT_CLOTH)
			{
				makers_ = new Vector();
				for (int i = 0; i < apdat_.makers_.Length; i ++)
				{
					// Keeps a visible contracted maker only if it has at least one cloth that is
					// still hidden and marked contractVisible_.
					if (apdat_.makers_[i].visible_ && apdat_.makers_[i].contract_)
					{
						Vector clothes = new Vector();
						for (int ii = 0; ii < apdat_.clothes_.Length; ii ++)
						{
							Cloth cloth = apdat_.clothes_[ii];
							if (cloth.visible_)
							{
								continue;
							}
							if (cloth.maker_ != apdat_.makers_[i])
							{
								continue;
							}
							if (cloth.contractVisible_)
							{
								clothes.AddElement(cloth);
							}
						}
						if (clothes.Size() > 0)
						{
							makers_.AddElement(apdat_.makers_[i]);
						}
					}
				}
			}
			else if (type_ == TYPE_JOB_LIST)
			{
				// Save slot 76 marks that event 30 has already run, so it runs on the first
				// opening only.
				if (apdat_.save_.ints[76] == 0)
				{
					apdat_.ExecEvent(30);
					apdat_.save_.ints[76] = 1;
				}
			}
			else if (type_ == TYPE_CLOTH_INFO)
			{
				
			}
			else if (type_ == TYPE_RANKING_LIST)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
				rankings_ = new Vector();
				for (int i = 0; i < apdat_.rankingData_.Length; i ++)
				{
					// Lists visible rankings whose ranking_ is within the nominate_ cutoff.
					if (apdat_.rankingData_[i].visible_ && apdat_.rankingData_[i].ranking_ <= apdat_.rankingData_[i].nominate_)
					{
						rankings_.AddElement(apdat_.rankingData_[i]);
					}
				}
			}
			else if (type_ == TYPE_RANKING_RESULT)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
			}
			else if (type_ == TYPE_REQUEST_CONFIRM)
			{
				// y_ of 0 makes Draw center the form vertically.
				this.x_ = 0;
				this.y_ = 0;
				this.select_ = 0;
				this.text_ = "コーディネートを実行しますか？";
				this.selectButtons_ = StringUtil.Split(BUTTONSTR_HAI_IIE, "\t");
			}
			else if (type_ == TYPE_LEARN_TALENT)
			{
				
			}
			else if (type_ == TYPE_RANKING_CONFIRM)
			{
				
			}
			else if (type_ == TYPE_COORDINATE_CONFIRM)
			{
				
			}
			else if (type_ == TYPE_ITEM_MAKE)
			{
				this.resEvents_ = new ResourceManager[4];
				this.eventIds_ = new int[1];
				SetEvent(0);
				jingle_ = 17;
			}
			else if (type_ == TYPE_COMBINATION)
			{
				int lines = 5;
				combination_ = new Vector();
				for (int i = 0; i < apdat_.combinations_.Length; i ++)
				{
					if (apdat_.combinations_[i].visible_)
					{
						combination_.AddElement(apdat_.combinations_[i]);
					}
				}
				// For each combination, stores its index in the combinations_ of the first
				// equipment that contains it, or -1 if none does.
				this.values_ = new int[combination_.Size()];
				for (int i = 0; i < combination_.Size(); i ++)
				{
					ClothCombination cc = (ClothCombination)combination_.ElementAt(i);
					int pos = - 1;
					for (int ii = 0; ii < apdat_.allEquipments_.Size(); ii ++)
					{
						MapChip chip2 = (MapChip)apdat_.allEquipments_.ElementAt(ii);
						pos = chip2.combinations_.IndexOf(cc);
						if (pos > - 1)
						{
							break;
						}
					}
					values_[i] = pos;
				}
				// Five rows are visible; the scroll limit is count - 5 + 1, or 1 when all fit.
				if (combination_.Size() > lines)
				{
					scrollMaximum_ = combination_.Size() - lines + 1;
				}
				else
				{
					scrollMaximum_ = 1;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Loads the event resource only when its slot is empty. It first disposes every slot, so
		/// at most one resource stays loaded, and resets frame_ and the animation counters. The
		/// event id indexes resEvents_, so it must be 0 to 3. Mode 17 picks jingle 8 or 9 for
		/// events 0 and 1.
		/// </summary>
		private void SetEvent(int index)
		{
			int var_event = eventIds_[index];
			if (resEvents_[var_event] == null)
			{
				for (int i = 0; i < resEvents_.Length; i ++)
				{
					if (resEvents_[i] != null)
						resEvents_[i].Dispose();
					resEvents_[i] = null;
				}
				if (resEvents_[var_event] != null)
					resEvents_[var_event].Dispose();
				
				resEvents_[var_event] = null;
				resEvents_[var_event] = LoadEventResource(var_event);
				frame_ = 0;
				if (eventAnim_ != null)
				{
					for (int i = 0; i < eventAnim_.Length; i ++)
					{
						eventAnim_[i] = 0;
					}
				}
				if (type_ == 17)
				{
					if (var_event == 0) jingle_ = 8;
					if (var_event == 1) jingle_ = 9;
				}
			}
		}
		
		/// <summary>
		/// Event 0, event 3 and any other id use record 5; event 1 uses record 6 and event 2 uses
		/// record 7. The record is read from store 1.
		/// </summary>
		private ResourceManager LoadEventResource(int var_event)
		{
			int eventres = 5;
			if (var_event == 0)
			{
				eventres = 5;
			}
			else
			{
				
				if (var_event == 1)
				{
					eventres = 6;
				}
				else
				{
					
					if (var_event == 2)
					{
						eventres = 7;
					}
					else
					{
						
						if (var_event == 3)
						{
							eventres = 5;
						}
					}
				}
			}
			ResourceManager man = new ResourceManager(null, null, null, null, null, null, null);
			man.Load(RecordStore.ReadRecord(1, eventres), 3);
			return man;
		}
		
		/// <summary>
		/// After the base form draws, the origin moves to (x_, y_), or to a centered y when y_ is
		/// 0: a game height of 960 gives 960/2 - 120 = 360.
		/// </summary>
		public override void Draw(Graphics g)
		{
			base.Draw(g);
			int dy = this.y_;
			if (dy == 0) dy = view_.GetGameHeight() / 2 - 120;
			g.SetOrigin(this.x_, dy);
			try
			{
				_draw(g);
			}
			catch (System.Exception e)
			{
				// Logs the current mode when Config.PRINT is set and rethrows, so the failing mode
				// shows in the log.
				if (Config.PRINT) Log.Info("type:" + type_, null);
				throw e;
			}
			finally
			{
				// Restoring the origin in finally keeps later drawing from being offset even after
				// an exception. Touch components are also cleared while less than 500 ms have
				// passed since touchInvalidTime_ was set.
				g.SetOrigin(0, 0);
				if (touchInvalidTime_ != 0 && JSystem.CurrentTimeMillis() - touchInvalidTime_ < 500)
					GameView.GetInstance().ClearTouchComponent();
			}
		}
	}
}
