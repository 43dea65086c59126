/*
 * Draws parts of the sub-form's windows and panels and runs the sub-form's per-frame update and
 * teardown. DrawWindow centres a window and returns its edge coordinates in one reused array that
 * the caller reads straight away. The smaller helpers draw compatibility bars, friendship icons
 * and a maker icon frame at positions the caller chooses. Update repeats _update0 by a debug speed
 * factor and pops the form on the back key. Finish uses type_ and maker_ to update item and
 * clothing flags, frees event resources and may run a deferred script.
 */
using kairo.unity.ui;
using kairo.unity.form;
using kairo.unity.util;
using java.util;
using game;
using surface;
using fukuya.main;
using fukuya.data;
using kairo.common.cfg;
using System;

namespace form {
public partial class SubForm : MyFormBase
{
    /// <summary>
    /// Draws a 194-pixel header strip, then a four-row grid of bars. compati needs at least eight
    /// entries: 0–3 fill the male column and 4–7 the female column, with rows 16 pixels apart.
    /// </summary>
    private void DrawCompatibility(Graphics g, int[] compati, int x, int y)
	{
		int num = Graphics.GetColorOfRGB(171, 217, 227);
		int num2 = Graphics.GetColorOfRGB(234, 244, 255);
		int num3 = Graphics.GetColorOfRGB(194, 240, 255);
		int num4 = Graphics.GetColorOfRGB(229, 252, 255);
		g.SetColor(num);
		g.FillRect(x, y, 194f, 18f);
		g.SetColor(num2);
		g.FillRect(x + 1, y + 1, 62f, 16f);
		g.SetColor(num3);
		g.FillRect(x + 2, y + 2, 60f, 14f);
		g.SetColor(num4);
		g.FillRect(x + 63, y + 1, 130f, 16f);
		g.SetColor(num3);
		g.DrawRect(x + 64, y + 1, 63f, 15f);
		g.DrawRect(x + 129, y + 1, 63f, 15f);
		g.SetColor(AppData.COLOR_TEXT_BLACK);
		g.DrawString("人気", x + 30, y + 3, 2);
		g.SetColor(AppData.COLOR_TEXT_BLUE);
		g.DrawString("男性", x + 90, y + 3, 1);
		// Clips to the 14-pixel header band so the character sprites drawn below show only inside
		// that strip.
		g.SetClip(0f, (float)(y + 2), (float)GameForm.VIEW_W, 14f);
		this.apdat_.characters_[1].Draw(g, x + 81, y + 29, 1);
		g.SetColor(AppData.COLOR_TEXT_RED);
		g.DrawString("女性", x + 152, y + 3, 1);
		this.apdat_.characters_[0].Draw(g, x + 143, y + 29, 1);
		g.ClearClip();
		if (AppData.IsJapaneseStyle())
		{
			// The age-range text replaces the <0> placeholder in the localized template; the
			// non-Japanese layout below sits 10 pixels further right and 1 pixel higher.
			TextLayout.Draw(g, StringUtil.Replace(SubForm.LT("<0><co=8F8F8F>才</co>"), " 1〜20"), x + 56, y + 23, AppData.COLOR_TEXT_BLACK, 4);
			TextLayout.Draw(g, StringUtil.Replace(SubForm.LT("<0><co=8F8F8F>才</co>"), "21〜35"), x + 56, y + 39, AppData.COLOR_TEXT_BLACK, 4);
			TextLayout.Draw(g, StringUtil.Replace(SubForm.LT("<0><co=8F8F8F>才</co>"), "36〜45"), x + 56, y + 55, AppData.COLOR_TEXT_BLACK, 4);
			TextLayout.Draw(g, StringUtil.Replace(SubForm.LT("<0><co=8F8F8F>才</co>"), "46〜　"), x + 56, y + 71, AppData.COLOR_TEXT_BLACK, 4);
		}
		else
		{
			TextLayout.Draw(g, StringUtil.Replace(SubForm.LT("<0><co=8F8F8F>才</co>"), " 1 to 20"), x + 66, y + 23 - 1, AppData.COLOR_TEXT_BLACK, 4);
			TextLayout.Draw(g, StringUtil.Replace(SubForm.LT("<0><co=8F8F8F>才</co>"), "21 to 35"), x + 66, y + 39 - 1, AppData.COLOR_TEXT_BLACK, 4);
			TextLayout.Draw(g, StringUtil.Replace(SubForm.LT("<0><co=8F8F8F>才</co>"), "36 to 45"), x + 66, y + 55 - 1, AppData.COLOR_TEXT_BLACK, 4);
			TextLayout.Draw(g, StringUtil.Replace(SubForm.LT("<0><co=8F8F8F>才</co>"), " over 45"), x + 66, y + 71 - 1, AppData.COLOR_TEXT_BLACK, 4);
		}
		// Only the upper end is clamped. The bar fill is the value scaled to 1000, so 999 fills
		// the bar and 500 gives 500000/999 = 500.
		int num5 = compati[0];
		if (num5 > 999)
		{
			num5 = 999;
		}
		this.apdat_.resCom_.DrawSeb(g, x + 67, y + 22, 82, 0);
		this.apdat_.DrawSeb(g, x + 67, y + 23, this.apdat_.resCom_.seb[82], this.apdat_.resCom_.img, 1, num5 * 1000 / 999, 1000);
		AppData.DrawNumImage(g, this.apdat_.resNum_, 1, 2147483647, (long)num5, 2147483647, x + 99, y + 23, 0, 2);
		num5 = compati[1];
		if (num5 > 999)
		{
			num5 = 999;
		}
		this.apdat_.resCom_.DrawSeb(g, x + 67, y + 38, 82, 0);
		this.apdat_.DrawSeb(g, x + 67, y + 39, this.apdat_.resCom_.seb[82], this.apdat_.resCom_.img, 1, num5 * 1000 / 999, 1000);
		AppData.DrawNumImage(g, this.apdat_.resNum_, 1, 2147483647, (long)num5, 2147483647, x + 99, y + 39, 0, 2);
		num5 = compati[2];
		if (num5 > 999)
		{
			num5 = 999;
		}
		this.apdat_.resCom_.DrawSeb(g, x + 67, y + 54, 82, 0);
		this.apdat_.DrawSeb(g, x + 67, y + 55, this.apdat_.resCom_.seb[82], this.apdat_.resCom_.img, 1, num5 * 1000 / 999, 1000);
		AppData.DrawNumImage(g, this.apdat_.resNum_, 1, 2147483647, (long)num5, 2147483647, x + 99, y + 55, 0, 2);
		num5 = compati[3];
		if (num5 > 999)
		{
			num5 = 999;
		}
		this.apdat_.resCom_.DrawSeb(g, x + 67, y + 70, 82, 0);
		this.apdat_.DrawSeb(g, x + 67, y + 71, this.apdat_.resCom_.seb[82], this.apdat_.resCom_.img, 1, num5 * 1000 / 999, 1000);
		AppData.DrawNumImage(g, this.apdat_.resNum_, 1, 2147483647, (long)num5, 2147483647, x + 99, y + 71, 0, 2);
		num5 = compati[4];
		if (num5 > 999)
		{
			num5 = 999;
		}
		this.apdat_.resCom_.DrawSeb(g, x + 131, y + 22, 82, 2);
		this.apdat_.DrawSeb(g, x + 131, y + 23, this.apdat_.resCom_.seb[82], this.apdat_.resCom_.img, 3, num5 * 1000 / 999, 1000);
		AppData.DrawNumImage(g, this.apdat_.resNum_, 1, 2147483647, (long)num5, 2147483647, x + 162, y + 23, 0, 2);
		num5 = compati[5];
		if (num5 > 999)
		{
			num5 = 999;
		}
		this.apdat_.resCom_.DrawSeb(g, x + 131, y + 38, 82, 2);
		this.apdat_.DrawSeb(g, x + 131, y + 39, this.apdat_.resCom_.seb[82], this.apdat_.resCom_.img, 3, num5 * 1000 / 999, 1000);
		AppData.DrawNumImage(g, this.apdat_.resNum_, 1, 2147483647, (long)num5, 2147483647, x + 162, y + 39, 0, 2);
		num5 = compati[6];
		if (num5 > 999)
		{
			num5 = 999;
		}
		this.apdat_.resCom_.DrawSeb(g, x + 131, y + 54, 82, 2);
		this.apdat_.DrawSeb(g, x + 131, y + 55, this.apdat_.resCom_.seb[82], this.apdat_.resCom_.img, 3, num5 * 1000 / 999, 1000);
		AppData.DrawNumImage(g, this.apdat_.resNum_, 1, 2147483647, (long)num5, 2147483647, x + 162, y + 55, 0, 2);
		num5 = compati[7];
		if (num5 > 999)
		{
			num5 = 999;
		}
		this.apdat_.resCom_.DrawSeb(g, x + 131, y + 70, 82, 2);
		this.apdat_.DrawSeb(g, x + 131, y + 71, this.apdat_.resCom_.seb[82], this.apdat_.resCom_.img, 3, num5 * 1000 / 999, 1000);
		AppData.DrawNumImage(g, this.apdat_.resNum_, 1, 2147483647, (long)num5, 2147483647, x + 162, y + 71, 0, 2);
	}

	/// <summary>
	/// Draws five icons 16 pixels apart, using frame 0 for the first `friendship` icons and frame 1
	/// for the rest. A value of 5 or more fills all of them, and 0 or less fills none.
	/// </summary>
	private void DrawMakerFriendship(Graphics g, int friendship, int x, int y)
	{
		int i = 0;
		while (i < 5)
		{
			int frm;
			if (i < friendship)
			{
				frm = 0;
			}
			else
			{
				frm = 1;
			}
			this.apdat_.resCom_.seb[86].DrawFrame(g, x + i * 16, y, this.apdat_.resCom_.img, frm, -1);
			i++;
		}
	}

	/// <summary>
	/// For filled icons the frame follows `frame`: below 10 it is 2, from 10 to 19 it is 0, and
	/// from 20 up it is 2 again. Unfilled icons always use frame 1.
	/// </summary>
	private void DrawMakerFriendshipAnim(Graphics g, int friendship, int x, int y, int frame)
	{
		int i = 0;
		while (i < 5)
		{
			int num;
			if (i < friendship)
			{
				num = 0;
				if (i < friendship)
				{
					num = 2;
				}
				if (frame >= 20)
				{
					num = 2;
				}
				else if (frame >= 10)
				{
					num = 0;
				}
			}
			else
			{
				num = 1;
			}
			this.apdat_.resCom_.seb[86].DrawFrame(g, x + i * 16, y, this.apdat_.resCom_.img, num, -1);
			i++;
		}
	}

	/// <summary>
	/// Draws a 32×32 panel with a two-pixel border and puts the maker's icon frame 8 pixels in. A
	/// null maker leaves the panel empty.
	/// </summary>
	private void DrawMakerPanel(Graphics g, Maker maker, int x, int y)
	{
		int num = Graphics.GetColorOfRGB(237, 173, 113);
		int num2 = Graphics.GetColorOfRGB(220, 212, 185);
		int num3 = Graphics.GetColorOfRGB(231, 248, 255);
		int num4 = 32;
		int num5 = 32;
		g.SetColor(num3);
		g.FillRect(x, y, num4, num5);
		g.SetColor(num);
		g.DrawRect(x, y, num4 - 1, num5 - 1);
		g.SetColor(num2);
		g.DrawRect(x + 1, y + 1, num4 - 3, num5 - 3);
		if (maker != null)
		{
			this.apdat_.resCom_.seb[104].DrawFrame(g, x + 8, y + 8, this.apdat_.resCom_.img, maker.icon_, -1);
		}
	}

	/// <summary>
	/// Passing pageMax -1 means no page number is added and no arrows are forced, so only the flag
	/// bits decide whether arrows appear.
	/// </summary>
	private int[] DrawWindow(Graphics g, int width, int height, string title, int sideSpace, int topSpace, int bottomSpace, int flag)
	{
	    return DrawWindow(g, width, height, title, sideSpace, topSpace, bottomSpace, flag, 0, -1);
	}

	private int[] DrawWindow(Graphics g, int width, int height, string title, int sideSpace, int topSpace, int bottomSpace,
	                         int flag, int page, int pageMax)
	{
        // The same buffer is returned on every call, so a caller must read or copy it before the
        // next DrawWindow call.
        if (drawWindow_tmp == null) drawWindow_tmp = new int[WNDRET_BOX_END];

	    var pageTitle = title;
        // For example, page 1 with pageMax 3 makes the title "Title 2/3". More than one page also
        // turns on both arrow flags.
        if (pageMax >= 1)
        {
            pageTitle = title + " " + (page + 1) + "/" + pageMax;
        }
        if (pageMax > 1)
        {
            flag |= WNDFLAG_LEFT_ARW | WNDFLAG_RIGHT_ARW;
        }
        this.apdat_.DrawWindow(g, width + 2, height, 25, pageTitle);

		// Arrows are added as touch targets only when this form is on top. Their x position moves
		// by loopCounter_ % 20 / 5, which is 0 to 3 pixels, so they bob.
		if (this.apdat_.IsTopForm(this))
		{
			if (BitUtil.Check(flag, SubForm.WNDFLAG_LEFT_ARW))
				GameView.AddTouch(g, 1, 135 - width / 2 - this.loopCounter_ % 20 / 5, 49, this.apdat_.resCom_.seb[4], 3, 16);
			if (BitUtil.Check(flag, SubForm.WNDFLAG_RIGHT_ARW))
				GameView.AddTouch(g, 1, 100 + width / 2 + this.loopCounter_ % 20 / 5, 49, this.apdat_.resCom_.seb[4], 1, 18);
		}
		// The window is centred on 120. For width 200 and height 100: top is 86, left 20, right
		// 220 and bottom 170. With sideSpace 8, topSpace 20 and bottomSpace 10, the box spans
		// 28–212 across and 106–168 down.
		this.drawWindow_tmp[SubForm.WNDRET_TOP] = 120 - height / 2 + 16;
		this.drawWindow_tmp[SubForm.WNDRET_LEFT] = 120 - width / 2;
		this.drawWindow_tmp[SubForm.WNDRET_RIGHT] = this.drawWindow_tmp[SubForm.WNDRET_LEFT] + width;
		this.drawWindow_tmp[SubForm.WNDRET_BOTTOM] = this.drawWindow_tmp[SubForm.WNDRET_TOP] + height - 16;
		this.drawWindow_tmp[SubForm.WNDRET_BOX_LEFT] = this.drawWindow_tmp[SubForm.WNDRET_LEFT] + sideSpace;
		this.drawWindow_tmp[SubForm.WNDRET_BOX_RIGHT] = this.drawWindow_tmp[SubForm.WNDRET_RIGHT] - sideSpace;
		this.drawWindow_tmp[SubForm.WNDRET_BOX_TOP] = this.drawWindow_tmp[SubForm.WNDRET_TOP] + topSpace;
		this.drawWindow_tmp[SubForm.WNDRET_BOX_BOTTOM] = this.drawWindow_tmp[SubForm.WNDRET_BOTTOM] - bottomSpace + 8;
		if (BitUtil.Check(flag, SubForm.WNDFLAG_BOX))
		{
			this.apdat_.DrawBox(g, this.drawWindow_tmp[SubForm.WNDRET_BOX_LEFT], this.drawWindow_tmp[SubForm.WNDRET_BOX_TOP], this.drawWindow_tmp[SubForm.WNDRET_BOX_RIGHT], this.drawWindow_tmp[SubForm.WNDRET_BOX_BOTTOM]);
		}
		return this.drawWindow_tmp;
	}

	public override bool Finish()
	{
		base.Finish();
		int i;
		// Type 26 clears the new mark on every visible item.
		if (this.type_ == 26)
		{
			for (i = 0; i < this.apdat_.items_.Length; i++)
			{
				if (this.apdat_.items_[i].visible_)
				{
					this.apdat_.items_[i].new_ = false;
				}
			}
		}
		// Type 60 sets flag 0 on this maker's clothes that are not visible but are
		// contract-visible and not yet flagged, once the maker's friendship reaches the clothing's
		// contract threshold.
		if (this.type_ == 60)
		{
			for (i = 0; i < this.apdat_.clothes_.Length; i++)
			{
				if (this.apdat_.clothes_[i].maker_ == this.maker_)
				{
					if (!this.apdat_.clothes_[i].visible_ && this.apdat_.clothes_[i].contractVisible_ && !this.apdat_.clothes_[i].Check(0) && this.maker_.friendship_ >= this.apdat_.clothes_[i].contractFriendship_)
					{
						this.apdat_.clothes_[i].FlagOn(0);
					}
				}
			}
		}
		if (this.resEvents_ != null)
		{
			// Each event resource is disposed and its slot nulled before the array reference
			// itself is dropped.
			for (i = this.resEvents_.Length - 1; i >= 0; i--)
			{
				if (this.resEvents_[i] != null)
				{
					this.resEvents_[i].Dispose();
				}
				this.resEvents_[i] = null;
			}
			this.resEvents_ = null;
		}
		if (this.resNews_ != null)
		{
			this.resNews_.Dispose();
			this.resNews_ = null;
		}
		if (this.delayEvent_ != null)
		{
			// The deferred script runs only if some form is not in process mode 4. If every form
			// is in mode 4, or there are no forms, it is skipped.
			bool flag = true;
			for (i = 0; i < this.formMan_.GetFormsNum(); i++)
			{
				FormBase form = this.formMan_.GetForm(i);
				if (form.GetProcessMode() != 4)
				{
					flag = false;
					break;
				}
			}
			if (!flag)
			{
				// The ride character is stored in save slot 16 before the script runs.
				this.apdat_.save_.ints[16] = this.delayEvent_.rideChara_;
				try
				{
					this.apdat_.ExecuteScript(this.apdat_.GetDelayScript(this.delayEvent_.delayId_), true, this.delayEvent_.args_, this.delayEvent_.argi_, this.delayEvent_.line_, false);
				}
				catch (Exception ex)
				{
					// On a script failure the exception is logged and Finish returns false, so the
					// top bar is not reset.
					Log.Info(ex);
					return false;
				}
			}
		}
		if (this.apdat_ != null && this.apdat_.frmGame_ != null)
		{
			this.apdat_.frmGame_.ResetTopBar();
		}
		return true;
	}

	public override bool Resume()
	{
		return base.Resume();
	}

	/// <summary>
	/// Resets dragging and the top bar every frame before any logic runs.
	/// </summary>
	public override bool Update()
	{
		base.Update();
		this.apdat_.frmGame_.ResetDrag();
		this.apdat_.frmGame_.ResetTopBar();
		FormManager instance = FormManager.GetInstance();
		this.untilActiveHide_ = false;
		// While waiting, each frame redraws all forms and counts down. For example, wait_ 3
		// returns early on two frames and runs normally on the third.
		if (this.wait_ > 0)
		{
			this.formMan_.DrawAllForms();
			this.wait_--;
			if (this.wait_ > 0)
			{
				return true;
			}
		}
		int num = 0;
		if (this.canvas_.CheckKeyState(CustomKeyCode.KEY_UP))
		{
			num++;
		}
		if (this.canvas_.CheckKeyState(CustomKeyCode.KEY_DOWN))
		{
			num++;
		}
		if (this.canvas_.CheckKeyState(CustomKeyCode.KEY_LEFT))
		{
			num++;
		}
		if (this.canvas_.CheckKeyState(CustomKeyCode.KEY_RIGHT))
		{
			num++;
		}
		// Holding more than one direction key at once clears the key buffer.
		if (num > 1)
		{
			this.canvas_.ClearKeyBuffer();
		}
		// num2 is the number of update steps this frame. With DEBUG_FAST, key 16 alone gives 20.
		// Holding key 32 ends at 8, because the later block overwrites the count. Any loaded event
		// resources force 1.
		int num2 = 1;
		if (Config.DEBUG_FAST && this.canvas_.CheckKeyState(16))
		{
			num2 = 20;
			if (this.canvas_.CheckKeyState(32))
			{
				num2 *= 20;
			}
		}
		if (Config.DEBUG_FAST && this.canvas_.CheckKeyState(32))
		{
			num2 = 4;
			if (this.canvas_.CheckKeyState(32))
			{
				num2 *= 2;
			}
		}
		if (Config.DEBUG_FAST && this.resEvents_ != null)
		{
			num2 = 1;
		}
		for (int i = 0; i < num2; i++)
		{
			// The first step always runs. Later steps run only while the form stays active, so a
			// step that deactivates it stops the repeats.
			if (i == 0 || this.Active())
			{
				this._update0();
			}
		}
		// The back soft key or OK key sets result_ to -1 and pops this form from the shared form
		// manager.
		if (this.apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK, CustomKeyCode.KEY_OK))
		{
			this.result_ = -1;
			instance.Pop();
		}
		return true;
	}
}
}
