/*
 * Draws one SubForm each frame: confirmation dialogs, small menus, a test list and, for the
 * in-game subform, the side menu, the status panels, the building catalog, the settings window and
 * the town overview map. Draw shifts the drawing origin for this form's type and screen size, then
 * calls _draw. _draw picks a branch from type_ and, in the game branch, from the static
 * GameForm.ModeMenu and GameForm.ModeForm. Most state lives in static GameForm fields, and each
 * frame registers its tap areas again with GameView.AddTouch. The game branch ends by calling
 * _draw2 to _draw9 in that order.
 */
using System.Collections.Generic;
using kairo.unity.ui;
using kairo.unity.surface;
using kairo.unity.surface.old;
using kairo.unity.form;
using kairo.common.cfg;

using kairo.unity.util;
using fukuya.help;
using fukuya.main;
namespace form
{
    /// <summary>
    /// サブフォームクラス
    /// </summary>
    public partial class SubForm : MyFormBase
    {
		/// <summary>
		/// Two button labels, "はい" and "いいえ", joined by a tab character.
		/// </summary>
		public const System.String BUTTONSTR_HAI_IIE = "はい\tいいえ";
		/// <summary>
		/// Application-wide data. Here it gives the game form to compare against, the top-form
		/// check, common images and the save arrays read by the settings screen.
		/// </summary>
		private AppData apdat_;
		private Canvas canvas_;
		/// <summary>
		/// Chooses which branch of _draw runs. Draw also uses it as a row index into configData_
		/// for a vertical offset.
		/// </summary>
		public int type_;
		/// <summary>
		/// scrollValue_ is the first visible row in the test list and the current page in the
		/// building catalog. Both values are synced from GameForm each frame.
		/// </summary>
		private int scrollMaximum_;
		private int scrollValue_;
		/// <summary>
		/// Absolute index of the highlighted entry. In the dialogs it is the highlighted button,
		/// and in the settings window it is the highlighted row.
		/// </summary>
		private int select_;
		/// <summary>
		/// Animation counter that makes the test list's arrows bob sideways by 0 to 3 pixels.
		/// </summary>
		private int frame_;
		public int value1_;
		/// <summary>
		/// Starts at -1 and is not assigned anywhere in this file.
		/// </summary>
		public int result_ = - 1;
		public int page_;
		private SubForm dialog_;
		/// <summary>
		/// Computes a screen offset from x_ and y_ plus per-type and screen-size adjustments, sets
		/// it as the graphics origin, draws through _draw, and then always resets the origin to
		/// (0,0).
		/// </summary>
		public override void  Draw(Graphics g)
		{
			base.Draw(g);

			int x = x_;
			int y = y_;
			
			// errorFunc_ gets a new marker before each stage, so the value left in it shows the
			// last stage that Draw entered.
			errorFunc_ = 1010;
			// The guard keeps type_ inside configData_, requires a non-null row, and requires at
			// least three entries so that index 2 can be read. The same flag protects the second
			// read of index 2 further down.
			bool hasOffset = type_ < configData_.Length && configData_[type_] != null && configData_[type_].Length > 2;
			// The per-type vertical offset is applied only when the bottom form on the stack
			// (index 0) is the game form.
			if(formMan_.GetForm(0) == apdat_.frmGame_ && hasOffset){
				y += configData_[type_][2];
			}

			errorFunc_ = 1011;
			
			int py = 0;
			// When either side of the game area is wider than 240 pixels, the 240-pixel-square
			// layout is moved.
			if (view_.GetGameWidth() > 240 || view_.GetGameHeight() > 240)
			{
				errorFunc_ = 1015;
				FormBase form = formMan_.GetForm(0);
				int formId = form.GetId();
				
				errorFunc_ = 1020;
				// A menu subform over a bottom form with id 2 stays where it is. In every other
				// case the layout is centred: with a 480×480 game area, x grows by 120 and y by
				// (480 - 240 - 12) / 2 = 114.
				if (formId == 2 && IsMenu())
				{
					py = 1;
				}
				else
				{
					py = 3;
					x += (view_.GetGameWidth() - 240) / 2; // 中央揃え
					y += (view_.GetGameHeight() - 240 - 12) / 2;
				}
				errorFunc_ = 1030;
			}
			
			errorFunc_ = 1040;

			// Tests the platform property string for "Android 3".
			bool isAndroid3 = IApplication.GetProperty("Platform").IndexOf("Android 3") != - 1;
			bool isSide = IApplication.GetCurrentApp().IsSide();
			if (!isAndroid3 && isSide != false && hasOffset && configData_[type_][2] == 3)
			{
				y = y - 3;
			}

			errorFunc_ = 1070;
			FormBase morform = formMan_.GetTopForm();
			
			// Moves the origin so that _draw can use coordinates relative to this form.
			g.SetOrigin(x, y);
			
			errorFunc_ = 1080;
			try
			{
				_draw(g);
			}
			finally
			{
				// Runs in the finally block, so the origin is reset even when _draw throws. Later
				// forms then draw from (0,0).
				g.SetOrigin(0, 0);
				
				// For 500 ms after touchInvalidTime_, GameView's touch components are cleared
				// after each draw. A value of 0 turns this off.
				if (touchInvalidTime_ != 0 && JSystem.CurrentTimeMillis() - touchInvalidTime_ < 500)
					GameView.GetInstance().ClearTouchComponent();
			}
		}

        /// <summary>
        /// Draws the body for the current type_ and registers its tap areas. In the game branch it
        /// also reads and advances static GameForm state, such as animation counters and the "new"
        /// flags.
        /// </summary>
        private void _draw(Graphics g)
        {
            // Draws nothing while the form is hidden until it becomes active, or while wait_ is
            // still positive.
            if (untilActiveHide_ || wait_ > 0)
            {
                return;
            }

            // A subform that is not a menu draws only when it is the top form. The other case is a
            // top form with id 4 that is a menu or has the same type_. That path casts the top
            // form to SubForm, so a form with id 4 must be a SubForm.
            if (!IsMenu())
            {
                if (!apdat_.IsTopForm(this))
                {
                    FormBase f = formMan_.GetTopForm();
                    if (f.GetId() != 4) return;
                    SubForm sf = (SubForm)f;
                    if (!sf.IsMenu() && sf.type_ != type_) return;
                }
            }

            // The current font measures the button labels, so the highlight boxes fit the widest
            // label.
            Font font_ = g.GetFont();

            // Message-style dialogs: a window titled with the localized "メッセージ", a text box, and a
            // centred row of buttons.
            if (type_ == SubForm.TYPE_CONFIRM
                || type_ == SubForm.TYPE_MESSAGE
                || type_ == SubForm.TYPE_SAVE_DELETE)
            {
                // 確認ダイアログ

                GameForm.DrawWindow(g, 200, 110, 0, LT("メッセージ"));
                // TextLayout wraps text_ inside the 187×32 area that starts at (26,105).
                GameForm.DrawBox(g, 26, 90, 213, 148);
                TextLayout.Draw(g, text_,
                    26f, 105f, 187f, 32f,
                    Graphics.GetColorOfRGB(6, 6, 6),
                    6, 34);
                // A save-delete dialog shows its buttons only in STATE_CONFIRM. The other two
                // types always show them.
                if (type_ != SubForm.TYPE_SAVE_DELETE || saveState_ == SubForm.STATE_CONFIRM)
                {
                    float me = 0;
                    // me becomes the width of the widest label plus 2, so every highlight box has
                    // the same width.
                    for (int i = 0; i < selectButtons_.Length; i++)
                    {
                        float wi_ = font_.StringWidthF(selectButtons_[i]);
                        if (me < wi_)
                        {
                            me = wi_;
                        }
                    }
                    me += 2f;
                    // Buttons are 63 pixels apart (190 / 3 in integer division).
                    int mf = 190 / 3;
                    for (int j = 0; j < selectButtons_.Length; j++)
                    {
                        // Centres the row on x = 120. With two buttons the half-span is 63 / 2 =
                        // 31, which puts them at 89 and 152. With three buttons they sit at 57,
                        // 120 and 183.
                        int nd = 120 - (selectButtons_.Length - 1) * mf / 2 + j * mf;
                        // The highlight is me + 18 wide, starting at nd - me/2 - 9, so it is
                        // centred on the label.
                        if (j == select_)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(254, 255, 71));
                            g.FillRect(nd - me / 2 - 5 - 4, 153, me + 10 + 8, 16);
                        }
                        g.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
                        g.DrawString(selectButtons_[j], nd,
                            155, 2);

                        // A single button registers touch 13 with no rectangle. With more buttons,
                        // each one registers its own box that returns MOUSE_DECISION + j.
                        if (selectButtons_.Length == 1)
                            GameView.AddTouch(13);
                        else
                            GameView.AddTouch(g, 13, (int)(nd - me / 2 - 5), 154, (int)(me + 10), 14, MOUSE_DECISION + j);
                    }
                }
            }

            else if (type_ == SubForm.TYPE_MUSEUM_EXIT_MENU)
            {
                DrawMenu(g, 0);
            }

            else if (type_ == SubForm.TYPE_EXIT_MENU)
            {
                DrawMenu(g, 1);
            }

            else if (type_ == SubForm.TYPE_SAVE_MENU)
            {
                // A 2000×2000 area placed before the menu is drawn catches taps anywhere and
                // reports MOUSE_CANCEL.
                GameView.AddTouch(g, 10,
                    -1000, -1000, 2000, 2000, MOUSE_CANCEL);

                // Three fixed entries at (150,160). GameForm.StatusY is passed as the highlighted
                // index.
                string[] str = new string[3] { "続きから", "最初から", "削除する" };
                DrawMenu(g, str, 150, 160, GameForm.StatusY);
            }

            else if (type_ == SubForm.TYPE_TIMER)
            {
                // Timer, yen, error and test types draw nothing in this method.
                return;
            }

            else if (type_ == SubForm.TYPE_YENAR)
            {
                return;
            }

            else if (type_ == SubForm.TYPE_ERROR)
            {
                return;
            }

            else if (type_ == SubForm.TYPE_TEST)
            {
                return;
            }

            else if (type_ == SubForm.TYPE_TEST2)
            {
                // The test list advances the shared key-animation counter and refills
                // GameForm.List with 0..7 on every frame.
                GameForm.KeyAnimeT++;
                GameForm.ListMax = 0;
                for (int i = 0; i < 8; i++)
                {
                    GameForm.List[GameForm.ListMax++] = i;
                }

                // The dialog title shows the 1-based value of GameForm.FormX.
                GameForm.DrawWindow(g, 220, 170, 0, "ダイアログ " + (GameForm.FormX + 1));
                // The up and down arrow taps exist only while the form is active. Their x values
                // bob by (frame_ % 20) / 5, which runs 0 to 3.
                if (Active())
                {
                    //てｷｽﾄﾎﾞｯｸｽ上矢印
                    GameView.AddTouch(g, 15,
                        34 - (frame_ % 20) / 5, 54, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);

                    //  下矢印
                    GameView.AddTouch(g, 15,
                        203 + (frame_ % 20) / 5, 54, apdat_.resCom_.seb[0], 1, 18);

                }
                GameForm.DrawBox(g, 17, 85, 219, 195);
                g.SetColor(159, 189, 255);
                // Highlights the bar at GameForm.StatusY, which is the selected row counted from
                // the top of the view.
                g.FillRect(24, 106 + TITLE_HEIGHT * GameForm.StatusY - 13, 189, 14);

                // Resyncs the local scroll and selection state from GameForm when they have
                // drifted. select_ is kept as an absolute index: view row plus first visible row.
                if (GameForm.StatusY != (select_ - scrollValue_) || GameForm.FormY != scrollValue_)
                {
                    scrollValue_ = GameForm.FormY;
                    select_ = GameForm.StatusY + scrollValue_;
                }
                g.SetColor(30, 30, 30);

                // Six visible rows start at GameForm.FormY. Rows past ListMax are skipped. Each
                // row taps as MOUSE_DECISION + scrollValue_ + i, which is its absolute list index.
                for (int i = 0; i < 6; i++)
                {
                    if (GameForm.FormY + i < GameForm.ListMax)
                    {
                        g.DrawString("リスト " + GameForm.List[GameForm.FormY + i], 28,
                            106 + TITLE_HEIGHT * i - 11);

                        GameView.AddTouch(g, 15,
                            24, 106 + TITLE_HEIGHT * i - 13 - 2, 189, TITLE_HEIGHT, MOUSE_DECISION + scrollValue_ + i,
                            TouchOption.Create(TITLE_HEIGHT).Margin(20, 20));
                    }
                }
                // Scroll bar tap area, set up for ListMax items with 6 visible per page and item
                // codes based on MOUSE_DECISION.
                GameView.AddTouch(g, 14,
                    219, 86, 3, 107, MOUSE_SCROLL, TouchOption.Create(GameForm.ListMax, 6, MOUSE_DECISION));
                return;
            }

            else if (type_ == TYPE_GAME)
            {
                // The game subform's branch. It draws the pop-out side menu in screen coordinates,
                // then the screen chosen by GameForm.ModeForm (0 status, 1 catalog, 2 system menu,
                // 3 settings, 4 town map), then _draw2.._draw9.
                int i, j;
                int x, y, y2;

                int bagix, bagiy;

                // Saves the current origin and switches to screen coordinates for the side menu.
                // The origin is restored before the form-relative parts are drawn.
                bagix = g.GetOriginX();
                bagiy = g.GetOriginY();
                g.SetOrigin(0, 0);

                // Reset on every frame. They get a value only when the side menu is drawn, and the
                // system menu later uses them as its anchor.
                TSubMenuX = 0;
                TSubMenuY = 0;

                if (GameForm.ModeMenu != 0)
                {
                    // MenuTime[0] rises by one per frame and stops at 3. It is used as a k/3
                    // factor, so the menu grows over three frames to 1/3, 2/3 and then full width.
                    GameForm.MenuTime[0]++;
                    if (GameForm.MenuTime[0] > 3)
                    {
                        GameForm.MenuTime[0] = 3;
                    }

                    //メニュー
                    x = 8;
                    y = 30;
                    y2 = 130;

                    canvas_.SetLinearFilterEnable(false);
                    // A full-screen cancel tap behind the side menu.
                    GameView.AddTouch(g, 10, -1000, -1000, 2000, 2000, MOUSE_CANCEL,
                        TouchOption.Create(2));

                    g.DrawImage(GameForm.imgInterface[2],
                        0, 25,
                        0, 0, (19 * y2) / 100, (180 * y2) / 100);

                    // Rows are 27 pixels apart. The first row uses the top-cap slice at source y
                    // 65. The last row uses the body slice and then a 3-pixel bottom edge from
                    // source y 116. Middle rows use a 21-pixel body slice from source y 67.
                    for (i = 0; i < GameForm.MenuListMax; i++)
                    {
                        if (i == 0)
                        {
                            g.DrawScaledImage(GameForm.imgInterface[0],
                                x, y + 27 * i,
                                (60 * y2) / 100 * GameForm.MenuTime[0] / 3, (24 * y2) / 100,
                                174, 65,
                                66 * GameForm.MenuTime[0] / 3, 24
                                );
                        }
                        else if (i == GameForm.MenuListMax - 1)
                        {
                            g.DrawScaledImage(GameForm.imgInterface[0],
                                x, y + 27 * i + 2,
                                (60 * y2) / 100 * GameForm.MenuTime[0] / 3, (22 * y2) / 100,
                                174, 67,
                                66 * GameForm.MenuTime[0] / 3, 22
                                );
                            g.DrawScaledImage(GameForm.imgInterface[0],
                                x, y + 27 * (i + 1) + 2,
                                (60 * y2) / 100 * GameForm.MenuTime[0] / 3, (3 * y2) / 100,
                                174, 116,
                                66 * GameForm.MenuTime[0] / 3, 3
                                );
                        }
                        else
                        {
                            g.DrawScaledImage(GameForm.imgInterface[0],
                                x, y + 27 * i + 2,
                                (60 * y2) / 100 * GameForm.MenuTime[0] / 3, (21 * y2) / 100,
                                174, 67,
                                66 * GameForm.MenuTime[0] / 3, 21
                                );
                        }
                    }

                    // The anchor sits just right of the menu: 8 + 78 + 2 = 88, at the selected
                    // row's y.
                    TSubMenuX = x + (60 * y2) / 100 + 2;
                    TSubMenuY = y + 27 * GameForm.MenuSubY;

                    // The highlight slice (source y 92) over the selected row is drawn at full
                    // width, without the opening animation.
                    g.DrawScaledImage(GameForm.imgInterface[0],
                        x, y + 27 * GameForm.MenuSubY + 2,
                        (60 * y2) / 100, (21 * y2) / 100,
                        174, 92,
                        66, 21
                        );

                    for (i = 0; i < GameForm.MenuListMax; i++)
                    {
                        // Each row registers a tap code of 131072 plus its row index.
                        GameView.AddTouch(g, 8,
                            x, y + 27 * i + 2, (60 * y2) / 100, (21 * y2) / 100,
                            131072 + i
                            );

                        // Icons come from imgMain at column TITLE_HEIGHT × the row's MenuList
                        // entry, on source row 31.
                        g.DrawScaledImage(GameForm.imgMain,
                            x + 4,
                            y + 5 + 27 * i + 1, (TITLE_HEIGHT * y2) / 100, (TITLE_HEIGHT * y2) / 100,
                            TITLE_HEIGHT * GameForm.MenuList[i], 31,
                            TITLE_HEIGHT, TITLE_HEIGHT
                            );

                        // Each label is drawn twice. The first pass is a shadow one pixel lower,
                        // and the second is drawn on top. The selected row swaps to light text
                        // with an orange shadow.
                        if (GameForm.MenuSubY == i)
                        {
                            g.SetColor(251, 179, 36);
                        }
                        else
                        {
                            g.SetColor(254, 233, 191);
                        }
                        g.DrawString(LF("11,+14,,2"), GameForm.MenuName[GameForm.MenuList[i]],
                            x + 5 + 23 - 18 + 6 + 13 + 8, y - 25 + 42 + 1 + 27 * i + 1 - 11 + 4);

                        if (GameForm.MenuSubY == i)
                        {
                            g.SetColor(242, 241, 239);
                        }
                        else
                        {
                            g.SetColor(60, 40, 8);
                        }
                        g.DrawString(LF("11,+14,,2"), GameForm.MenuName[GameForm.MenuList[i]],
                            x + 5 + 23 - 18 + 6 + 13 + 8, y - 25 + 42 + 1 + 27 * i - 11 + 4);

                        // For each of menu entries 0..3 on the status screen, a badge appears when
                        // any linked item has a "new" state of 1 or 2. The badge frame alternates
                        // between source x 0 and 23 every 15 ticks of KeyAnimeT.
                        if (GameForm.MenuList[i] == 0
                            && GameForm.ModeForm == 0)
                        {
                            int count;
                            count = 0;
                            for (j = 0; j < GameForm.KentikuMax; j++)
                            {
                                if (GameForm.KentikuHakkenNew[j] > 0
                                    && GameForm.KentikuHakkenNew[j] <= 2)
                                {
                                    count++;
                                }
                            }
                            if (count > 0)
                            {
                                g.DrawImage(GameForm.imgMain,
                                    0,
                                    y + 15 + 27 * i - 2 - 6,
                                    23 * (GameForm.KeyAnimeT / 15 % 2), 49,
                                    23, 11
                                );
                            }
                        }

                        // Entry 1 adds the new-state counts of two arrays: the Kentiku Hakkutu
                        // flags and the Taikai discovery flags.
                        if (GameForm.MenuList[i] == 1
                            && GameForm.ModeForm == 0)
                        {
                            int count;
                            count = 0;
                            for (j = 0; j < GameForm.KentikuMax; j++)
                            {
                                if (GameForm.KentikuHakkutuNew[j] > 0
                                    && GameForm.KentikuHakkutuNew[j] <= 2)
                                {
                                    count++;
                                }
                            }
                            for (j = 0; j < GameForm.TaikaiMax; j++)
                            {
                                if (GameForm.TaikaiHakkenNew[j] > 0
                                    && GameForm.TaikaiHakkenNew[j] <= 2)
                                {
                                    count++;
                                }
                            }
                            if (count > 0)
                            {
                                g.DrawImage(GameForm.imgMain,
                                    0,
                                    y + 15 + 27 * i - 2 - 6,
                                    23 * (GameForm.KeyAnimeT / 15 % 2), 49,
                                    23, 11
                                );
                            }
                        }

                        if (GameForm.MenuList[i] == 2
                            && GameForm.ModeForm == 0)
                        {
                            int count;
                            count = 0;
                            for (j = 0; j < GameForm.ItemMax; j++)
                            {
                                if (GameForm.ItemHakkenNew[j] > 0
                                    && GameForm.ItemHakkenNew[j] <= 2)
                                {
                                    count++;
                                }
                            }
                            if (count > 0)
                            {
                                g.DrawImage(GameForm.imgMain,
                                    0,
                                    y + 15 + 27 * i - 2 - 6,
                                    23 * (GameForm.KeyAnimeT / 15 % 2), 49,
                                    23, 11
                                );
                            }
                        }

                        // Entry 3 adds Job and Senmon discovery flags in the same way.
                        if (GameForm.MenuList[i] == 3
                            && GameForm.ModeForm == 0)
                        {
                            int count;
                            count = 0;
                            for (j = 0; j < GameForm.JobMax; j++)
                            {
                                if (GameForm.JobHakkenNew[j] > 0
                                    && GameForm.JobHakkenNew[j] <= 2)
                                {
                                    count++;
                                }
                            }
                            for (j = 0; j < GameForm.SenmonMax; j++)
                            {
                                if (GameForm.SenmonHakkenNew[j] > 0
                                    && GameForm.SenmonHakkenNew[j] <= 2)
                                {
                                    count++;
                                }
                            }
                            if (count > 0)
                            {
                                g.DrawImage(GameForm.imgMain,
                                    0,
                                    y + 15 + 27 * i - 2 - 6,
                                    23 * (GameForm.KeyAnimeT / 15 % 2), 49,
                                    23, 11
                                );
                            }
                        }


                    }

                    // Restores linear filtering from the saved setting: on only when save_.ints[3]
                    // is 1.
                    canvas_.SetLinearFilterEnable(apdat_.save_.ints[3] == 1);

                    // Status screen: up to four right-anchored panels for research, development,
                    // points and a running event, plus the pointer beside the selected menu row.
                    if (GameForm.ModeForm == 0)
                    {
                        int count;
                        int j2;

                        count = 0;
                        // j2 ends as the last building index with a positive research time, or -1
                        // when there is none. The panel appears only when j2 is above 0.
                        j2 = -1;
                        for (j = 0; j < GameForm.KentikuMax; j++)
                        {
                            if (GameForm.KentikuTimeKenkyu[j] > 0)
                            {
                                j2 = j;
                            }
                        }
                        if (j2 > 0)
                        {
                            // The x value anchors panels to the right edge. With width 240 and no
                            // side margin it is 78, so a 151-wide panel drawn from x + 9 ends at
                            // 238.
                            x = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78 + 0;
                            y = 65;

                            g.DrawScaledImage(GameForm.imgInterface[0],
                                x + 9, y, 80 + 70 + 1, 20,
                                0, 199, 160, 20);

                            g.DrawImage(GameForm.imgDataIcon,
                                x - 78 + 84 + 9, y + 3,
                                54, 59, 13, 14);

                            g.SetColor(30, 30, 30);
                            g.DrawString(LF("11,,+1"), LT(GameForm.KentikuName[j2]),
                                x - 78 + 105 + 9, y + 4);
                            // Integer percentage, for example 30 of 120 gives 25%.
                            // KentikuMaxKenkyu must be nonzero.
                            g.DrawString(LF("11,,+1"), (GameForm.KentikuTimeKenkyu[j2] * 100 / GameForm.KentikuMaxKenkyu) + "%",
                                x + 160 - 8, y + 4, 4);
                        }

                        // The development panel sits 27 pixels below the research panel. y - 51 +
                        // 51 + 27 reduces to y + 27 = 92. ItemDevMax must be nonzero for the
                        // percentage.
                        if (GameForm.ItemDevNow > 0)
                        {
                            x = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78 + 0;
                            y = 65;

                            g.DrawScaledImage(GameForm.imgInterface[0],
                                x + 9, y - 51 + 51 + 27, 80 + 70 + 1, 20,
                                0, 199, 160, 20);

                            g.DrawImage(GameForm.imgItem,
                                x - 78 + 84 + 9, y - 51 + 54 + 1 + 27,
                                GameForm.ItemGraph[GameForm.ItemDevIndex] * 13, 0, 13, 13);

                            g.SetColor(30, 30, 30);
                            g.DrawString(LF("11,,+1"), LT(GameForm.ItemName[GameForm.ItemDevIndex]),
                                x - 78 + 105 + 9, y - 51 + 52 + 15 + 27 - 11);
                            g.DrawString(LF("11,,+1"), (GameForm.ItemDevNow * 100 / GameForm.ItemDevMax) + "%",
                                x + 160 - 8, y - 51 + 52 + 15 + 27 - 11, 4);
                        }

                        // The points panel is near the bottom. With a height of 240, y = 240 - 240
                        // + 173 + 21 - 6 = 188.
                        x = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78 + 0;
                        y = view_.GetGameHeight() - 240 + 173 + 21 - 6;

                        g.DrawImage(GameForm.imgInterface[0],
                            x, y,
                            0, 120, 159, 49);

                        // Four entries in a 2×2 grid: column i % 2 is 76 pixels apart, row i / 2
                        // is 24 pixels apart.
                        for (i = 0; i < 4; i++)
                        {
                            g.DrawImage(GameForm.imgDataIcon,
                                x + 6 + 76 * (i % 2), y + 4 + 24 * (i / 2),
                                54 * i, 17, 54, 15);

                            // Fills a 67-pixel bar in proportion. For example, 30 points of 60
                            // gives 33 pixels. KenkyuPointMax[i] must be nonzero. The grey track
                            // (source y 95) is drawn first, then the fill (source y 91) at width
                            // w.
                            int w = GameForm.KenkyuPoint[i] * 67 / GameForm.KenkyuPointMax[i];
                            g.DrawImage(GameForm.imgInterface[0],
                                x + 7 + 76 * (i % 2), y + 4 + 24 * (i / 2) + 15,
                                37, 91, 67, 3);

                            g.DrawImage(GameForm.imgInterface[0],
                                x + 7 + 76 * (i % 2), y + 4 + 24 * (i / 2) + 15,
                                37, 95, w, 3);

                            g.SetColor(30, 30, 30);
                            g.DrawString(LF("11,-1,+1"), GameForm.KenkyuName[i],
                                x + 25 + 76 * (i % 2), y + 17 + 24 * (i / 2) -
                                11);

                            GameForm.DrawYen(g, x + 74 + 76 * (i % 2), y + 17 + 24 * (i / 2) - 15,
                                GameForm.KenkyuPoint[i],
                                0, 1, 1);

                        }

                        // A non-negative TaikaiZikkoIndex means an event is running. The panel
                        // shows its character, name and remaining weeks.
                        if (GameForm.TaikaiZikkoIndex >= 0)
                        {
                            x = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78 + 0;
                            y = view_.GetGameHeight() - 240 + 164 - 0;

                            GameForm.DrawHuman(g, x + 136, y - 26,
                                GameForm.TaikaiFace[GameForm.TaikaiZikkoIndex],
                                GameForm.TaikaiBody[GameForm.TaikaiZikkoIndex],
                                31);

                            g.DrawImage(GameForm.imgInterface[0],
                                x, y, 0, 199, 160, 20);

                            g.SetColor(30, 30, 30);
                            g.DrawString(LF("11,,+1"), LT(GameForm.TaikaiName[GameForm.TaikaiZikkoIndex]),
                                x + 8, y + TITLE_HEIGHT - 11);
                            // Remaining weeks are counted inclusively. Event day 10 on current day
                            // 8 shows 10 - 8 + 1 = 3. The <0> placeholder receives that number.
                            g.DrawString(LF("11,,+1"), LT("あと<0>週", GameForm.TaikaiZikkoTimeDay - GameForm.TimeDay + 1),
                                x + 160 - 8, y + TITLE_HEIGHT - 11, 4);
                        }


                        // The pointer beside the selected menu row shifts by one pixel every 6
                        // ticks.
                        x = 8;
                        y = 27;
                        g.DrawImage(GameForm.imgMain,
                            x + 3 + 40 + GameForm.KeyAnimeT / 6 % 2 + 13 + TITLE_HEIGHT,
                            y + 15 + 27 * GameForm.MenuSubY,
                            66, 0, TITLE_HEIGHT, 15);
                    }
                }


                // Restores the form origin, so the catalog, settings and system menu are drawn
                // relative to the form.
                g.SetOrigin(bagix, bagiy);
                // Building catalog: a tab bar of three categories, a 2×3 grid of building
                // previews, a scroll bar, and a bottom bar with the selected building's name and
                // cost.
                if (GameForm.ModeForm == 1)
                {
                    x = 48; y = 29;
                    int iw = 64;
                    int ih = 48;
                    // MenuTime[1] grows to 3 like MenuTime[0]. It scales the grid cell frames and
                    // clips during the opening animation.
                    GameForm.MenuTime[1]++;
                    if (GameForm.MenuTime[1] > 3)
                    {
                        GameForm.MenuTime[1] = 3;
                    }

                    // Rebuilds GameForm.List on every frame with the indexes of buildings whose
                    // KentikuEnabled is at least 3 and whose category matches the current tab
                    // FormX.
                    GameForm.ListMax = 0;
                    for (i = 0; i < GameForm.KentikuMax; i++)
                    {
                        if (GameForm.KentikuEnabled[i] >= 3 &&
                            GameForm.KentikuFormX[i] == GameForm.FormX)
                        {
                            GameForm.List[GameForm.ListMax++] = i;
                        }
                    }



                    // Counts the scrollable rows beyond the first three. 8 entries give (8 - 6) /
                    // 2 + 0 = 1; 9 give 3 / 2 + 1 = 2; six or fewer give 0.
                    GameForm.FormPageMax = 0;
                    if (GameForm.ListMax > 6)
                    {
                        GameForm.FormPageMax = (GameForm.ListMax - 6) / 2
                            + GameForm.ListMax % 2;
                    }

                    // Six cells: column i % 2 at a 69-pixel pitch (iw + 5), row i / 2 at a
                    // 52-pixel pitch (ih + 4). The cell equal to StatusY * 2 + StatusX is the
                    // selection.
                    for (i = 0; i < 6; i++)
                    {
                        int alpha;
                        Graphics g2;

                        // g2 is the same object as g, so the render mode set through it applies to
                        // g until it is reset to (0,255,0) after the fill.
                        g2 = g;
                        alpha = 180;
                        if (i == GameForm.StatusY * 2 + GameForm.StatusX)
                        {
                            g.DrawImage(GameForm.imgInterface[5],
                                x + 3 + (iw + 5) * (i % 2) + 2,
                                y - 24 + 46 + 1 + (ih + 4) * (i / 2) + 2,
                                0, 0, 64, 48
                                );
                        }
                        else
                        {
                            g2.SetColor(Graphics.GetColorOfRGB(247, 247, 247));
                            // Other cells get a translucent white fill with alpha 180.
                            g2.SetRenderMode(1, alpha, 255 - alpha);
                            g2.FillRect(x + 3 + (iw + 5) * (i % 2),
                                y - 24 + 46 + 1 + (ih + 4) * (i / 2),
                                (iw + 4) * GameForm.MenuTime[1] / 3,
                                (ih + 3) * GameForm.MenuTime[1] / 3
                                );
                            g2.SetRenderMode(0, 255, 0);
                        }
                        g.SetColor(215, 222, 234);
                        g.DrawRect(x + 2 + (iw + 5) * (i % 2),
                            y - 24 + 46 + (ih + 4) * (i / 2),
                            (iw + 5) * GameForm.MenuTime[1] / 3,
                            (ih + 4) * GameForm.MenuTime[1] / 3
                            );
                        g.SetColor(248, 249, 251);
                        // Frame rectangles in the bottom row are one pixel taller than in the
                        // first two rows.
                        if (i / 2 < 2)
                        {
                            g.DrawRect(x + 3 + (iw + 5) * (i % 2), y - 24 + 47 + (ih + 4) * (i / 2),
                        (iw + 3) * GameForm.MenuTime[1] / 3,
                        (ih + 2) * GameForm.MenuTime[1] / 3
                        );
                        }
                        else
                        {
                            g.DrawRect(x + 3 + (iw + 5) * (i % 2), y - 24 + 47 + (ih + 4) * (i / 2),
                       (iw + 3) * GameForm.MenuTime[1] / 3,
                       (ih + 3) * GameForm.MenuTime[1] / 3
                       );
                        }

                        g.SetColor(248, 249, 251);
                        g.DrawRect(x + 4 + (iw + 5) * (i % 2), y - 24 + 48 + (ih + 4) * (i / 2),
                    (iw + 1) * GameForm.MenuTime[1] / 3,
                    (ih + 1) * GameForm.MenuTime[1] / 3
                    );

                        // The page scrolls one row (two entries) at a time, so cell i shows list
                        // entry FormPageNow * 2 + i when that entry exists. A filled cell taps as
                        // MOUSE_DECISION + scrollValue_ * 2 + i. An empty cell registers code
                        // 131072 + scrollValue_ * 2 + i instead.
                        if (GameForm.ListMax > GameForm.FormPageNow * 2 + i)
                        {
                            GameView.AddTouch(g, 15,
                            x + 5 + (iw + 5) * (i % 2) - 1,
                            y - 24 + 49 + (ih + 4) * (i / 2) - 1,
                            iw + 2, ih + 2,
                            MOUSE_DECISION + scrollValue_ * 2 + i,
                                TouchOption.Create(TITLE_HEIGHT).Margin(0, 0));
                            // Clips drawing to the cell, scaled by the opening animation, so
                            // larger previews stay inside it. The clip is cleared after the
                            // badges.
                            g.SetClip(x + 5 + (iw + 5) * (i % 2),
                                y - 24 + 49 + (ih + 4) * (i / 2),
                                iw * GameForm.MenuTime[1] / 3,
                                ih * GameForm.MenuTime[1] / 3);

                            // A non-negative KentikuGraph means a picture. Point 28 takes its
                            // image from KentikuPointIndex[3] and draws it bottom-aligned, with a
                            // sign on top. Every other point goes through DrawBillSample, shifted
                            // by KentikuZX and KentikuZY.
                            if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] >= 0)
                            {
                                if (GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i]] == 28)
                                {
                                    //下からかく
                                    g.DrawImage(
                                        GameForm.imgBill[GameForm.KentikuGraph[(int)GameForm.KentikuPointIndex[3]]],
                                        x + 7 + (iw + 5) * (i % 2),
                                        y - 24 + 49 + (ih + 4) * (i / 2) + 48 - 2 -
                                            GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                        0, 0,
                                        GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                        GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]]);

                                    //看板
                                    g.DrawImage(GameForm.imgMain, x + 5 + (iw + 5) * (i % 2) + 8,
                                        y - 24 + 49 + (ih + 4) * (i / 2) + 11 + 15 + 3,
                                        1, 62, 43, 21);
                                }
                                else
                                {
                                    GameForm.DrawBillSample(g,
                                        x + 5 + (iw + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                        y - 24 + 49 + (ih + 4) * (i / 2) + 11 + 8
                                            - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4,
                                        GameForm.List[GameForm.FormPageNow * 2 + i]);
                                }
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -1)
                            {
                                GameForm.DrawBillSample(g,
                                    x + 5 + (iw + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    y - 24 + 49 + (ih + 4) * (i / 2) + 11 + 8
                                        - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4,
                                    GameForm.List[GameForm.FormPageNow * 2 + i]);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -2)
                            {
                                GameForm.DrawBillSample(g,
                                    x + 5 + (iw + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    y - 24 + 49 + (ih + 4) * (i / 2) + 11 + 8
                                        - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4,
                                    GameForm.List[GameForm.FormPageNow * 2 + i]);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -3)
                            {
                                GameForm.DrawBillSample(g,
                                    x + 5 + (iw + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    y - 24 + 49 + (ih + 4) * (i / 2) + 11 + 8
                                        - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4,
                                    GameForm.List[GameForm.FormPageNow * 2 + i]);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -5)
                            {
                                GameForm.DrawBillSample(g,
                                    x + 5 + (iw + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    y - 24 + 49 + (ih + 4) * (i / 2) + 11 + 8
                                        - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4,
                                    GameForm.List[GameForm.FormPageNow * 2 + i]);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -6)
                            {
                                GameForm.DrawBillSample(g,
                                    x + 5 + (iw + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    y - 24 + 49 + (ih + 4) * (i / 2) + 11 + 8
                                        - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4,
                                    GameForm.List[GameForm.FormPageNow * 2 + i]);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -7)
                            {
                                GameForm.DrawBillSample(g,
                                    x + 5 + (iw + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    y - 24 + 49 + (ih + 4) * (i / 2) + 11 + 8
                                        - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4,
                                    GameForm.List[GameForm.FormPageNow * 2 + i]);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -12)
                            {
                                g.DrawImage(GameForm.imgSeason,
                                    x + 7 + (iw + 5) * (i % 2),
                                    y - 24 + 49 + (ih + 4) * (i / 2) + 48 - 2 -
                                        GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    (int)GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i]][0],
                                    (int)GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + i]][1],
                                    GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + i]]);
                            }
                            else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + i]] == -14)
                            {
                                GameForm.DrawBillSample(g,
                                    x + 5 + (iw + 5) * (i % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    y - 24 + 49 + (ih + 4) * (i / 2) + 11 + 8
                                        - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + i]] - 4,
                                    GameForm.List[GameForm.FormPageNow * 2 + i]);
                            }
                            else
                            {
                                g.SetColor(21, 26, 59);
                                g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + i]],
                                    x + 7 + (iw + 5) * (i % 2) + 30,
                                    48 + (ih + 4) * (i / 2) + 36 - 11,
                                    2);
                            }






                            // When KentikuBillMax is non-negative, the cell shows the count left:
                            // the maximum minus KaishaPListMax for the building's point. For
                            // example, 5 - 2 = 3.
                            if (GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + i]] >= 0)
                            {
                                int rest;
                                rest = GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + i]]
                                    - GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i]]];

                                g.DrawImage(GameForm.imgNum,
                                    x + 7 + (iw + 5) * (i % 2) + 59 - 4 - 20,
                                    y - 24 + 49 + (ih + 4) * (i / 2) + 5 + 34 - 2,
                                    108, 0, 9, 13);
                                GameForm.DrawYen(g,
                                    x + 7 + (iw + 5) * (i % 2) + 59,
                                    y - 24 + 49 + (ih + 4) * (i / 2) + 5 + 34 - 2,
                                    rest, 0, 1, 0);
                            }

                            // A blinking badge appears when the building's mode is between 2 and 5
                            // and the KaishaPListMax value for its point is 0.
                            if (GameForm.KentikuMode[GameForm.List[GameForm.FormPageNow * 2 + i]] >= 2
                                && GameForm.KentikuMode[GameForm.List[GameForm.FormPageNow * 2 + i]] <= 5
                                && GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + i]]] == 0)
                            {
                                g.DrawImage(GameForm.imgMain,
                                    x + 6 + (iw + 5) * (i % 2) + 2,
                                    y + ((ih + 4) * (i / 2)) + 26,
                                    23 * (GameForm.KeyAnimeT / 15 % 2), 49,
                                    23, 11
                                );
                            }

                            // Drawing a new-state badge changes game state. A value of 1 becomes 2
                            // here, and both values still show the badge.
                            if (GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + i]] > 0
                                && GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + i]] <= 2)
                            {
                                if (GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + i]] == 1)
                                {
                                    GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + i]] = 2;
                                }
                                g.DrawImage(GameForm.imgMain,
                                    x + 6 + (iw + 5) * (i % 2) + 2,
                                    y + ((ih + 4) * (i / 2)) + 26,
                                    23 * (GameForm.KeyAnimeT / 15 % 2), 49,
                                    23, 11
                                );
                            }

                            g.ClearClip();
                        }
                        else
                        {
                            GameView.AddTouch(g, 15,
                                x + 5 + (iw + 5) * (i % 2),
                                y - 24 + 49 + (ih + 4) * (i / 2),
                                iw, ih,
                                131072 + scrollValue_ * 2 + i,
                                TouchOption.Create().Margin(0, 0));
                        }
                    }


                    // Catalog frame outlines. Their sizes grow with MenuTime[0], the side menu's
                    // animation counter.
                    g.SetColor(193, 208, 236);
                    g.DrawRect(x - 2, y - 1, 53 * 3 - 1, 61 * 3 - 1 - 1);

                    g.SetColor(89, 97, 116);
                    g.DrawRect(x - 1, y + 21,
                                (iw * 2 + 19 + 1 + 3) * GameForm.MenuTime[0] / 3,
                                ((ih + 4) * 3 + 24 - 22 + 1) * GameForm.MenuTime[0] / 3
                    );
                    g.SetColor(215, 222, 234);
                    g.DrawRect(x + 1,
                                y + 1 + 1,
                                (iw * 2 + 18 - 2 + 3) * GameForm.MenuTime[0] / 3,
                                ((ih + 4) * 3 + 24 - 2) * GameForm.MenuTime[0] / 3 - 1);

                    g.SetColor(215, 222, 234);
                    g.DrawRect(x + 0,
                                y + 1,
                                (iw * 2 + 18 + 3) * GameForm.MenuTime[0] / 3,
                                ((ih + 4) * 3 + 24) * GameForm.MenuTime[0] / 3 - 1);

                    g.SetColor(215, 222, 234);
                    g.FillRect(x + (iw * 2 + 13),
                        y - 24 + 46 + 1, 49 - 9 + 8 - 10 + 13 - 11, (ih) * 3 + 13 - 1);

                    g.SetColor(66, 75, 95);
                    g.FillRect(x - 2,
                                y + 181,
                                (53 + 50 + 50) - 2, 3);

                    // Three tab backgrounds, then an overlay at FormX * 49 for the selected tab.
                    g.DrawImage(GameForm.imgInterface[0],
                        x - 1, y, 0, 65, 51, 23);

                    g.DrawImage(GameForm.imgInterface[0],
                        x - 1 + 50, y, 51, 65, 53, 23);

                    g.DrawImage(GameForm.imgInterface[0],
                        x - 1 + 99, y, 51, 65, 53, 23);

                    g.DrawImage(GameForm.imgInterface[0],
                        x + 2, y + 1,
                        51, 66, 49, 20);

                    g.DrawImage(GameForm.imgInterface[0],
                        x + 1 + (49) * GameForm.FormX, y + 1,
                        2, 66, 49, 20);

                    // The tabs register codes 327680 + 0..2, with extra margin below each tab.
                    for (i = 0; i < 3; i++)
                    {
                        GameView.AddTouch(g, 9,
                            x + 1 + (49) * i, y + 1, 49, 20, 327680 + i
                            , TouchOption.Create().Margin(2, 2, 30, 0));
                    }

                    // Each tab label is dark brown, or white on the selected tab. A badge appears
                    // when any building in that category has a new state of 1 or 2.
                    g.SetColor(61, 40, 8);
                    if (GameForm.FormX == 0)
                    {
                        g.SetColor(242, 241, 239);
                    }
                    g.DrawString(LF("11,,+1"), "環境", x + 13, y - 24 + 41 - 11);

                    g.SetColor(61, 40, 8);
                    int count;
                    count = 0;
                    for (j = 0; j < GameForm.KentikuMax; j++)
                    {
                        if (GameForm.KentikuHakkenNew[j] > 0
                            && GameForm.KentikuHakkenNew[j] <= 2 && GameForm.KentikuFormX[j] == 0)
                        {
                            count++;
                        }
                    }
                    if (count > 0)
                    {
                        g.DrawImage(GameForm.imgMain,
                            x + 13 - 14,
                            y - 24 + 41 - 25,
                            23 * (GameForm.KeyAnimeT / 15 % 2), 49,
                            23, 11
                        );
                    }

                    if (GameForm.FormX == 1)
                    {
                        g.SetColor(242, 241, 239);
                    }
                    g.DrawString(LF("11,-2,+1"), "産業A", x + 13 + 48, y - 24 + 41 - 11);
                    count = 0;
                    for (j = 0; j < GameForm.KentikuMax; j++)
                    {
                        if (GameForm.KentikuHakkenNew[j] > 0
                            && GameForm.KentikuHakkenNew[j] <= 2 && GameForm.KentikuFormX[j] == 1)
                        {
                            count++;
                        }
                    }
                    if (count > 0)
                    {
                        g.DrawImage(GameForm.imgMain,
                            x + 13 + 48 - 14,
                            y - 24 + 41 - 25,
                            23 * (GameForm.KeyAnimeT / 15 % 2), 49,
                            23, 11
                        );
                    }

                    g.SetColor(61, 40, 8);
                    if (GameForm.FormX == 2)
                    {
                        g.SetColor(242, 241, 239);
                    }
                    g.DrawString(LF("11,-2,+1"), "産業B", x + 13 + 96, y - 24 + 41 - 11);
                    count = 0;
                    for (j = 0; j < GameForm.KentikuMax; j++)
                    {
                        if (GameForm.KentikuHakkenNew[j] > 0
                            && GameForm.KentikuHakkenNew[j] <= 2 && GameForm.KentikuFormX[j] == 2)
                        {
                            count++;
                        }
                    }
                    if (count > 0)
                    {
                        g.DrawImage(GameForm.imgMain,
                            x + 13 + 96 - 14,
                            y - 24 + 41 - 25,
                            23 * (GameForm.KeyAnimeT / 15 % 2), 49,
                            23, 11
                        );
                    }

                    // 左矢印
                    GameView.AddTouch(g, 15,
                        x - 1 - loopCounter_ % 20 / 5,
                        y + 24, apdat_.resCom_.seb[0], 3, 18,
                        TouchOption.Create().Margin(20, 5, 20, 5));

                    // 右矢印
                    GameView.AddTouch(g, 15,
                        x - 1 + 147 + loopCounter_ % 20 / 5,
                        y + 24, apdat_.resCom_.seb[0], 1, 18,
                        TouchOption.Create().Margin(5, 20, 20, 5));

                    // Switches to screen coordinates again for the bottom bar. Its height is
                    // scaled by MenuTime[1], and its width is ClampMin of the game width and 240
                    // plus both side margins, minus both margins.
                    bagix = g.GetOriginX();
                    bagiy = g.GetOriginY();
                    g.SetOrigin(0, 0);

                    //下メニュー
                    g.DrawScaledImage(GameForm.imgInterface[0],
                        view_.GetSideSoftWidth(),
                        view_.GetGameHeight() - 21,
                        AppData.ClampMin(view_.GetGameWidth(), 240 + view_.GetSideSoftWidth() * 2)
                        - view_.GetSideSoftWidth() * 2,
                        21 * GameForm.MenuTime[1] / 3,
                        0, 25, 240, 21 * GameForm.MenuTime[1] / 3);

                    g.SetColor(30, 30, 30);
                    // Runs only when the selected cell holds a building. An affinity value of 5 or
                    // less draws a 15-pixel icon from source x 1 + 15 × affinity and moves the
                    // name right to leave room. Otherwise the name alone is shown.
                    if (GameForm.ListMax
                                > GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX)
                    {
                        if (GameForm.KentikuAisyo[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]] <= 5)
                        {
                            g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]],
                                        view_.GetSideSoftWidth() + 6 + 21, view_.GetGameHeight() - 17 + 13 - 11);

                            g.DrawImage(GameForm.imgMain,
                                view_.GetSideSoftWidth() + 8,
                                view_.GetGameHeight() - 4 - 14 + 1,
                                1 + (15 * GameForm.KentikuAisyo[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]]),
                                84, 15, 15);
                        }
                        else
                        {
                            g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]],
                                view_.GetSideSoftWidth() + 8 + 4, view_.GetGameHeight() - 17 + 13 - 11);
                        }
                        // The cost is shown only when it is positive. It is formatted by YEN with
                        // "万" and drawn at the right edge.
                        if (GameForm.KentikuHiyou[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]] > 0)
                        {
                            g.DrawString(MyFormBase.YEN("万",
                                GameForm.KentikuHiyou[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]]),
                                view_.GetGameWidth() - view_.GetSideSoftWidth() - 8 - 4,
                                view_.GetGameHeight() - 17 + 13 - 11, 4);

                        }
                    }


                    // Back to form coordinates for the scroll track and the magnifier cursor.
                    g.SetOrigin(bagix, bagiy);

                    g.SetColor(83, 69, 26);

                    g.FillRect(x + (iw * 2 + 13) + 2, y - 24 + 46 + 1,
                                5,
                                (ih) * 3 + 13 - 1);

                    // Resets scrollValue_ to the current page and select_ to the absolute selected
                    // index: StatusY * 2 + page * 2 + StatusX.
                    if (GameForm.StatusY == ((select_ - scrollValue_ * 2) / 2)
                        || GameForm.FormPageNow != scrollValue_)
                    {
                        scrollValue_ = GameForm.FormPageNow;
                        select_ = GameForm.StatusY * 2 + scrollValue_ * 2 + GameForm.StatusX;
                    }

                    // Scroll track tap with code 262144. It is set up for FormPageMax + 3 rows, 3
                    // visible, items based at 131072, and flag 2.
                    GameView.AddTouch(g, 14,
                        x + (iw * 2 + 13) + 2, y - 24 + 46 + 1,
                                5,
                                (ih) * 3 + 13,
                                262144
                                , TouchOption.Create(GameForm.FormPageMax + 3, 3, 131072).Flag(2));

                    //虫眼鏡
                    g.DrawImage(GameForm.imgMain,
                            x - 64 + 122 + (iw + 5) * GameForm.StatusX + GameForm.KeyAnimeT / 5 % 3,
                            y - 24 + 80 + (ih + 4) * GameForm.StatusY,
                            66, 0, TITLE_HEIGHT, 15);

                }

                //メニュー
                if (GameForm.ModeForm == 2)
                {
                    // System menu with five fixed entries.
                    string[] str = new string[5] { "セーブ",
                        "設定変更", "遊び方",
                        "ハイスコア", "ｹﾞｰﾑ終了" };

                    // Keeps the menu on screen. It is 3 + 5 × 27 = 138 pixels tall, so an anchor
                    // at 130 on a 240-pixel screen moves up to 102.
                    if (TSubMenuY + (3 + str.Length * 27) > view_.GetGameHeight())
                    {
                        TSubMenuY = view_.GetGameHeight() - (3 + str.Length * 27);
                    }

                    DrawMenu(g, str, TSubMenuX, TSubMenuY, GameForm.StatusY);
                }

                // Settings window. Each of up to six rows has a label, a value area between left
                // and right, and tap areas. The help text below depends on the highlighted row.
                if (GameForm.ModeForm == 3)
                {
                    GameForm.DrawWindow(g, 210, 217, 0, "設定変更");
                    GameForm.DrawBox(g, 21, 38, 219, 188);

                    // Window metrics, read through the WNDRET_* constants.
                    int[] wi = new int[] { 43, 225, 213, 15, 200, 200, 39, 221, 188, 19 };

                    int i_, i2, i3;
                    // i4 is the label column. i5 is the current row's y, which moves down by px
                    // (24) after each drawn row.
                    int i4 = wi[WNDRET_BOX_LEFT] + 15;
                    int i5 = wi[WNDRET_BOX_TOP] + 15;
                    int px = 24; // １個の幅
                    int left = i4 + 65;
                    int right = wi[WNDRET_BOX_RIGHT] - 15;
                    for (i_ = 0; i_ < 6; i_++)
                    {

                        // Row 4 is hidden unless the language is en-US or ja-JP. Its continue also
                        // skips the i5 step, so the rows below move up.
                        if (Language.GetLanguageCode() != "en-US" && Language.GetLanguageCode() != "ja-JP")
                        {
                            if (4 == i_)
                            {
                                continue;
                            }
                        }
                        int iy, dx;

                        // Highlight width: 54 for volume rows, 48 for currency and orientation, 36
                        // otherwise. The Jp() layout uses that width + 2, and other languages use
                        // a fixed 56.
                        iy = 36;
                        if (i_ == CONFIG_BGM || i_ == CONFIG_SE)
                            iy = 54;
                        else if (i_ == CONFIG_CURRENCY || i_ == CONFIG_ORIENTATION)
                            iy = 48;

                        if (select_ == i_)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(159, 189, 255));
                            if (Jp())
                                g.FillRect(i4 - 1,
                                    i5 - 1,
                                    iy + 2,
                                    14);
                            else
                                g.FillRect(i4 - 1,
                                    i5 - 1,
                                    56,
                                    14);
                        }

                        dx = i4 + 30;
                        // The label area taps as MOUSE_DECISION + row. It extends 120 pixels left
                        // of the origin and ends at dx.
                        GameView.AddTouch(g, 12,
                            -120,
                            i5 - 6,
                            120 + dx,
                            px,
                            MOUSE_DECISION + i_
                            );

                        g.SetColor(30, 30, 30);
                        g.DrawString(CONFIG_NAMES[i_], i4, i5);

                        // Reads the setting's current value. For rows marked as reversed, 0 and 1
                        // swap for display.
                        int n = GetTouchValue(CONFIG_VALUES[i_], 0);
                        if (CONFIG_VALUE_REVERSE[i_])
                            n = (n + 1) % 2;
                        // Volume rows show the number and register three tap areas: a left arrow
                        // (extend value 65552), a right arrow (65554), and a drag bar between left
                        // + 25 and right - 25 that writes CONFIG_VALUES[i_].
                        if (i_ == CONFIG_BGM || i_ == CONFIG_SE)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                            g.DrawString(n, left - 11, i5, 4);
                            GameView.AddTouch(g, 17,
                                dx, i5 - 6,
                                left + 20 - dx, px,
                                MOUSE_DECISION + i_,
                                TouchOption.Create().ExtendValues(65552));
                            GameView.AddTouch(g, 16,
                                right - 20, i5 - 6,
                                240,
                                px,
                                MOUSE_DECISION + i_,
                                TouchOption.Create().ExtendValues(65554)
                            );
                            GameView.AddTouch(g, 15,
                                left + 25, i5 - 6,
                                right - left - 50, px,
                                CONFIG_VALUES[i_],
                                TouchOption.Drag(g.GetOriginX() + left + 25, g.GetOriginY(),
                                            right - left - 50, 0, 6, 0).Flag(4).ExtendValues(MOUSE_DECISION + i_)
                                        );
                        }
                        else
                        {
                            // Choice rows split the area between left and right into two parts
                            // with GetEvenlyDivisionArea. pos[0] and pos[1] are an option's
                            // bounds, and its label is centred between them.
                            for (i3 = 0; i3 < CONFIG_VALUE_NAMES[i_].Length; i3++)
                            {
                                int[] pos;
                                bool hit;

                                pos = apdat_.GetEvenlyDivisionArea(left, right, 2, i3, 2);
                                hit = false;
                                // Orientation is stored as -1 for one option and any other value
                                // for the second. The first option is lit only for -1, and the
                                // second for everything else.
                                if (i_ == CONFIG_ORIENTATION)
                                {
                                    if (i3 == 0 && n == -1) hit = true;
                                    if (i3 == 1 && n != -1) hit = true;
                                }
                                else
                                {
                                    if (n == i3) hit = true;
                                }

                                if (hit)
                                {
                                    g.SetColor(Graphics.GetColorOfRGB(159, 189, 255));
                                    g.FillRect(pos[0] + (pos[1] - pos[0]) / 2 - 26 - 1,
                                        i5 - 1, 54, 14);
                                }
                                g.SetColor(30, 30, 30);
                                // Greyed options: the first speed option while sysSave_.ints[8] is
                                // 0, and the first orientation option in the trial version.
                                if (i_ == CONFIG_SPEED && i3 == 0
                                    && apdat_.sysSave_.ints[8] == 0)
                                {
                                    g.SetColor(128, 128, 128);
                                }
                                if (i_ == CONFIG_ORIENTATION && Config.TRIAL_VERSION && i3 == 0)
                                {
                                    g.SetColor(128, 128, 128);
                                }
                                g.DrawString(CONFIG_VALUE_NAMES[i_][i3], (pos[0] + (pos[1] - pos[0]) / 2),
                                    i5, 2);

                                int i2_;

                                // The value each option writes. For orientation, option 0 writes
                                // -1 and option 1 writes app_.GetOrientation(). In the trial,
                                // option 0 also writes the current orientation instead of -1.
                                // Other rows write the option index, flipped for reversed rows.
                                // The locked first speed option always writes 0.
                                if (i_ == CONFIG_ORIENTATION)
                                {
                                    if (i3 == 0) i2_ = -1;
                                    else i2_ = app_.GetOrientation();
                                    if (i_ == CONFIG_ORIENTATION && i3 == 0 && Config.TRIAL_VERSION)
                                    {
                                        i2_ = app_.GetOrientation();
                                    }
                                }
                                else
                                {
                                    i2_ = i3;
                                    if (CONFIG_VALUE_REVERSE[i_]) i2_ = (i2_ + 1) % 2;
                                    if (i_ == CONFIG_SPEED && i3 == 0
                                    && apdat_.sysSave_.ints[8] == 0)
                                    {
                                        i2_ = 0;
                                    }
                                }

                                // The first option's tap area starts at dx, so it also covers the
                                // label side. Later options extend 240 pixels right from pos[0] -
                                // 2. Both pass MOUSE_DECISION + row as an extra value.
                                if (i3 == 0)
                                {
                                    GameView.AddTouch(g, 15,
                                    dx, i5 - 6, (pos[1] + 2) - dx, px,
                                    Tv(CONFIG_VALUES[i_], i2_),
                                    TouchOption.Create().ExtendValues(MOUSE_DECISION + i_)
                                    );
                                }
                                else
                                {
                                    GameView.AddTouch(g, 15,
                                    pos[0] - 2, i5 - 6, 240, px,
                                    Tv(CONFIG_VALUES[i_], i2_),
                                    TouchOption.Create().ExtendValues(MOUSE_DECISION + i_)
                                );
                                }
                            }

                            // Arrows on both sides of a choice row bob by 0 to 3 pixels.
                            apdat_.resCom_.DrawSeb(g,
                                left - 7 - loopCounter_ % 20 / 5,
                                i5 + 4, 0, 3);
                            apdat_.resCom_.DrawSeb(g,
                                right + loopCounter_ % 20 / 5,
                                i5 + 4, 0, 1);
                        }

                        i5 += px;
                    }

                    // Help text goes at the box footer and depends on the highlighted row. No text
                    // is shown for a row that has none here.
                    i5 = GetBoxFooterY(wi[WNDRET_BOX_BOTTOM]);
                    if (select_ == CONFIG_QUALITY)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        g.DrawString("速度優先にすると一部の演出や",
                            wi[WNDRET_BOX_LEFT] + 15, i5,
                            19);
                        g.DrawString("表示が削除されます",
                            wi[WNDRET_BOX_LEFT] + 15, i5 + 18,
                            19);
                    }
                    else if (select_ == CONFIG_SPEED)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));


                        g.DrawString("ゲームの動作速度を変更します",
                            wi[WNDRET_BOX_LEFT] + 15, i5,
                            19);
                        g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
                        // The second line about the speed setting is red and ends without the 19
                        // anchor argument that the other lines pass.
                        g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます",
                            wi[WNDRET_BOX_LEFT] + 15, i5 + 18);
                    }
                    else if (select_ == CONFIG_BGM || select_ == CONFIG_SE)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        g.DrawString("ゲーム中のボリュームを",
                            wi[WNDRET_BOX_LEFT] + 15, i5,
                            19);
                        g.DrawString("設定します",
                            wi[WNDRET_BOX_LEFT] + 15, i5 + 18,
                            19);
                    }
                    else if (select_ == CONFIG_CURRENCY)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                        g.DrawString("お金の表記を変更できます",
                            wi[WNDRET_BOX_LEFT] + 15, i5,
                            19);
                        g.DrawString("\\100 = $1というレートです",
                            wi[WNDRET_BOX_LEFT] + 15, i5 + 18,
                            19);
                    }
                    else if (select_ == CONFIG_ORIENTATION)
                    {
                        if (Config.TRIAL_VERSION)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(255, 30, 30));
                            g.DrawString("横画面モードは",
                                wi[WNDRET_BOX_LEFT] + 15, i5,
                                19);
                            g.DrawString("正式版でご利用頂けます!!",
                                wi[WNDRET_BOX_LEFT] + 15, i5 + 18,
                                19);
                        }
                        else
                        {
                            g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
                            g.DrawString("本体の向きに合わせて",
                                wi[WNDRET_BOX_LEFT] + 15, i5,
                                19);
                            g.DrawString("画面を回転するか設定します",
                                wi[WNDRET_BOX_LEFT] + 15, i5 + 18,
                                19);
                        }
                    }
                }


                //タウンマップ
                int vx;
                // Town overview map: an isometric minimap of the town, a colour legend, the town
                // name, the camera rectangle and the pointer cross.
                int vw;
                float scale;

                vx = view_.GetSideSoftWidth();
                vw = view_.GetGameWidth();
                // Ratio of the usable width to 240. Width 480 with no margin gives 2.0. Width 400
                // with 40-pixel side margins gives 320 / 240 ≈ 1.33. It is computed in every
                // game-branch draw but used only by the map.
                scale = (float)(((float)vw - vx * 2) / (float)(240f));
                if (GameForm.ModeForm == 4)
                {
                    bagix = g.GetOriginX();
                    bagiy = g.GetOriginY();
                    g.SetOrigin(0, 0);

                    // While CheckFirstTouch(14) is true, a full-screen drag area with flag 40 is
                    // registered. Otherwise the drag area is limited to VIEW_W × (VIEW_H + 23).
                    if (view_.CheckFirstTouch(14))
                    {
                        GameView.AddTouch(g, 14,
                            -1000, -1000, 2000, 2000, 0
                            , TouchOption.Drag(1, 1).Flag(40));
                    }
                    else
                    {
                        GameView.AddTouch(g, 14,
                            0, 0, GameForm.VIEW_W, GameForm.VIEW_H + 23, 0
                            , TouchOption.Drag(1, 1));
                    }

                    Graphics gr;

                    gr = g;
                    // RefreshMode is set to 0 just before the check, so the background and tiles
                    // are drawn on every frame. It becomes 1 afterwards.
                    GameForm.RefreshMode = 0;

                    int e, f;
                    // e centres the diamond horizontally. Tile (0, MapMaxY) reaches MapMaxY * 4 to
                    // the left, so that amount is added back. With width 240 and a 40×40 map: 120
                    // + 160 - 160 - 2 = 118.
                    e = (int)(((float)view_.GetGameWidth()) / 2f
                        + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2);
                    f = (int)(view_.GetGameHeight() / 2) - 60;
                    if (GameForm.RefreshMode == 0)
                    {
                        gr.SetColor(6, 150, 255);
                        gr.FillRect(0, 22, vw, view_.GetGameHeight() - 40 - 22);

                        gr.SetColor(161, 211, 238);
                        gr.FillRect(8, 30, vw - 8, view_.GetGameHeight() - 30 - 48);

                        gr.SetClip(10, 32, vw - 20, view_.GetGameHeight() - 50);

                        // Vertical gradient in 2-pixel bands over (height - 82) / 2 steps. When
                        // that count is 0 or less, the loop never runs, so its divisor is never
                        // used.
                        for (j = 0; j < (view_.GetGameHeight() - 82) / 2; j++)
                        {
                            int[] color0 = { 48, 162, 224 };
                            int[] color1 = { 197, 231, 250 };

                            gr.SetColor(
                                color0[0] + (color0[1] - color0[0]) * j / ((view_.GetGameHeight() - 82) / 2),
                                color0[1] + (color1[1] - color0[1]) * j / ((view_.GetGameHeight() - 82) / 2),
                                color0[2] + (color1[2] - color0[2]) * j / ((view_.GetGameHeight() - 82) / 2)
                                );
                            gr.FillRect(10, 32 + j * 2, vw - 20, 2);
                        }

                        gr.ClearClip();
                        // Isometric projection. Tile (x, y) goes to screen x e - 4 + 4(x - y) and
                        // screen y f + 2(x + y), raised by the terrain height. A two-tile border
                        // on each side is not drawn.
                        for (y = 0; y < GameForm.MapMaxY; y++)
                        {
                            for (x = 0; x < GameForm.MapMaxX; x++)
                            {
                                if (x >= 2 && y >= 2 && x < GameForm.MapMaxX - 2 && y < GameForm.MapMaxY - 2)
                                {
                                    int ix_;

                                    // Height in steps of 20 becomes 2-pixel lifts. For example,
                                    // MapTakasa 45 gives 45 / 20 * 2 = 4.
                                    ix_ = GameForm.MapTakasa[x][y] / 20 * 2;
                                    // Map index 0, 1 and 2 each use a fixed icon. Index 3 looks up
                                    // the building through BillKentiku of the tile's MapData, then
                                    // chooses an icon by its KentikuMode: 5, 1, 3, or any other
                                    // value.
                                    if (GameForm.MapIndex[x][y] == 0)
                                    {
                                        gr.DrawImage(GameForm.imgDataIcon,
                                        e - 4 + x * 4 - y * 4,
                                            f + x * 2 + y * 2 - ix_ - 1,
                                            1, 32, 8, 9);
                                    }
                                    else if (GameForm.MapIndex[x][y] == 1)
                                    {
                                        gr.DrawImage(GameForm.imgDataIcon,
                                        e - 4 + x * 4 - y * 4,
                                            f + x * 2 + y * 2 - ix_ - 1,
                                            34, 32, 8, 9);
                                    }
                                    else if (GameForm.MapIndex[x][y] == 2)
                                    {
                                        gr.DrawImage(GameForm.imgDataIcon,
                                        e - 4 + x * 4 - y * 4,
                                            f + x * 2 + y * 2 - ix_ - 1,
                                            23, 32, 8, 9);
                                    }
                                    else if (GameForm.MapIndex[x][y] == 3)
                                    {
                                        if (GameForm.KentikuMode[(int)GameForm.BillKentiku[(int)GameForm.MapData[x][y]]] == 5)
                                        {
                                            gr.DrawImage(GameForm.imgDataIcon,
                                        e - 4 + x * 4 - y * 4,
                                            f + x * 2 + y * 2 - ix_ - 1,
                                            12, 32, 8, 9);
                                        }
                                        else
                                    if (GameForm.KentikuMode[(int)GameForm.BillKentiku[(int)GameForm.MapData[x][y]]] == 1)
                                        {
                                            gr.DrawImage(GameForm.imgDataIcon,
                                        e - 4 + x * 4 - y * 4,
                                            f + x * 2 + y * 2 - ix_ - 1,
                                            67, 32, 8, 9);
                                        }
                                        else
                                    if (GameForm.KentikuMode[(int)GameForm.BillKentiku[(int)GameForm.MapData[x][y]]] == 3)
                                        {
                                            gr.DrawImage(GameForm.imgDataIcon,
                                        e - 4 + x * 4 - y * 4,
                                            f + x * 2 + y * 2 - ix_ - 1,
                                            45, 32, 8, 9);
                                        }
                                        else
                                        {
                                            gr.DrawImage(GameForm.imgDataIcon,
                                        e - 4 + x * 4 - y * 4,
                                            f + x * 2 + y * 2 - ix_ - 1,
                                            56, 32, 8, 9);
                                        }
                                    }
                                }
                            }
                        }



                        GameForm.RefreshMode = 1;
                    }

                    // Bottom legend background: a gradient of 20 bands, each 2 pixels tall,
                    // covering the 40-pixel strip.
                    for (j = 0; j < 20; j++)
                    {
                        int[] color0 = { 170, 226, 240 };
                        int[] color1 = { 244, 253, 255 };

                        g.SetColor(
                                color0[0] + (color0[1] - color0[0]) * j / 20,
                                color0[1] + (color1[1] - color0[1]) * j / 20,
                                color0[2] + (color1[2] - color0[2]) * j / 20
                                );
                        g.FillRect(0, view_.GetGameHeight() - 40 + j * 2,
                                    vw, 2);
                    }

                    g.SetColor(204, 238, 246);
                    g.FillRect(0, view_.GetGameHeight() - 40,
                                vw, 1);

                    g.SetColor(159, 231, 230);
                    g.FillRect(38, view_.GetGameHeight() - 38, vw - vx * 2, 35);

                    g.SetColor(207, 240, 218);
                    g.FillRect(vx + 1, view_.GetGameHeight() - 37, vw - vx * 2 - 2, 33);

                    g.SetColor(238, 252, 189);
                    g.FillRect(vx + 2, view_.GetGameHeight() - 36, vw - vx * 2 - 4, 31);



                    // Six legend swatches in 3 columns and 2 rows. Columns sit at 47 + 52k, scaled
                    // and shifted 4 pixels left outside Jp(). Each swatch is a 9×9 black square
                    // with a 7×7 colour inset.
                    for (i = 0; i < 6; i++)
                    {
                        //四角
                        g.SetColor(0, 0, 0);
                        g.FillRect((47 + 52 * (i % 3)) * scale + vx + (Jp() ? 0 : -4),
                            view_.GetGameHeight() - 240 + 180 + 27 + 15 * (i / 3),
                            9, 9);

                        if (i == 0)
                        {
                            g.SetColor(191, 191, 191);
                        }
                        if (i == 1)
                        {
                            g.SetColor(255, 255, 0);
                        }
                        if (i == 2)
                        {
                            g.SetColor(255, 0, 255);
                        }
                        if (i == 3)
                        {
                            g.SetColor(36, 219, 0);
                        }
                        if (i == 4)
                        {
                            g.SetColor(108, 175, 255);
                        }
                        if (i == 5)
                        {
                            g.SetColor(240, 98, 20);
                        }
                        g.FillRect((47 + 52 * (i % 3) + 1) * scale + vx + (Jp() ? 0 : -4),
                            view_.GetGameHeight() - 240 + 180 + 27 + 15 * (i / 3) + 1,
                            7, 7);
                    }

                    string town_;

                    // The town name and a localized suffix are drawn twice, first as a brown
                    // shadow one pixel lower and then in white.
                    town_ = LT(GameForm.MapName[GameForm.TownIndex]) + " " + LT("全体マップ");
                    g.SetColor(157, 128, 95);
                    g.DrawString(town_,
                        (int)(vw / 2), f - 24 + 1, 2);
                    g.SetColor(240, 240, 240);
                    g.DrawString(town_,
                        (int)(vw / 2), f - 24, 2);

                    g.SetColor(5, 103, 255);
                    // Each label sits 13 units right of its swatch column (60, 112, 164). The top
                    // row of labels is drawn 20 pixels above the bottom row.
                    g.DrawString(LF("11,,+1"), "道路",
                        60 * scale + vx + (Jp() ? 0 : -4),
                        view_.GetGameHeight() - 7 - 24 + 4 -
                        11);

                    g.DrawString(LF("11,,+1"), "森林",
                        60 * scale + vx + (Jp() ? 0 : -4),
                        view_.GetGameHeight() - 7 - 11);

                    g.DrawString(LF("11,,+1"), "住宅 ",
                        112 * scale + vx + (Jp() ? 0 : -4),
                        view_.GetGameHeight() - 7 - 24 + 4 - 11);

                    g.DrawString(LF("11,,+1"), "湖 ",
                        112 * scale + vx + (Jp() ? 0 : -4),
                        view_.GetGameHeight() - 7 - 11);

                    g.DrawString(LF("11,,+1"), "ｵﾌｨｽ",
                        164 * scale + vx + (Jp() ? 0 : -4),
                        view_.GetGameHeight() - 7 - 24 + 4 - 11);

                    g.DrawString(LF("11,,+1"), "会社",
                        164 * scale + vx + (Jp() ? 0 : -4),
                        view_.GetGameHeight() - 7 - 11);


                    g.SetColor(113, 124, 255);
                    // The rectangle turns red while a building drag is active.
                    if (touchBuildDrag_)
                    {
                        g.SetColor(255, 124, 113);
                    }
                    // Camera view at 1/7 scale. World camera coordinates / 7 give the offset from
                    // (e, f). The size is the screen size × 100 / scale_ / 7, so width 240 at
                    // scale_ 100 gives 34.
                    g.DrawRect(
                        e + GameForm.CameraX / 7,
                        f + GameForm.CameraY / 7,
                        view_.GetGameWidth() * 100 / GameForm.scale_ / 7,
                        view_.GetGameHeight() * 100 / GameForm.scale_ / 7);

                    // A 4-pixel cross made of two zero-width rectangles marks the pointer at the
                    // same 1/7 scale.
                    g.DrawRect(
                        e + GameForm.PointerX / 7,
                        f + GameForm.PointerY / 7 - 2,
                        0, 4);
                    g.DrawRect(
                        e + GameForm.PointerX / 7 - 2,
                        f + GameForm.PointerY / 7,
                        4, 0);

                    // Two walking figures at the legend's ends. They step through four WalkAnime
                    // frames, changing every 6 ticks.
                    GameForm.DrawHuman(g, (int)(9 * scale + vx), view_.GetGameHeight() - 34, 0, 0,
                        GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);

                    GameForm.DrawHuman(g, (int)(216 * scale + vx), view_.GetGameHeight() - 34, 30, 22,
                        GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);

                    // Restores the form origin before the remaining game-screen parts are drawn.
                    g.SetOrigin(bagix, bagiy);
                }

                // Runs only in the game branch, in this fixed order, so later parts draw over
                // earlier ones.
                _draw2(g);
                _draw3(g);
                _draw4(g);
                _draw5(g);
                _draw6(g);
                _draw7(g);
                _draw8(g);
                _draw9(g);
            }
        }
    }


}
