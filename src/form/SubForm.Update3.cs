/*
 * Runs one update step for a range of SubForm screen types, chosen by type_, and hands any other
 * type on to _update4. Each branch reads keys from canvas_ and soft labels from apdat_, moves a
 * selection and scroll window, and opens, replaces or closes forms through Push and Pop. A branch
 * often hands work to the next form by setting fields on it (item_, selHuman_, talent_, maker_)
 * before pushing it, and the branch for that form's type in this same method then applies the
 * change. Money, medals, once-only save flags and chip_.reinforcementCount_ and preParameter_ are
 * shared across branches. Branches that don't return fall through to a shared tail that closes the
 * form on back or OK.
 */
using System;

using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.form;

using fukuya.main;
using game;
using fukuya.data;
using java.util;

namespace form {
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Every path returns either true or the result of Push or Pop, so a caller gets the same
		/// kind of value whichever branch ran. Any type not matched below is passed to _update4
		/// unchanged.
		/// </summary>
		public bool _update3()
		{
            // b is the number of rows the current branch shows at once. It is set per branch (2, 4
            // or 5) and is used to keep the selection inside the scroll window.
            int b;
            // c is scratch. In the item grid it holds the last usable scroll position, and in the
            // maker bonus it holds the yearly sales count.
            int c;
            // The manager is fetched once because several branches close the top form through it
            // rather than through this form's own Pop.
            FormManager a = FormManager.GetInstance();
            // This branch handles a paged item grid of b rows, each row a Vector of up to 7 items,
            // with 21 items per page.
            if (type_ == 26)
            {
                b = 2;
                // The frame counter cycles from 0 to int.MaxValue - 1 and never overflows. For
                // example, frame_ = int.MaxValue - 1 gives int.MaxValue, and the modulo turns that
                // into 0. Every branch that counts frames uses this same step.
                frame_ = (frame_ + 1) % int.MaxValue;
                // select2_ is a packed position left by an earlier form, with -1 meaning none. It
                // is applied once and then reset, so later key moves are not undone.
                if (select2_ > -1)
                {
                    // The low byte is the column and the next byte is the row. For example, 0x0203
                    // gives column 3 and row 2.
                    selectXi_ = select2_ & 255;
                    selectYi_ = (select2_ & 65280) >> 8;
                    select2_ = -1;
                }
                // Left and right wrap within the current row's own length, so rows of different
                // lengths each wrap correctly. With 5 items in the row, Left from column 0 gives
                // (0 - 1 + 5) % 5 = 4.
                if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_LEFT))
                {
                    selectXi_ = (selectXi_ - 1 + ((Vector)items_[selectYi_]).Size()) % ((Vector)items_[selectYi_]).Size();
                }
                else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT))
                {
                    selectXi_ = (selectXi_ + 1 + ((Vector)items_[selectYi_]).Size()) % ((Vector)items_[selectYi_]).Size();
                }
                else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
                {
                    // c is the last scroll position that can be used, or 0 when scrollMaximum_ is
                    // 0. For example, scrollMaximum_ = 4 gives c = 3.
                    c = scrollMaximum_ != 0 ? scrollMaximum_ - 1 : 0;
                    selectYi_ = selectYi_ - 1;
                    // The window scrolls up only when the selection moves above its top row.
                    if (selectYi_ < scrollValue_)
                    {
                        scrollValue_ = scrollValue_ - 1;
                    }
                    // Moving up from the top row wraps to the last row. The scroll goes to c - 1,
                    // or to 0 when c is 0.
                    if (scrollValue_ < 0)
                    {
                        if (c != 0)
                        {
                            scrollValue_ = c - 1;
                        }
                        else
                        {
                            scrollValue_ = 0;
                        }
                        selectYi_ = items_.Length - 1;
                        // If the current column does not exist in the last row, which can be a
                        // short final row, the cursor lands one row higher. This check is made
                        // only once.
                        if (selectXi_ >= ((Vector)items_[selectYi_]).Size())
                        {
                            selectYi_ = selectYi_ - 1;
                        }
                    }
                    // This clamps the column to the length of the row it lands on, so moving from
                    // a long row to a short one selects that row's last item.
                    if (selectXi_ >= ((Vector)items_[selectYi_]).Size())
                    {
                        selectXi_ = ((Vector)items_[selectYi_]).Size() - 1;
                    }
                }
                else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
                {
                    c = scrollMaximum_ != 0 ? scrollMaximum_ - 1 : 0;
                    selectYi_ = selectYi_ + 1;
                    // The window scrolls down once the selection reaches row scrollValue_ + b,
                    // which is one past the b = 2 visible rows.
                    if (selectYi_ >= (scrollValue_ + b))
                    {
                        scrollValue_ = scrollValue_ + 1;
                    }
                    // Once the scroll reaches c, both the scroll and the row wrap back to the top.
                    // When scrollMaximum_ is 0 or 1, c is 0, so this test is always true and every
                    // down press returns to row 0.
                    if (scrollValue_ >= c)
                    {
                        scrollValue_ = 0;
                        selectYi_ = 0;
                    }
                    if (selectXi_ >= ((Vector)items_[selectYi_]).Size())
                    {
                        selectXi_ = ((Vector)items_[selectYi_]).Size() - 1;
                    }
                }
                // This is the flat index of the cursor: 21 items per page and 7 per row. For
                // example, page 1, row 2, column 3 gives 21 + 14 + 3 = 38.
                select_ = page_ * 21 + selectYi_ * 7 + selectXi_;
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
                {
                    // The item under the cursor is read from the same row and column that the key
                    // handling above just clamped.
                    Item d = (Item)((Vector)items_[selectYi_]).ElementAt(selectXi_);
                    // An empty stack only shows a message dialog, so no use form is opened for a
                    // count of zero or below.
                    if (d.count_ <= 0)
                    {
                        return Push(MakeDialog("アイテムがありません。"));
                    }
                    // Item.ITEM_GROUP maps the item's type_ to one of four handling groups, tested
                    // in order below.
                    if (Item.ITEM_GROUP[d.type_] == 0)
                    {
                        // For group 0, the count is taken off before the use form opens. The
                        // TYPE_ITEM_USE branch later only calls ExecItem and does not change the
                        // count again.
                        SubForm subForm = new SubForm(TYPE_ITEM_USE);
                        d.CountDown(1);
                        subForm.item_ = d;
                        return Push(subForm);
                    }
                    if (Item.ITEM_GROUP[d.type_] == 1)
                    {
                        // The event form is pushed first, so it shows before the clerk list pushed
                        // next.
                        SubForm e = apdat_.ExecEvent(83);
                        Push(e);

                        SubForm subForm2 = new SubForm(TYPE_CLERK_LIST_ITEM);
                        subForm2.item_ = d;
                        // An item of type 6 opens the clerk list on page 2, and any other group-1
                        // item opens it on page 1.
                        if (d.type_ == 6)
                        {
                            subForm2.page_ = 2;
                        }
                        else
                        {
                            subForm2.page_ = 1;
                        }
                        return Push(subForm2);
                    }
                    if (Item.ITEM_GROUP[d.type_] == 2)
                    {

                        // For group 2, the item is stored on apdat_ and the game form's state
                        // changes before this form is popped. The item is then applied through
                        // that state rather than through a use form.
                        apdat_.selItem_ = d;
                        apdat_.frmGame_.ChangeState(4);
                        Pop();
                        apdat_.ExecEvent(TYPE_CLERK_CHANGE);
                        return true;
                    }
                    else if (Item.ITEM_GROUP[d.type_] == 3)
                    {
                        // For group 3, a cloth-item form is pushed carrying the item. Its own
                        // branch is not in this method.
                        SubForm subForm3 = new SubForm(TYPE_CLOTH_ITEM);
                        subForm3.item_ = d;
                        return Push(subForm3);
                    }
                }
                // Back pops through the manager, and the shared tail at the end of the method
                // still runs afterwards on the same update.
                if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
                {
                    a.Pop();
                }
            }
            else if (type_ == 27)
            {
                b = 5;
                frame_ = (frame_ + 1) % int.MaxValue;
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT))
                {
                    // The neighbouring human is found from selHuman_'s position in humans_,
                    // wrapping from the first to the last and from the last to the first.
                    int index = humans_.IndexOf(selHuman_);
                    index--;
                    if (index < 0)
                    {
                        index = humans_.Size() - 1;
                    }
                    selHuman_ = (Human)humans_.ElementAt(index);
                    // The selection and scroll reset because the new human's talent list can be
                    // shorter than the old one.
                    select_ = 0;
                    scrollValue_ = 0;
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_RIGHT))
                {
                    int index2 = humans_.IndexOf(selHuman_);
                    index2++;
                    if (index2 >= humans_.Size())
                    {
                        index2 = 0;
                    }
                    selHuman_ = (Human)humans_.ElementAt(index2);
                    select_ = 0;
                    scrollValue_ = 0;
                }
                if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
                {
                    Character a2 = selHuman_.chara_;
                    // This steps back through the talent list with wraparound. For example, with 8
                    // talents, going up from 0 gives 7.
                    select_ = (select_ - 1 + ((Vector)a2.talents_).Size()) % ((Vector)a2.talents_).Size();
                    if (select_ - scrollValue_ < 0)
                    {
                        scrollValue_--;
                    }
                    // When the selection wraps to the last talent in a list longer than the
                    // window, the window is pinned to the bottom. With 8 talents and b = 5, the
                    // scroll becomes 3, which shows talents 3 to 7.
                    if (select_ == ((Vector)a2.talents_).Size() - 1 && ((Vector)a2.talents_).Size() > b)
                    {
                        scrollValue_ = ((Vector)a2.talents_).Size() - b;
                    }
                }
                if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
                {
                    Character a3 = selHuman_.chara_;
                    select_ = (select_ + 1 + ((Vector)a3.talents_).Size()) % ((Vector)a3.talents_).Size();
                    // When the selection passes the bottom of the window, the window scrolls so
                    // that the selection is on its last row. For example, select 5 with scroll 0
                    // gives scroll 5 - 4 = 1.
                    if (select_ - scrollValue_ >= b)
                    {
                        scrollValue_ = select_ - (b - 1);
                    }
                    // Wrapping from the last talent to the first also resets the window to the
                    // top.
                    if (select_ == 0)
                    {
                        scrollValue_ = 0;
                    }
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
                {
                    Talent talent = (Talent)selHuman_.chara_.talents_.ElementAt(select_);
                    // lvUpPoints_[lv_ - 1] is the cost of the next level, so only a level above
                    // the array length counts as the maximum. A level equal to the length still
                    // reads the last entry.
                    if (talent.lv_ > talent.talentData_.lvUpPoints_.Length)
                    {
                        return Push(MakeDialog("レベルが最大です。"));
                    }
                    // For example, a talent at level 1 costs lvUpPoints_[0] medals to raise.
                    int medal = talent.talentData_.lvUpPoints_[talent.lv_ - 1];
                    if (medal > apdat_.GetMedal())
                    {
                        return Push(MakeDialog("メダルが足りません。"));
                    }
                    // The medals are paid before the type-28 form opens. That form applies the
                    // level gain and has no path here that refunds the medals.
                    apdat_.SubMedal(medal);
                    SubForm subForm4 = new SubForm(28);
                    subForm4.selHuman_ = selHuman_;
                    subForm4.chara_ = selHuman_.chara_;
                    subForm4.talent_ = talent;
                    return Push(subForm4);
                }
            }
            else if (type_ == TYPE_TALENT_LITT_ITEM)
            {
                b = 5;
                // The dialog's result and type are read but not used. Only the clearing of dialog_
                // affects later updates.
                if (dialog_ != null)
                {
                    int result = dialog_.result_;
                    int result2 = dialog_.type_;
                    dialog_ = null;
                }
                frame_ = (frame_ + 1) % int.MaxValue;
                if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
                {
                    // The selection wraps with the same arithmetic as the talent branch above. For
                    // example, with 6 talents, going up from 0 gives 5.
                    select_ = (select_ - 1 + talents_.Size()) % talents_.Size();
                    if (select_ - scrollValue_ < 0)
                    {
                        scrollValue_--;
                    }
                    if (select_ == ((Vector)talents_).Size() - 1 && ((Vector)talents_).Size() > b)
                    {
                        scrollValue_ = ((Vector)talents_).Size() - b;
                    }
                }
                if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
                {
                    select_ = (select_ + 1 + ((Vector)talents_).Size()) % ((Vector)talents_).Size();
                    if (select_ - scrollValue_ >= b)
                    {
                        scrollValue_ = select_ - (b - 1);
                    }
                    if (select_ == 0)
                    {
                        scrollValue_ = 0;
                    }
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
                {
                    // This picker form is popped first, so the use form replaces it on the stack.
                    Pop();
                    SubForm subForm5 = new SubForm(TYPE_ITEM_USE);
                    // As with group-0 items, the count is taken off when the use form opens, and
                    // the chosen TalentData goes with it. For an item of type 7, the use branch
                    // passes that talent's id to ExecItem.
                    item_.CountDown(1);
                    subForm5.item_ = item_;
                    subForm5.selHuman_ = selHuman_;
                    subForm5.talentData_ = (TalentData)talents_.ElementAt(select_);
                    return Push(subForm5);
                }
            }
            else if (type_ == 28)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                if (dialog_ != null)
                {
                    int result3 = dialog_.result_;
                    int result4 = dialog_.type_;
                    dialog_ = null;
                    if (result4 == TYPE_LEARN_TALENT)
                    {
                        Pop();
                        if (addSalary_ > 0)
                        {
                            SubForm subForm6 = new SubForm(TYPE_SALARY_UP);
                            subForm6.selHuman_ = selHuman_;
                            Push(subForm6);
                            apdat_.ExecEvent(76, null, new int[]
                            {
                                selHuman_.chara_.id_,
                                selHuman_.head_,
                                selHuman_.bodyLower_,
                                selHuman_.bodyUpper_
                            });
                        }
                        // The new talent is added only after the learn-talent form has closed, not
                        // when that form was opened. Its name is passed to the learn event when
                        // one is set; -1 means there is no event.
                        chara_.AddTalent(apdat_.talents_[talent_.talentData_.learnTalent_]);
                        if (talent_.talentData_.learnEvent_ > -1)
                        {
                            TalentData talentData = apdat_.talents_[talent_.talentData_.learnTalent_];
                            apdat_.ExecEvent(talent_.talentData_.learnEvent_, talentData.name_, new int[]
                            {
                                chara_.id_,
                                selHuman_.head_,
                                selHuman_.bodyLower_,
                                selHuman_.bodyUpper_
                            });
                        }
                    }
                    return Pop();
                }
                // The soft labels appear only after 130 frames, which matches the point at which
                // OK and back start to act.
                if (frame_ >= 130)
                {
                    SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[SoftKey.INDEX_BACK],
                            null, null);
                }
                if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK,
                        CustomKeyCode.KEY_OK))
                {
                    if (frame_ >= 130)
                    {
                        // The level is raised before UpdateParameter runs, so the recomputed
                        // parameters include the new level. The clerk average is updated after
                        // love_ changes.
                        talent_.lv_ += addLv_;
                        chara_.UpdateParameter();
                        chara_.love_ += addLove_;
                        apdat_.UpdateClerkParamAverage();
                        if (talent_.talentData_.learnTalent_ != -1)
                        {
                            // A talent is learned only when the new level exactly equals
                            // learnLevel_ and the character does not already have that talent
                            // (ExistTalent returns -1). A gain of several levels that skips past
                            // learnLevel_ does not trigger it.
                            if (talent_.lv_ == talent_.talentData_.learnLevel_
                                    && chara_.ExistTalent(
                                            apdat_.talents_[talent_.talentData_.learnTalent_]) == -1)
                            {
                                dialog_ = new SubForm(TYPE_LEARN_TALENT);
                                dialog_.selHuman_ = selHuman_;
                                dialog_.talentData_ = apdat_.talents_[talent_.talentData_.learnTalent_];
                                return Push(dialog_);
                            }
                        }
                        if (addSalary_ > 0)
                        {
                            Pop();
                            SubForm subForm6 = new SubForm(TYPE_SALARY_UP);
                            subForm6.selHuman_ = selHuman_;
                            Push(subForm6);
                            apdat_.ExecEvent(76, null, new int[]
                                    {
                                        selHuman_.chara_.id_,
                                        selHuman_.head_,
                                        selHuman_.bodyLower_,
                                        selHuman_.bodyUpper_
                                    });
                        }
                        return Pop();
                    }
                    return true;
                }
            }
            else if (type_ == TYPE_ITEM_USE)
            {
                // This branch applies an item whose count was already reduced when this form was
                // opened.
                frame_ = (frame_ + 1) % int.MaxValue;
                // Sound 19 plays while frame_ is still at most 1, which ties it to the first
                // updates after the form opens.
                if (frame_ <= 1)
                {
                    apdat_.PlaySe(19);
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
                {
                    // OK does nothing until frame_ reaches the value of TYPE_CLERK_MENU, so it
                    // cannot skip the opening.
                    if (frame_ >= TYPE_CLERK_MENU)
                    {
                        SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[SoftKey.INDEX_BACK],
                            null, null);
                        // The argument passed to ExecItem depends on the item group: none for
                        // group 0, a character id for group 1, the chip model id for group 2 and
                        // the cloth id for group 3.
                        if (Item.ITEM_GROUP[item_.type_] == 0)
                        {
                            item_.ExecItem();

                        }
                        else
                        {
                            if (Item.ITEM_GROUP[item_.type_] == 1)
                            {
                                if (item_.type_ == 7)
                                {
                                    Item @is = this.item_;
                                    int[] p = new int[]
                                    {
                                        this.selHuman_.chara_.id_,
                                        this.talentData_.id_
                                    };
                                    @is.ExecItem(p);
                                    if (this.item_.count_ == 0)
                                    {
                                        Pop();
                                    }
                                }
                                else
                                {
                                    item_.ExecItem(selHuman_.chara_.id_);
                                }
                            }
                            else
                            {
                                if (Item.ITEM_GROUP[item_.type_] == 2)
                                {
                                    item_.ExecItem(chip_.model_.id_);
                                }
                                else
                                {
                                    if (Item.ITEM_GROUP[item_.type_] == 3)
                                    {
                                        item_.ExecItem(cloth_.id_);
                                    }
                                }
                            }
                        }

                        return Pop();
                    }
                    return true;
                }
            }
            else if (type_ == TYPE_BUILD_RACK)
            {
                apdat_.resCom_.seb[10].Frame();
                frame_ = (frame_ + 1) % int.MaxValue;
                if (page_ == 1 && frame_ >= TYPE_TALENT_LITT_ITEM)
                {
                    SetSoftLabel(AppData.softLabels_[0],
                            AppData.softLabels_[SoftKey.INDEX_BACK], null, null);
                }
                if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK,
                        CustomKeyCode.KEY_OK))
                {
                    if (page_ == 0)
                    {
                        // On page 0, OK acts only after frame_ reaches the value of
                        // TYPE_BUILD_CONFIRM. It then moves to page 1 and restarts the frame count
                        // for that page's own wait.
                        if (frame_ >= TYPE_BUILD_CONFIRM)
                        {
                            page_++;
                            frame_ = 0;
                            // The key that turned the page does not close it too.
                            canvas_.ClearKeyBuffer();
                        }
                    }
                    else
                    {
                        if (page_ == 1)
                        {
                            if (frame_ >= TYPE_TALENT_LITT_ITEM)
                            {
                                chip_.preParameter_ = null;
                                chip_.cloth_
                                        .UpdateBestPopularity(chip_
                                                .GetPopularity(false));
                                chip_.cloth_.UpdateBestAppeal(chip_
                                        .GetAppeal(false));
                                chip_.cloth_
                                        .UpdateBestCapacity(chip_.capacity_);
                                chip_.cloth_.UpdateBestPrice(chip_
                                        .GetPrice(false));
                                a.Pop();
                                // In game state 2, the rack list is rebuilt because the new rack
                                // changes it. The list cursor is then moved to index i + 1, where
                                // i is selChip_'s new index, when the new chip sorts before
                                // selChip_.
                                if (apdat_.frmGame_.state_ == 2)
                                {
                                    apdat_.frmGame_.InitRackList();
                                    if (apdat_.selChip_ != null)
                                    {
                                        int i = apdat_.frmGame_.rackList_
                                                .IndexOf(apdat_.selChip_);
                                        int j = apdat_.frmGame_.rackList_
                                                .IndexOf(chip_);
                                        if (j < i)
                                        {
                                            apdat_.frmGame_.select_ = i + 1;
                                            // This keeps the cursor within 8 rows of the scroll
                                            // top. For example, select 12 with scroll 3 moves the
                                            // scroll to 4.
                                            if (apdat_.frmGame_.select_ > apdat_.frmGame_.scrollValue_
                                                    + 8)
                                            {
                                                apdat_.frmGame_.scrollValue_ = apdat_.frmGame_.select_ - 8;
                                            }
                                        }
                                    }
                                }
                                // A reinforcement count above 0 marks this as a reinforcement
                                // result rather than a new build. The count is reset so the next
                                // result takes the build path.
                                if (chip_.reinforcementCount_ > 0)
                                {
                                    // The save slot at index TYPE_SHOP_MENU is a once-only flag:
                                    // while it is 0, event 82 runs, and the slot is then set to 1.
                                    if (apdat_.save_.ints[TYPE_SHOP_MENU] == 0)
                                    {
                                        apdat_.ExecEvent(
                                                82, null, new int[]
                                        {
                                                selHuman_.chara_.id_,
                                                selHuman_.head_,
                                                selHuman_.bodyLower_,
                                                selHuman_.bodyUpper_
                                        });
                                        apdat_.save_.ints[TYPE_SHOP_MENU] = 1;
                                    }
                                    this.chip_.reinforcementCount_ = 0;
                                    return true;
                                }
                                // The save slot at index TYPE_CHANGE_JOB is the matching once-only
                                // flag for event 80 after a normal build.
                                if (apdat_.save_.ints[TYPE_CHANGE_JOB] == 0)
                                {
                                    apdat_
                                            .ExecEvent(
                                            80,
                                            null,
                                            new int[]
                                            {
                                                    selHuman_.chara_.id_,
                                                    selHuman_.head_,
                                                    selHuman_.bodyLower_,
                                                    selHuman_.bodyUpper_
                                            });
                                    apdat_.save_.ints[TYPE_CHANGE_JOB] = 1;
                                }
                                return true;
                            }
                        }
                    }
                    // Select or 戻る during the wait does not close it either (SubForm.Update).
                    canvas_.ClearKeyBuffer();
                    return true;
                }
            }
            else if (type_ == TYPE_ENLARGE_SHOP)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                // The floor is read before the dialog check. While the dialog is open this branch
                // returns before any key handling, so the floor confirmed is the one that was
                // selected when the dialog was pushed.
                FloorData floorData = (FloorData)floorData_.ElementAt(select_);
                if (dialog_ != null)
                {
                    int result5 = dialog_.result_;
                    // Result 0 is the first button of the two-button dialog. Any other result only
                    // closes this form, with that result copied to result_.
                    if (result5 == 0)
                    {
                        apdat_.enlargeFloor_ = floor_;
                        apdat_.enlargeFloorType_ = floorData.id_;
                        apdat_.enlargeType_ = 0;
                        int time = apdat_.GetTime();
                        // The time is divided by 3600 and tested against 8. For example, a time of
                        // 30000 gives 8, so eventWaitMonth_ becomes 1, while 28000 gives 7, so it
                        // becomes 0.
                        int num = time / 3600;
                        if (num < 8)
                        {
                            apdat_.eventWaitMonth_ = 0;
                        }
                        else
                        {
                            apdat_.eventWaitMonth_ = 1;
                        }
                        apdat_.AddPopup(apdat_.popupFix_[8]);
                        apdat_.SubMoney(4, floorData.price_);
                        // The event gets character 124's id and current head and body parts.
                        Character character = apdat_.characters_[124];
                        apdat_.ExecEvent(85,
                                null, new int[]
                                {
                                        character.id_,
                                        character.GetHead(true),
                                        character.GetBodyLower(true),
                                        character.GetBodyUpper(true)
                                });
                    }
                    dialog_ = null;
                    result_ = result5;
                    return Pop();
                }
                else
                {
                    if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT))
                    {
                        select_ = (select_ - 1 + floorData_
                                .Size()) % floorData_.Size();
                    }
                    if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_RIGHT))
                    {
                        select_ = (select_ + 1 + floorData_
                                .Size()) % floorData_.Size();
                    }
                    if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
                    {
                        // The first long in save_ is compared against prices in several branches,
                        // and the same check guards a maker contract.
                        if (apdat_.save_.lngs[0] < floorData.price_)
                        {
                            return Push(MakeDialog("お金が足りません。"));
                        }
                        dialog_ = MakeDialog("増築を実行しますか。",
                                MyFormBase.BUTTONSTR_HAI_IIE);
                        return Push(dialog_);
                    }
                }

            }
            else if (type_ == TYPE_ANNOUNCE)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                apdat_.resCom_.seb[10].Frame();
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)
                        || ((Config.DEBUG_CMD) && canvas_
                                .CheckKeyState(CustomKeyCode.KEY_BACK))
                        || apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
                {
                    result_ = -1;
                    if (announceType_ == 2)
                    {
                        if (!chara_.job_.visible_)
                        {
                            chara_.job_.visible_ = true;
                        }
                    }
                    return Pop();
                }
            }
            else if (type_ == TYPE_NEW_CLOTH || type_ == TYPE_NEW_MAPCHIP
                    || type_ == TYPE_NEW_ITEM || type_ == TYPE_NEW_CONTRACT)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                // The new-content notices show their labels and accept OK or back only once frame_
                // reaches the value of TYPE_COORDINATE.
                if (frame_ >= TYPE_COORDINATE)
                {
                    SetSoftLabel(AppData.softLabels_[0],
                            AppData.softLabels_[SoftKey.INDEX_BACK], null, null);
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK)
                        || ((Config.DEBUG_CMD) && canvas_
                                .CheckKeyState(CustomKeyCode.KEY_BACK)))
                {
                    if (frame_ >= TYPE_COORDINATE)
                    {
                        result_ = -1;
                        a.Pop();
                        return true;
                    }
                }
                if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
                {
                    if (frame_ >= TYPE_COORDINATE)
                    {
                        result_ = -1;
                        a.Pop();
                        return true;
                    }
                }
            }
            else if (type_ == TYPE_CHANGE_JOB)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                if (frame_ >= TYPE_CLERK_LIST_ITEM)
                {
                    SetSoftLabel(AppData.softLabels_[0],
                            AppData.softLabels_[SoftKey.INDEX_BACK], null, null);
                }
                if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK,
                        CustomKeyCode.KEY_OK)
                        || ((Config.DEBUG_CMD) && canvas_
                                .CheckKeyState(CustomKeyCode.KEY_BACK)))
                {
                    if (frame_ >= TYPE_CLERK_LIST_ITEM)
                    {
                        result_ = -1;
                        a.Pop();
                        // The save slot at index 138 is a once-only flag, so event 94 runs after
                        // the first job-change notice only.
                        if (apdat_.save_.ints[138] == 0)
                        {
                            apdat_.ExecEvent(94);
                            apdat_.save_.ints[138] = 1;
                        }
                        return true;
                    }
                    return true;
                }
            }
            else if (type_ == TYPE_SHOP_INFO)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
                {
                    // Going up from the first menu entry keeps the selection at 0 and wraps the
                    // page backwards. On any other page, going up returns to the page before, with
                    // the cursor on the last menu entry, 4.
                    if (scrollValue_ == 0)
                    {
                        select_--;
                        if (select_ < 0)
                        {
                            select_ = 0;
                            scrollValue_ = (scrollValue_ - 1 + scrollMaximum_)
                                    % scrollMaximum_;
                        }
                    }
                    else
                    {
                        scrollValue_ = (scrollValue_ - 1 + scrollMaximum_)
                                % scrollMaximum_;
                        select_ = 4;
                    }
                    // Landing on page 1 always selects the newest month. For example, with
                    // scrollMaximum_ = 2, pressing down on entry 4 goes to page 1, and select_
                    // becomes monthlySales_.Length - 1.
                    if (scrollValue_ == 1)
                    {
                        select_ = apdat_.monthlySales_.Length - 1;
                    }
                }
                if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
                {
                    if (scrollValue_ == 0)
                    {
                        select_++;
                        if (select_ > 4)
                        {
                            select_ = 0;
                            scrollValue_ = (scrollValue_ + 1 + scrollMaximum_)
                                    % scrollMaximum_;
                        }
                    }
                    else
                    {
                        scrollValue_ = (scrollValue_ + 1 + scrollMaximum_)
                                % scrollMaximum_;
                        select_ = 0;
                    }
                    if (scrollValue_ == 1)
                    {
                        select_ = apdat_.monthlySales_.Length - 1;
                    }
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT))
                {
                    if (scrollValue_ == 1)
                    {
                        // Left and right wrap over the months, but only on page 1.
                        select_ = (select_ - 1 + apdat_.monthlySales_.Length)
                                % apdat_.monthlySales_.Length;
                    }
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_RIGHT))
                {
                    if (scrollValue_ == 1)
                    {
                        select_ = (select_ + 1 + apdat_.monthlySales_.Length)
                                % apdat_.monthlySales_.Length;
                    }
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
                {
                    // OK acts only on page 0, where entries 0 to 4 each open a different list
                    // form.
                    if (scrollValue_ == 0)
                    {
                        if (select_ == 0)
                        {
                            return Push(new SubForm(TYPE_SALES_INFO));
                        }
                        if (select_ == 1)
                        {
                            return Push(new SubForm(TYPE_CUSTOMER_LIST));
                        }
                        if (select_ == 2)
                        {
                            return Push(new SubForm(TYPE_JOB_LIST));
                        }
                        if (select_ == 3)
                        {
                            return Push(new SubForm(TYPE_CLOTH_LIST));
                        }
                        if (select_ == 4)
                        {
                            return Push(new SubForm(TYPE_TROPHY_LIST));
                        }
                    }
                }

            }
            else if (type_ == TYPE_MAKER_LIST)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                b = 4;
                if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
                {
                    select_ = (select_ - 1 + scrollMaximum_) % scrollMaximum_;
                    if (select_ - scrollValue_ < 0)
                    {
                        scrollValue_--;
                    }
                    else
                    {
                        // Wrapping from the top to the last maker pins the window to the bottom,
                        // but never below 0. For example, 10 makers give scroll 6, while 3 makers
                        // give -1, which is clamped to 0.
                        if (select_ == scrollMaximum_ - 1)
                        {
                            scrollValue_ = scrollMaximum_ - b;
                            if (scrollValue_ < 0)
                            {
                                scrollValue_ = 0;
                            }
                        }
                    }
                }
                if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
                {
                    select_ = (select_ + 1 + scrollMaximum_) % scrollMaximum_;
                    if (select_ - scrollValue_ >= b)
                    {
                        scrollValue_ = select_ - (b - 1);
                    }
                    if (select_ == 0)
                    {
                        scrollValue_ = 0;
                    }
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
                {
                    Maker maker = (Maker)makers_.ElementAt(select_);
                    SubForm subForm6 = new SubForm(TYPE_MAKER_DETAIL);
                    subForm6.maker_ = maker;
                    // The list is popped before the detail form is pushed, so the two replace each
                    // other on the stack instead of piling up.
                    Pop();
                    return Push(subForm6);
                }
                if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
                {
                    return Pop();
                }
            }
            else if (type_ == TYPE_MAKER_RANKING)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT))
                {
                    Pop();
                    return Push(new SubForm(TYPE_FORECAST));
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_RIGHT))
                {
                    Pop();
                    return Push(new SubForm(TYPE_FORECAST));
                }
                if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
                {
                    return Pop();
                }
            }
            else if (type_ == TYPE_MAKER_DETAIL)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                if (dialog_ != null)
                {
                    int result6 = dialog_.result_;
                    dialog_ = null;
                    // Only result 0 signs the contract. It sets the flag, takes the price from
                    // money and runs the maker's contract event before the cloth list opens.
                    if (result6 == 0)
                    {
                        maker_.contract_ = true;
                        apdat_.SubMoney(4, maker_.contractPrice_);
                        apdat_.ExecEvent(maker_.contractEvent_);
                        SubForm subForm6 = new SubForm(TYPE_CONTRACT_CLOTH);
                        subForm6.maker_ = maker_;
                        return Push(subForm6);
                    }
                }
                // The list is rebuilt on every update from the clothes of this maker that are
                // contract-visible but not yet visible. It decides whether OK opens the cloth list
                // or closes the form.
                clothList_ = new Vector();
                for (int k = 0; k < apdat_.clothes_.Length; k++)
                {
                    Cloth cloth = apdat_.clothes_[k];
                    if (!cloth.visible_ && cloth.maker_ == maker_ &&
                        cloth.contractVisible_)
                        clothList_.AddElement(cloth);
                }
                if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_LEFT))
                {
                    // Flag 0 is set on the maker being left, whether the user moves to another
                    // maker, goes back or swaps to the list.
                    maker_.FlagOn(0);
                    select_ = (select_ - 1 + makers_.Size()) % makers_.Size();
                    maker_ = (Maker)makers_.ElementAt(select_);
                    scrollValue_ = 0;
                }
                else if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_RIGHT))
                {
                    maker_.FlagOn(0);
                    select_ = (select_ + 1 + makers_.Size()) % makers_.Size();
                    maker_ = (Maker)makers_.ElementAt(select_);
                    scrollValue_ = 0;
                }
                // A contracted maker scrolls its detail with up and down, wrapping over
                // scrollMaximum_.
                if (maker_.contract_)
                {
                    if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
                    {
                        scrollValue_ = (scrollValue_ - 1 + scrollMaximum_) % scrollMaximum_;
                    }
                    if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
                    {
                        scrollValue_ = (scrollValue_ + 1 + scrollMaximum_)
                                % scrollMaximum_;
                    }
                    if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
                    {
                        if (clothList_.Size() > 0)
                        {
                            SubForm subForm6 = new SubForm(TYPE_CONTRACT_CLOTH);
                            subForm6.maker_ = maker_;
                            return Push(subForm6);
                        }
                        return Pop();
                    }
                }
                else
                {
                    if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
                    {
                        if (apdat_.save_.lngs[0] < maker_.contractPrice_)
                        {
                            return Push(MakeDialog("お金が足りません。"));
                        }
                        dialog_ = MakeDialog("契約を結びますか？",
                                MyFormBase.BUTTONSTR_HAI_IIE);
                        return Push(dialog_);
                    }
                }
                if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
                {
                    maker_.FlagOn(0);
                    return Pop();
                }
                // Soft label 18 replaces the detail with the maker list, carrying the current
                // maker.
                if (apdat_.IsPushSoftLabel(18))
                {
                    Pop();
                    SubForm subForm6 = new SubForm(TYPE_MAKER_LIST);
                    subForm6.maker_ = maker_;
                    return Push(subForm6);
                }
            }
            else if (type_ == TYPE_MAKER_BONUS)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK,
                        CustomKeyCode.KEY_OK))
                {
                    if (frame_ >= TYPE_COMBINATION)
                    {
                        c = apdat_
                                .GetMakerYearlySalesCount(maker_);
                        long num = maker_.bonus_;
                        // From 200 to 999 sales, the bonus is multiplied by whole hundreds of
                        // sales. For example, a count of 250 with a bonus of 100 gives num = 200
                        // and a payout of 250 * 200 = 50000.
                        if (c >= 200 && c < 1000)
                        {
                            num *= c / 100;
                        }
                        else
                        {
                            // From 1000 upward the multiplier is fixed per band: 10, then 20 from
                            // 2000, then 30 from 3000. Below 200 the bonus is left as it is.
                            if (c >= 1000 && c < 2000)
                            {
                                num *= 10L;
                            }
                            else
                            {
                                if (c >= 2000 && c < 3000)
                                {
                                    num *= 20L;
                                }
                                else
                                {
                                    if (c >= 3000)
                                    {
                                        num *= 30L;
                                    }
                                }
                            }
                        }
                        // c is an int and num is a long, so the product is computed as a long.
                        apdat_.AddMoney(4, c * num);
                        return Pop();
                    }
                    // Select or 戻る during the wait does not close it either (SubForm.Update).
                    canvas_.ClearKeyBuffer();
                    return true;
                }
            }
            else if (type_ == TYPE_MAKER_FRIENDSHIP)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK,
                        CustomKeyCode.KEY_OK))
                {
                    // After the wait, this notice is replaced by the contract-cloth list. Event 86
                    // is run after the push, with the maker's character shown.
                    if (frame_ >= TYPE_SALES_INFO)
                    {
                        Pop();
                        Character character2 = apdat_.characters_[maker_.chara_];
                        SubForm subForm6 = new SubForm(TYPE_CONTRACT_CLOTH);
                        subForm6.maker_ = maker_;
                        Push(subForm6);
                        apdat_.ExecEvent(86, null, new int[]
                                {
                                        character2.id_,
                                        character2.GetHead(true),
                                        character2.GetBodyLower(true),
                                        character2.GetBodyUpper(true)
                                });
                        return true;
                    }
                    // Select or 戻る during the wait does not close it either (SubForm.Update).
                    canvas_.ClearKeyBuffer();
                    return true;
                }
            }
            else if (type_ == TYPE_BUILD_CONFIRM
                    || type_ == TYPE_REINFORCEMENT_RACK)
            {
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_OK))
                {
                    if (type_ == TYPE_BUILD_CONFIRM)
                    {
                        // reinforcementCount_ is cleared after building so that the build result
                        // page takes the normal-build path rather than the reinforcement path.
                        BuildRack(chip_, cloth_, true);
                        result_ = 0;
                        chip_.reinforcementCount_ = 0;
                        Pop();
                        // The save slot at index TYPE_BUILD_DETAIL is a once-only flag. While it
                        // is 0, event 79 runs with the clerk nearest the chip, and the slot is set
                        // to 1 only when a clerk was found. Otherwise sound 24 plays.
                        if (apdat_.save_.ints[TYPE_BUILD_DETAIL] == 0)
                        {
                            Human clerk = chip_.GetNearClerk(false);
                            if (clerk == null)
                            {
                                // When no clerk is near, the break leaves each row after its first
                                // entry, but the outer loop carries on. So clerk ends as the first
                                // clerk of the last row that has any entries.
                                for (int key2 = 0; key2 < apdat_.clerks_.Length; key2++)
                                {
                                    for (int l = 0; l < apdat_.clerks_[key2].Length; l++)
                                    {
                                        clerk = apdat_.clerks_[key2][l];
                                        break;
                                    }
                                }
                            }
                            if (clerk != null)
                            {
                                apdat_.ExecEvent(79,
                                        null, new int[]
                                        {
                                                clerk.chara_.id_,
                                                clerk.head_,
                                                clerk.bodyLower_,
                                                clerk.bodyUpper_
                                        });
                                apdat_.save_.ints[TYPE_BUILD_DETAIL] = 1;
                            }
                        }
                        else
                        {
                            apdat_.PlaySe(24);
                        }
                        return true;
                    }
                    else
                    {
                        // The reinforcement cost is indexed by the cloth's current level. For
                        // example, level 2 reads lvCondition_[1].
                        if (apdat_.save_.lngs[0] >= cloth_.lvCondition_[cloth_.lv_ - 1])
                        {
                            chip_.EscapeHuman();
                            chip_.ResetOrder();
                            chip_.RemakeRack();
                            chip_.ResetBonus();
                            chip_.makeCount_ = 0;
                            apdat_.SubMoney(6, cloth_.lvCondition_[cloth_.lv_ - 1]);
                            chip_.preParameter_ = new int[4];
                            chip_.preParameter_[0] = chip_.capacity_;
                            chip_.preParameter_[1] = chip_.GetPopularity(false);
                            chip_.preParameter_[2] = chip_.GetAppeal(false);
                            chip_.preParameter_[3] = chip_.GetPrice(false);
                            // Setting the count to 1 sends the next build result page down its
                            // reinforcement path, which resets the count to 0.
                            chip_.reinforcementCount_ = 1;
                            result_ = 0;
                            Pop();
                            // This mirrors the build path, but uses the save slot at index
                            // TYPE_CLERK_MENU and event 81.
                            if (apdat_.save_.ints[TYPE_CLERK_MENU] == 0)
                            {
                                Human clerk = chip_.GetNearClerk(false);
                                if (clerk == null)
                                {
                                    for (int key2 = 0; key2 < apdat_.clerks_.Length; key2++)
                                    {
                                        for (int l = 0; l < apdat_.clerks_[key2].Length; l++)
                                        {
                                            clerk = apdat_.clerks_[key2][l];
                                            break;
                                        }
                                    }
                                }
                                if (clerk != null)
                                {
                                    apdat_.ExecEvent(81,
                                            null, new int[]
                                            {
                                                    clerk.chara_.id_,
                                                    clerk.head_,
                                                    clerk.bodyLower_,
                                                    clerk.bodyUpper_
                                            });
                                    apdat_.save_.ints[TYPE_CLERK_MENU] = 1;
                                }
                            }
                            else
                            {
                                apdat_.PlaySe(24);
                            }
                            return true;
                        }
                        else
                        {
                            return Push(MakeDialog("お金が足りません。"));
                        }
                    }
                }
                if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK))
                {
                    result_ = -1;
                    return Pop();
                }
            }
            else if (type_ == TYPE_FORECAST)
            {
                frame_ = (frame_ + 1) % int.MaxValue;
                if (scrollMaximum_ != 0)
                {
                    if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_UP))
                    {
                        scrollValue_ = (scrollValue_ - 1 + scrollMaximum_)
                                % scrollMaximum_;
                    }
                    if (canvas_.CheckKeyRepeat(CustomKeyCode.KEY_DOWN))
                    {
                        scrollValue_ = (scrollValue_ + 1 + scrollMaximum_)
                                % scrollMaximum_;
                    }
                    // After the wrapping step, the scroll is held at scrollMaximum_ - 1, so it
                    // never reaches scrollMaximum_ itself.
                    if (scrollValue_ >= (scrollMaximum_ - 1))
                    {
                        scrollValue_ = scrollMaximum_ - 1;
                    }
                    if (scrollValue_ < 0)
                    {
                        scrollValue_ = scrollMaximum_;
                    }
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_LEFT))
                {
                    Pop();
                    return Push(new SubForm(TYPE_MAKER_RANKING));
                }
                if (canvas_.CheckKeyPulse(CustomKeyCode.KEY_RIGHT))
                {
                    Pop();
                    return Push(new SubForm(TYPE_MAKER_RANKING));
                }
            }
            else
            {
                // Every type not handled in this method is handled by _update4.
                return _update4();
            }

            // This shared tail runs for every branch above that did not return. Back or OK sets
            // result_ to -1 and pops the top form through the manager.
            if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK,
                    CustomKeyCode.KEY_OK))
            {
                result_ = -1;
                a.Pop();
            }
            return true;
		}

	}
}
