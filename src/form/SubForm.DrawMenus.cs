/*
 * Renders one SubForm according to its `type_`. The types handled here are message and choice
 * dialogs, several menu variants, the talk window, the settings screen, the manual pages and the
 * build list; every other type goes to `Draw2`. Most branches draw their visuals and register
 * touch areas with `GameView.AddTouch` in the same pass. Those areas usually carry the row or
 * button index OR'ed into a flag value such as 131072. Drawing is skipped entirely while the form
 * is hidden, waiting, or covered by a form it should not show through. The build list and manual
 * branches also read or advance animation counters (`frame_`, `frame2_`, `loopCounter_`).
 */
using System;
using kairo.unity.ui;
using kairo.unity.surface;
using kairo.unity.form;
using kairo.unity.util;
using fukuya.main;
using fukuya.data;
using game;
using surface;
using kairo.common.cfg;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Draws this form into `g` for the current frame. It returns early, drawing nothing and
        /// registering no touch areas, when `untilActiveHide_` is set, when `wait_` is positive,
        /// when `type_` is 8, or when a covering form blocks it.
        /// </summary>
        private void _draw(Graphics g)
        {
            // Both tracking fields are set before any early return, so they hold this value
            // whenever drawing starts.
            errFunc_ = 20000;
            errLine_ = 20000;
            if (untilActiveHide_ || wait_ > 0) return;
            FormBase topform;
            SubForm topform2;
            // A non-menu form that is not frontmost is still drawn if the top form has id 4 and
            // that form is a menu or has the same `type_`. For example, a type 1 dialog behind
            // another type 1 dialog is drawn, but one behind a type 5 non-menu form is not. The
            // cast on the next lines assumes id 4 identifies a `SubForm`.
            if (!IsMenu() && !apdat_.IsTopForm(this))
            {//このフォームが最前面のフォームでない場合
                topform = formMan_.GetTopForm();
                if (topform.GetId() != 4) return;
                topform2 = (SubForm)topform;
                if (!topform2.IsMenu() && topform2.type_ != type_) return;
            }

            // `font` is re-fetched from `g` in later branches before it is resized, because
            // helpers such as `SetFontSizeToSmall` change the font set on `g`.
            Font font = g.GetFont();
            // Types 1, 7 and 2 share the same message window, text box and centered button row.
            if (type_ == 1 || type_ == 7 || type_ == 2) //「メッセージ」「決定キャンセル」「直接選択」？
            {//フォームの描画
                apdat_.DrawWindow(g, 210, 110, 25, "メッセージ");
                apdat_.DrawBox(g, 26, 102, 213, 160);
                font = g.GetFont();
                font.SetSize(12);
                g.SetFont(font);
                // Japanese text uses the overload with spacing 6. Other languages use the overload
                // with a leading null and spacing 3, and multi-line text starts 3 pixels higher
                // (114 instead of 117) with a box height of 36 instead of 32.
                if (Language.Japanese())
                {
                    TextLayout.Draw(g, text_, 26, 117, 187, 32, Graphics.GetColorOfRGB(6, 6, 6), 6, SubForm.TYPE_REQUEST_DETAIL);
                }
                else
                {
                    if (text_.IndexOf('\n') != -1)
                    {
                        TextLayout.Draw(null, g, text_, 26, 114, 187, 36, Graphics.GetColorOfRGB(6, 6, 6), 3, SubForm.TYPE_REQUEST_DETAIL);
                    }
                    else
                    {
                        TextLayout.Draw(null, g, text_, 26, 117, 187, 32, Graphics.GetColorOfRGB(6, 6, 6), 3, SubForm.TYPE_REQUEST_DETAIL);
                    }
                }
                //選択肢描画
                apdat_.SetFontSizeToSmall(g);
                // Type 7 shows its buttons only while `saveState_` is 2. All other types in this
                // group always show them.
                if (type_ != 7 || saveState_ == 2)
                {

                    // Every button gets the same width, taken from the widest label plus 10. A
                    // label whose measurement throws is logged and left out of the maximum.
                    float max = 0;
                    for (int i = 0; i < selectButtons_.Length; i++)
                    {
                        try
                        {
                            float val = font.StringWidthF(selectButtons_[i]) + 10;//10はタッチエリアの幅調整用
                            if (max < val) max = val;
                        }
                        catch (Exception e)
                        {
                            Log.Info(e);
                            if (Config.PRINT) Log.Info("おかしいぞー");
                        }
                    }
                    max += 2;//微調整
                    int width = SubForm.TYPE_CLOTH_LIST;
                    for (int i = 0; i < selectButtons_.Length; i++)
                    {
                        // Buttons are spaced `width` apart and centered on x = 120. With 2
                        // buttons, (2 - 1) * width / 2 gives width / 2, so the centers are 120 -
                        // width/2 and 120 + width/2. The multiplication happens before the integer
                        // division.
                        int cx = 120 - (selectButtons_.Length - 1) * width / 2 + i * width;
                        if (i == select_)
                        {
                            g.SetColor(AppData.COLOR_SELECT_FILL);
                            // The second rectangle is 8 wider and 2 taller than the first, so the
                            // highlight ends up max + 18 wide and 16 tall behind the selected
                            // label.
                            g.FillRect(cx - max / 2 - 5, 166, max + 10, 14);
                            g.FillRect(cx - max / 2 - 5 - 4, 165, max + 10 + 8, 16);
                        }
                        // The label font is reset to 12 for every button because the end of each
                        // pass switches `g` back to the small font.
                        font = g.GetFont(); font.SetSize(12); g.SetFont(font);
                        g.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
                        g.DrawString(selectButtons_[i], cx, 167, 2);
                        apdat_.SetFontSizeToSmall(g);
                        // A single button registers a touch with no rectangle. With several
                        // buttons, each gets a rectangle whose value is 131072 | i, so the second
                        // button reports 131073.
                        if (selectButtons_.Length == 1)
                            GameView.AddTouch(2);
                        else
                            GameView.AddTouch(g, 2, (int)(cx - max / 2 - 5), 156, (int)(max + 10), TYPE_REQUEST_DETAIL, 131072 | i);
                    }

                }
            }
            else if (type_ == 3) //メニュー
            {
                // The main menu (type 3) draws a frame, then `DrawMenu` with mode 0. The bottom
                // bar and the info line are both placed `TYPE_RANKING_LIST` above the game height.
                apdat_.resCom_.seb[TYPE_BUILD_RACK].DrawFrame(g, 0, 0, apdat_.resCom_.img, 0, -1);
                DrawMenu(g, 0);
                DrawMainMenuBtm(g, 0, view_.GetGameHeight() - TYPE_RANKING_LIST);
                //もう一度来てください表示
                DrawMenuInfo(g, 0, view_.GetGameHeight() - TYPE_RANKING_LIST);
                //外部タッチ
                GameView.AddTouch(4, 22, TouchOption.Create(2));

            }
            else if (type_ == 23)
            {
                // Types 23 and 4 and the cloth, clerk and shop menus all draw identically:
                // `DrawMenu` in mode 1 plus the same outside-touch area. Type 9 uses the same mode
                // but registers no touch.
                DrawMenu(g, 1);
                GameView.AddTouch(4, 22, TouchOption.Create(2));
            }
            else if (type_ == 4)
            {
                DrawMenu(g, 1);
                GameView.AddTouch(4, 22, TouchOption.Create(2));
            }
            else if (type_ == TYPE_CLOTH_MENU)
            {
                DrawMenu(g, 1);
                GameView.AddTouch(4, 22, TouchOption.Create(2));
            }
            else if (type_ == TYPE_CLERK_MENU)
            {
                DrawMenu(g, 1);
                GameView.AddTouch(4, 22, TouchOption.Create(2));
            }
            else if (type_ == TYPE_SHOP_MENU)
            {
                DrawMenu(g, 1);
                GameView.AddTouch(4, 22, TouchOption.Create(2));
            }
            else if (type_ == 0)
            {
                // The talk window (type 0) shows the character at `humanCharaIndex_`. Its text
                // comes from `textLay_`, which keeps its own progress between frames.
                Character chara = apdat_.characters_[humanCharaIndex_];
                apdat_.DrawWindow(g, 204, 132, 25, "会話ウィンドウ");
                apdat_.DrawBox(g, 26, 93, 213, 170);
                apdat_.resCom_.seb[8].Draw(g, 170, 166, apdat_.resCom_.img, -1);
                g.SetColor(AppData.COLOR_TALK_DIALOG_TEXT);
                textLay_.Draw(g, 36, 102);
                // The continue marker appears only after `textLay_` reports that the whole text
                // has been shown.
                if (textLay_.IsEnd()) apdat_.resCom_.seb[10].Draw(g, 201, 163, apdat_.resCom_.img, -1);
                g.SetColor(AppData.COLOR_TALK_DIALOG_NAME);
                // The name is centered at x = 120 in the Japanese layout and at x = 100 otherwise.
                if (AppData.IsJapaneseStyle())
                {
                    g.DrawString(chara.GetFullName(), 120, 178, 2);
                }
                else
                {
                    g.DrawString(chara.GetFullName(), 100, 178, 2);
                }
                // A `head_` of -1 draws the character in its default look. Any other value draws
                // it with the explicit head and body parts held by this form.
                if (head_ == -1)
                {
                    chara.Draw(g, 186, 191);
                }
                else
                {
                    chara.Draw(g, head_, bodyUpper_, bodyLower_, 186, 191, 2);
                }
                // The talk window registers a touch with no rectangle.
                GameView.AddTouch(2);
            }
            else if (type_ == 5) //設定
            {
                font = g.GetFont();
                font.SetSize(12);
                g.SetFont(font);
                // The settings screen (type 5) takes its layout from the box edges that
                // `DrawWindow` returns, read through the `WNDRET_*` indices. All rows and the
                // footer are positioned relative to that box.
                int[] arr = DrawWindow(g, 210, 190, "設定", 4, 4, TYPE_MAKER_FRIENDSHIP, 80, WNDFLAG_BOX);
                int x = arr[WNDRET_BOX_LEFT] + 10;
                int w = 24;
                int ny = arr[WNDRET_BOX_TOP] + 22;
                // `by` is the left edge of the value column and `rightx` its right edge. Both the
                // option slots and the arrows are placed between them.
                int by = x + SubForm.TYPE_CLOTH_LIST;
                int rightx = arr[WNDRET_BOX_RIGHT] - 15;

                // Four setting rows are drawn, 24 pixels apart, with `ny` as each row's text
                // baseline.
                for (int i = 0; i < 4; i++, ny += w)
                {
                    int bw = TYPE_MAKER_LIST;
                    // The highlight width depends on the row: the volume rows, the currency and
                    // orientation rows, and the rest each use their own constant. Non-Japanese
                    // layouts always use a width of 56.
                    if (i == CONFIG_BGM || i == CONFIG_SE) bw = TYPE_CLERK_CHANGE;
                    else if (i == CONFIG_CURRENCY || i == CONFIG_ORIENTATION) bw = TYPE_CLERK_LIST_ITEM;
                    if (select_ == i)
                    {
                        g.SetColor(159, 189, 255);
                        if (Jp())
                            g.FillRect(x - 1, ny - 1, bw + 2, 14);
                        else
                            g.FillRect(x - 1, ny - 1, 56, 14);
                    }
                    int tmp = x + TYPE_BUILD_RACK;
                    // The row touch area starts at x = -120, so it reaches the left edge of the
                    // screen. Its value, 131072 | i, selects row i.
                    GameView.AddTouch(g, 6, -120, ny - 6, 120 + tmp, w, 131072 | i);

                    //選択肢を描画
                    font = g.GetFont();
                    font.SetSize(12);
                    g.SetFont(font);
                    g.SetColor(TYPE_BUILD_RACK, TYPE_BUILD_RACK, TYPE_BUILD_RACK);
                    g.DrawString(CONFIG_NAMES[i], x, ny);

                    // For reversed rows the stored 0/1 value is flipped with (val + 1) % 2, so 0
                    // is shown as option 1 and 1 as option 0.
                    int val = GetTouchValue(CONFIG_VALUES[i], 0);
                    if (CONFIG_VALUE_REVERSE[i]) val = (val + 1) % 2;
                    // The volume rows show a number and register three touch areas: one from `tmp`
                    // up to the number, one starting 20 pixels left of `rightx`, and a horizontal
                    // drag strip between them. The drag strip reports `CONFIG_VALUES[i]` and
                    // carries the row id in its extended values.
                    if (i == CONFIG_BGM || i == CONFIG_SE)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(TYPE_BUILD_RACK, TYPE_BUILD_RACK, TYPE_BUILD_RACK));
                        g.DrawString(val, by - 12, ny, 4);
                        GameView.AddTouch(g, 21, tmp, ny - 6, by + 20 - tmp, w, 131072 | i, TouchOption.Create().ExtendValues(65552));
                        GameView.AddTouch(g, 20, rightx - 20, ny - 6, 240, w, 131072 | i, TouchOption.Create().ExtendValues(65554));
                        GameView.AddTouch(g, 19, by + 25, ny - 6, rightx - by - TYPE_TALENT_LITT_ITEM, w, CONFIG_VALUES[i], TouchOption.Drag(by + 25, 0, rightx - by - TYPE_TALENT_LITT_ITEM, 0, 6, 0).Flag(4).ExtendValues(131072 | i));
                    }
                    else
                    {
                        for (int j = 0; j < CONFIG_VALUE_NAMES[i].Length; j++)
                        {
                            // 共通変数を利用して表示する位置を取得
                            int[] c = apdat_.GetEvenlyDivisionArea(by, rightx, 2, j, 2);

                            bool selected = false;
                            // The orientation row marks option 0 when the value is -1 and option 1
                            // for any other value, since option 1 stores the device's current
                            // orientation instead of a fixed index.
                            if (i == CONFIG_ORIENTATION)
                            {
                                if (j == 0 && val == -1) selected = true;
                                if (j == 1 && val != -1) selected = true;
                            }
                            else
                            {
                                if (val == j) selected = true;
                            }
                            if (selected)
                            {
                                g.SetColor(159, 189, 255);
                                // The highlight is 54 pixels wide, starting 27 pixels left of the
                                // slot's center.
                                g.FillRect(c[0] + (c[1] - c[0]) / 2 - 26 - 1, ny - 1, 54, 14); // -1は微調整
                            }

                            g.SetColor(TYPE_BUILD_RACK, TYPE_BUILD_RACK, TYPE_BUILD_RACK);
                            // While `sysSave_.ints[12]` is 0, the first speed option is greyed out
                            // and the `continue` below skips its touch area, so it cannot be
                            // chosen.
                            if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[12] == 0)
                                g.SetColor(128, 128, 128); // GR_GRAY

                            g.DrawString(CONFIG_VALUE_NAMES[i][j], c[0] + (c[1] - c[0]) / 2, ny, 2);

                            if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[12] == 0)
                                continue;

                            int tmp2;
                            // The value stored on touch must decode back to the same option.
                            // Orientation option 0 stores -1 and option 1 stores
                            // `app_.GetOrientation()`. Other rows store j, flipped for reversed
                            // rows just as the read was flipped above.
                            if (i == CONFIG_ORIENTATION)
                            {
                                if (j == 0) tmp2 = -1; // Apple の Normal に対応
                                else tmp2 = app_.GetOrientation();
                            }
                            else
                            {
                                tmp2 = j;
                                if (CONFIG_VALUE_REVERSE[i]) tmp2 = (tmp2 + 1) % 2;
                            }

                            // j == 0 じゃない方がタッチ幅は左右の未タッチ領域の幅と同じ大きさにしてある
                            if (j == 0)
                                GameView.AddTouch(g, 6, tmp, ny - 6, c[1] + 2 - tmp, w,
                                    Tv(CONFIG_VALUES[i], tmp2), TouchOption.Create().ExtendValues(131072 | i));
                            else
                                GameView.AddTouch(g, 6, c[0] - 2, ny - 6, 240, w,
                                    Tv(CONFIG_VALUES[i], tmp2), TouchOption.Create().ExtendValues(131072 | i));
                        }
                        // タッチのときの選択
                        apdat_.resCom_.DrawSeb(g, by - 7 - loopCounter_ % 20 / 5, ny + 4, 4, 3);
                        apdat_.resCom_.DrawSeb(g, rightx + loopCounter_ % 20 / 5, ny + 4, 4, 1);
                    }
                }
                // Help text under the box depends on the selected row. Rows without a case here
                // show no footer.
                ny = GetBoxFooterY(arr[WNDRET_BOX_BOTTOM]);
                if (select_ == CONFIG_QUALITY)
                {
                    g.SetColor(Graphics.GetColorOfRGB(TYPE_BUILD_RACK, TYPE_BUILD_RACK, TYPE_BUILD_RACK));
                    g.DrawString("速度優先にすると一部の演出や", arr[WNDRET_BOX_LEFT] + 15, ny, 17);
                    g.DrawString("表示が削除されます", arr[WNDRET_BOX_LEFT] + 15, ny + 18, 17);
                }
                else if (select_ == CONFIG_SPEED)
                {
                    g.SetColor(Graphics.GetColorOfRGB(TYPE_BUILD_RACK, TYPE_BUILD_RACK, TYPE_BUILD_RACK));
                    g.DrawString("ゲームの動作速度を変更します", arr[WNDRET_BOX_LEFT] + 15, ny, 17);
                    g.SetColor(Graphics.GetColorOfRGB(200, 0, 0)); // RT_RED
                    // The red note is drawn without the anchor argument the other footer lines
                    // pass.
                    g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", arr[WNDRET_BOX_LEFT] + 15, ny + 18);
                }
                else if (select_ == CONFIG_BGM || select_ == CONFIG_SE)
                {
                    g.SetColor(Graphics.GetColorOfRGB(TYPE_BUILD_RACK, TYPE_BUILD_RACK, TYPE_BUILD_RACK));
                    g.DrawString("ゲーム中のボリュームを", arr[WNDRET_BOX_LEFT] + 15, ny, 17);
                    g.DrawString("設定します", arr[WNDRET_BOX_LEFT] + 15, ny + 18, 17);
                }
                else if (select_ == CONFIG_CURRENCY)
                {
                    g.SetColor(Graphics.GetColorOfRGB(TYPE_BUILD_RACK, TYPE_BUILD_RACK, TYPE_BUILD_RACK));
                    g.DrawString("お金の表記を変更できます", arr[WNDRET_BOX_LEFT] + 15, ny, 17);
                    g.DrawString("\\100 = $1というレートです", arr[WNDRET_BOX_LEFT] + 15, ny + 18, 17);
                }
                apdat_.SetFontSizeToSmall(g);
            }
            else if (type_ == 6)
            {
                // In the manual (type 6), non-Japanese layouts widen the window by
                // `TYPE_BUILD_CONFIRM`. Half of that width goes to each side of the box, and the
                // arrows and text are shifted by the same half.
                int add = 0;
                if (!Jp()) add = TYPE_BUILD_CONFIRM;
                // The title shows the page as page_ + 1 over the total, so page 0 of 5 appears as
                // "1/5".
                string[] templates = new string[] { "遊び方", " ", "" + (page_ + 1), "/", "" + apdat_.manualTexts_.Length };
                apdat_.DrawWindow(g, 180 + add, 180, 25, LT(templates[0]) + templates[1] + templates[2] + templates[3] + templates[4]);
                // The page arrows bob with `frame_ % 20 / 5`, one moving left and the other right.
                GameView.AddTouch(g, 1, TYPE_MAKER_RANKING - frame_ % 20 / 5 - add / 2, TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 3, 16);
                GameView.AddTouch(g, 1, 193 + frame_ % 20 / 5 + add / 2, TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 1, 18);
                apdat_.DrawBox(g, TYPE_MAKER_DETAIL - add / 2, TYPE_RANKING_LIST, 203 + add / 2, 214);
                // The last page is replaced by an about page. It shows a room with the live
                // `humans_` clipped to a 159 by 52 area, followed by the title and credit lines.
                if (page_ == apdat_.manualTexts_.Length - 1)
                {
                    int greenColor = Graphics.GetColorOfRGB(206, 199, 191);
                    g.SetColor(Graphics.GetColorOfRGB(TYPE_BUILD_RACK, TYPE_BUILD_RACK, TYPE_BUILD_RACK));
                    g.DrawString("このゲームについて", 120, 82, 2);
                    //roomを表示 realmを一つ
                    g.SetClip(40, 108, 159, 52);
                    resEvents_[2].seb[0].DrawFrame(g, 28, 87, resEvents_[2].img, 0, -1);
                    for (int i = 0; i < humans_.Size(); i++)
                    {
                        Human human = (Human)humans_.ElementAt(i);
                        int dir = human.direction_;
                        // A direction of 0 is drawn as direction 1.
                        if (dir == 0) dir = 1;
                        human.DrawMove(g, (int)human.x_, (int)human.y_, human.bodyLower_, human.bodyUpper_, human.head_, human.hand_, dir, 0, human.frame_, 4);
                        //吹き出し表示
                        if (human.fukidashi_ != -1)
                        {
                            apdat_.DrawFukidashi(g, (int)human.x_, (int)human.y_ - 23, human.fukidashi_, false);
                        }
                    }
                    g.ClearClip();
                    //枠
                    g.SetColor(greenColor);
                    g.DrawRect(40, 108, 158, 51);
                    g.SetColor(Graphics.GetColorOfRGB(TYPE_BUILD_RACK, TYPE_BUILD_RACK, TYPE_BUILD_RACK));
                    g.DrawString(LT("アパレル洋品店") + (Config.TRIAL_VERSION ? " Lite" : ""), 120, 174, 2);
                    g.DrawString("(C)エグザンプル工房", 120, 190, 2);
                }
                else
                {
                    // Every page except the last draws its text from `textLay_`.
                    textLay_.Draw(g, TYPE_CLERK_LIST_ITEM - add / 2, 82);
                }
                if (page_ == 0)
                {
                    // The first page gets an extra frame drawn at (150, 81).
                    apdat_.resCom_.seb[23].DrawFrame(g, 150, 81, apdat_.resCom_.img, 8, -1);
                }
                GameView.AddTouch(2, TouchOption.Create(2));
            }
            else if (type_ == 8)
            {
                // Type 8 draws nothing and registers no touch areas.
                return;
            }
            else if (type_ == 9) // 建築
            {
                DrawMenu(g, 1);
            }
            else if (type_ == 11)
            {
                // Type 11 is the build list: three category tabs, four visible item rows starting
                // at `scrollValue_`, a selection frame, a scroll touch and a popup describing the
                // selected item.
                int blackColor = Graphics.GetColorOfRGB(98, 87, 86);
                int pinkColor = Graphics.GetColorOfRGB(233, 167, 192);
                int pink2Color = Graphics.GetColorOfRGB(202, 136, 161);
                int pink3Color = Graphics.GetColorOfRGB(239, 216, 223);
                int grayColor = Graphics.GetColorOfRGB(199, 185, 191);
                int white2Color = Graphics.GetColorOfRGB(255, 230, 195);
                int whiteColor = Graphics.GetColorOfRGB(254, 254, 254);
                int whiteCyanColor = Graphics.GetColorOfRGB(153, 248, 248);
                int cyanColor = Graphics.GetColorOfRGB(214, 252, 252);
                int lightGreenColor = Graphics.GetColorOfRGB(0, 209, 8);
                int greenColor = Graphics.GetColorOfRGB(130, 255, 200);
                int tw1 = 19;
                int tw2 = 28;
                // framehhは処理の中でずっといじられているので変数で用意
                int hh = 3;
                int w1 = 202;
                int w2 = 185;
                int w3 = 21;
                int w4 = 158;
                int w5 = 5;
                int w6 = 8;
                int w7 = 213;
                int w8 = 5;
                // Each call moves `frame_` one step toward `hh`, and every size below is scaled by
                // `frame_ / hh`, so the window grows in over three draws. For example, w1 = 202
                // gives widths of 67, 134 and 202, since each size is multiplied before the
                // integer division.
                frame_++;
                if (frame_ > hh) frame_ = hh;
                g.SetColor(blackColor);
                g.DrawRect(tw1, tw2, w1 * frame_ / hh, w2 * frame_ / hh);
                g.DrawRect(tw1, tw2, (w1 - 1) * frame_ / hh, (w2 - 1) * frame_ / hh);
                g.SetColor(pinkColor);
                g.FillRect(tw1 + 1, tw2 + 1, (w1 - 2) * frame_ / hh, w3 * frame_ / hh);
                g.FillRect(tw1 + 1, tw2 + w3 + 1, w5 * frame_ / hh, w4 * frame_ / hh);
                g.FillRect(tw1 + w1 - (w6 + 1), tw2 + w3 + 1, w6 * frame_ / hh, w4 * frame_ / hh);
                g.FillRect(tw1 + 1, tw2 + w2 - (w8 + 1), (w1 - 2) * frame_ / hh, w8 * frame_ / hh);
                int tw3 = SubForm.TYPE_CLOTH_LIST;
                string[] shopStr = new string[] { "洋服棚", "設備", "ﾃﾅﾝﾄ" };
                for (int i = 0; i < 3; i++)
                {
                    // Tab sprites use the same growth as a scale per thousand, so frame 1 of 3
                    // gives 333.
                    int sscale = 1000 * frame_ / hh;
                    int cx = tw1 + 2 + tw3 * i;
                    // The current category's tab uses sprite frame 0 with white text. The other
                    // tabs use frame 1 with light orange text.
                    if (i == buildCategory_)
                    {
                        apdat_.DrawSeb(g, cx + 2, tw2 + 4, apdat_.resCom_.seb[TYPE_COMBINATION], apdat_.resCom_.img, 0, sscale, sscale, tw3, -1);
                        g.SetColor(AppData.COLOR_TEXT_WHITE);
                    }
                    else
                    {
                        apdat_.DrawSeb(g, cx + 2, tw2 + 4, apdat_.resCom_.seb[TYPE_COMBINATION], apdat_.resCom_.img, 1, sscale, sscale, tw3, -1);
                        g.SetColor(AppData.COLOR_TEXT_LIGHT_ORANGE);
                    }
                    g.DrawString(shopStr[i], cx + tw3 / 2 + 1, tw2 + 7, 2);
                    // A category flagged in `buildCategoryNew_` shows a badge that switches frames
                    // every 8 counts of `frame2_`.
                    if (buildCategoryNew_[i])
                        apdat_.resCom_.seb[120].DrawFrame(g, cx + TYPE_MAKER_RANKING, tw2, apdat_.resCom_.img, frame2_ / 8 % 2, -1);
                }
                int colw = TYPE_COMBINATION; // 1列目の幅
                int itemh = TYPE_MAKER_FRIENDSHIP; // アイテム行の高さ
                int w9 = 112; // 2行目のｗｉｄｔｈ
                // The backgrounds of all four rows are drawn before the checks below, so empty
                // rows still show their frames.
                for (int i = 0; i < 4; i++)
                {
                    int n = scrollValue_ + i;
                    g.SetColor(pink2Color);
                    g.DrawRect(tw1 + 2 + 4, tw2 + 22 + itemh * i, colw * frame_ / hh, itemh * frame_ / hh);
                    g.DrawRect(tw1 + 2 + 79, tw2 + 22 + itemh * i, w9 * frame_ / hh, itemh * frame_ / hh);
                    g.SetColor(pink3Color);
                    g.DrawRect(tw1 + 3 + 4, tw2 + 23 + itemh * i, (colw - 2) * frame_ / hh, (itemh - 2) * frame_ / hh);
                    g.DrawRect(tw1 + 3 + 79, tw2 + 23 + itemh * i, (w9 - 2) * frame_ / hh, (itemh - 2) * frame_ / hh);
                    g.SetColor(grayColor);
                    g.DrawRect(tw1 + 4 + 4, tw2 + 24 + itemh * i, (colw - 4) * frame_ / hh, (itemh - 4) * frame_ / hh);
                    g.DrawRect(tw1 + 4 + 79, tw2 + 24 + itemh * i, (w9 - 4) * frame_ / hh, (itemh - 4) * frame_ / hh);
                    // While `save_.ints[1]` is 1, the render mode is switched for the two row
                    // fills and switched back right after. Leaving it set would affect everything
                    // drawn later.
                    if (apdat_.save_.ints[1] == 1) g.SetRenderMode(1, 234, 21);
                    if (n == select_) g.SetColor(whiteCyanColor);
                    else g.SetColor(white2Color);
                    g.FillRect(tw1 + 5 + 4, tw2 + 25 + itemh * i, (colw - 5) * frame_ / hh, (itemh - 5) * frame_ / hh);
                    if (n == select_) g.SetColor(cyanColor);
                    else g.SetColor(whiteColor);
                    g.FillRect(tw1 + 5 + 79, tw2 + 25 + itemh * i, (w9 - 5) * frame_ / hh, (itemh - 5) * frame_ / hh);
                    if (apdat_.save_.ints[1] == 1) g.SetRenderMode(0, 255, 0); // 戻す処理
                    // A row is left empty past the end of the list, for a null entry, for an entry
                    // whose first element is `int.MaxValue`, or when its model is null. Element 1
                    // of an entry indexes `models_`.
                    if (n >= buildList_[buildCategory_].Length) continue;
                    int cy = tw2 + itemh * (i + 1);
                    int[] bn = buildList_[buildCategory_][n];
                    if (bn == null) continue;
                    if (bn[0] == int.MaxValue) continue;

                    ChipModel model = apdat_.models_[bn[1]];
                    if (model == null) continue;
                    int[] rect = model.GetBoundingRect();
                    int mpx = tw1 + 5;
                    int mpy = cy + rect[3] / 2 - 10;
                    // Models larger than one cell are moved 15 pixels right. All models are
                    // clipped to the first column.
                    if (model.cellHeight_ != 1 || model.cellWidth_ != 1) mpx += 15;
                    g.SetClip(tw1 + 9, tw2 + 25 + itemh * i, (colw - 5) * frame_ / hh, (itemh - 4) * frame_ / hh);
                    model.Draw(g, mpx, mpy);
                    g.ClearClip();
                    // The row's value is 131072 | (scrollValue_ + i), because `+` binds tighter
                    // than `|`. The first row's area starts 12 pixels lower.
                    GameView.AddTouch(g, 11, 0, tw2 + 22 + itemh * i + (i == 0 ? 12 : 0),
                        tw1 + w1, itemh, 131072 | scrollValue_ + i); // 追加分は余白の分
                    // A negative third element in the entry adds a marker over the row's image.
                    if (bn[2] < 0)
                        apdat_.resCom_.seb[TYPE_CHANGE_CLOTH].DrawFrame(g, tw1 + 8, tw2 + 24 + itemh * i, apdat_.resCom_.img, 0, -1);
                    // Cloth-category models show their built count over their enable count. When
                    // the enable count has two digits, the whole group moves 8 pixels left.
                    if (model.buildCategory_ == 0)
                    {
                        int built = model.GetBuiltClothCount();
                        int enable = model.GetEnableClothCount(false);
                        int add = 0;
                        if (enable >= 10)
                            add -= 8; // 2桁だと10の位を削って表示しているので
                        AppData.DrawNumImage(g, apdat_.resNum_, 8, int.MaxValue, built, int.MaxValue, tw1 + TYPE_RANKING_LIST + add, tw2 + TYPE_TALENT_LITT_ITEM + itemh * i, 0, 4);
                        apdat_.resNum_.seb[TYPE_ENLARGE_SHOP].DrawFrame(g, tw1 + TYPE_CLOTH_LIST + add, tw2 + TYPE_TALENT_LITT_ITEM + itemh * i, apdat_.resNum_.img, 0, -1);
                        AppData.DrawNumImage(g, apdat_.resNum_, 8, int.MaxValue, enable, int.MaxValue, tw1 + TYPE_RANKING_CONFIRM + add, tw2 + TYPE_TALENT_LITT_ITEM + itemh * i, 0, 1);
                    }
                    // The cost is black when `save_.lngs[0]` covers `buildCost_` and red
                    // otherwise.
                    if (apdat_.save_.lngs[0] >= model.buildCost_)
                        g.SetColor(AppData.COLOR_TEXT_BLACK);
                    else
                        g.SetColor(AppData.COLOR_TEXT_RED);
                    g.DrawString(model.name_, tw1 + 87, tw2 + 28 + itemh * i, 1);
                    // The cost is formatted with `GetJPMoney` only in the Japanese layout while
                    // `sysSave_.ints[17]` is 0. Otherwise it goes through `YEN`.
                    if (Jp() && apdat_.sysSave_.ints[17] == 0) // 日本円で表示
                        g.DrawString(AppData.GetJPMoney(model.buildCost_), 207, tw2 + TYPE_TROPHY_LIST + itemh * i, 4);
                    else
                        g.DrawString(YEN("円", model.buildCost_), 207, tw2 + TYPE_TROPHY_LIST + itemh * i, 4);

                    // A blinking marker appears when the selected chip and this model have
                    // different cell areas. `frame2_ / 4 % 8` hides the marker for 4 out of every
                    // 32 counts.
                    if (apdat_.selChip_.cellWidth_ * apdat_.selChip_.cellHeight_ != model.cellWidth_ * model.cellHeight_)
                    {
                        //小さい
                        if (frame2_ / 4 % 8 != 0)
                            apdat_.resCom_.seb[81].DrawFrame(g, tw1 + 28, tw2 + TYPE_NEW_CLOTH + itemh * i, apdat_.resCom_.img, 0, -1);
                    }
                }
                // `cy2` is the selected item's row among the visible rows, and the green frame is
                // drawn at that row.
                int cy2 = select_ - scrollValue_;

                //選択枠描画
                g.SetColor(lightGreenColor);
                g.FillRect(tw1 + 4, tw2 + 22 + itemh * cy2, w7 - 21, 3);
                g.FillRect(tw1 + 4, tw2 + 22 + itemh * cy2 + TYPE_MAKER_BONUS, w7 - 21, 3);
                g.FillRect(tw1 + 4, tw2 + 22 + itemh * cy2, 3, 38);
                g.FillRect(tw1 + w7 - 20, tw2 + 22 + itemh * cy2, 3, 38);
                g.SetColor(greenColor);
                g.DrawRect(tw1 + 5, tw2 + 23 + itemh * cy2, w7 - 24, 38);
                apdat_.resCom_.seb[7].Draw(g, tw1 + 5, tw2 + itemh / 2 + itemh * cy2 + 22, apdat_.resCom_.img, -1);
                // The scroll touch receives the list length, the four visible rows and the row
                // flag value.
                GameView.AddTouch(g, 12, tw1 + w1 - 6, tw2 + 23, 3, 156, 262144, TouchOption.Create(new int[] { buildList_[buildCategory_].Length, 4, 131072 }));
                for (int i = 0; i < 3; i++)
                {
                    int cx = tw1 + 2 + tw3 * i;
                    // Tab touch areas report 327680 | i for tab i.
                    GameView.AddTouch(g, 3, cx + 2, tw2 + 4, tw3, 20, 327680 | i, TouchOption.Create(2).Margin(0, 0, TYPE_BUILD_RACK, 0));
                }
                // 左右矢印を伸ばした領域で表示
                GameView.AddTouch(g, 18, tw1 + 2 - frame2_ % 20 / 5 + 5, tw2 + 6 + 5, apdat_.resCom_.seb[4], 3, 16, TouchOption.Create().Margin(TYPE_BUILD_CONFIRM, 5, TYPE_BUILD_CONFIRM, 5));
                GameView.AddTouch(g, 18, tw1 + 2 + tw3 * 2 + tw3 - 12 + frame2_ % 20 / 5 + 5, tw2 + 6 + 5, apdat_.resCom_.seb[4], 1, 18, TouchOption.Create().Margin(5, TYPE_BUILD_CONFIRM, TYPE_BUILD_CONFIRM, 5));
                // The popup is shown only when `select_` points inside the current category. Its
                // value and icon are reset to `int.MaxValue` before the text is set. Cloth models
                // fill the template's four placeholders from one tab-separated string, and other
                // models use `explain_`.
                if (select_ < buildList_[buildCategory_].Length)
                {
                    apdat_.popupBuildInfo_.value_ = int.MaxValue;
                    apdat_.popupBuildInfo_.iconFrame_ = int.MaxValue;
                    int[] bn = buildList_[buildCategory_][select_];
                    ChipModel model = apdat_.models_[bn[1]];
                    if (model.buildCategory_ == 0)
                    {
                        int built = model.GetBuiltClothCount();
                        int enable = model.GetEnableClothCount(false);
                        string compatStr = model.GetPlaceCompatibilitySymbol(apdat_.selChip_.placeType_);
                        string ptype = LT(ChipModel.PLACE_TYPE_TEXT[apdat_.selChip_.placeType_]);
                        apdat_.popupBuildInfo_.text_ = StringUtil.Replace(LT("<0>の配置 <1>    全 <2>/<3>商品"),
                                                                        ptype + "\t" + compatStr + "\t" + built + "\t" + enable);
                    }
                    else apdat_.popupBuildInfo_.text_ = model.explain_;
                    // The popup's y subtracts `g.GetOriginY()`, so it stays 22 pixels above the
                    // bottom of the game area whatever the current origin is.
                    apdat_.DrawPopup(g, 0, view_.GetGameHeight() - 22 - g.GetOriginY(), apdat_.popupBuildInfo_);
                }
            }
            else
            {
                // Any `type_` not handled above is drawn by `Draw2`.
                Draw2(g);
            }
        }
    }
}
