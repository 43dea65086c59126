/*
 * Draws three paged panels of this form: the shop information window, the clear-point breakdown
 * and the grid of all customers. Each method reads shared form state (scrollValue_, select_,
 * select2_, page_, frame_) and registers touch regions through GameView.AddTouch on every draw.
 * The touch codes carry the row, column or item index, so a tap can be mapped back to the matching
 * select_ value. The methods draw headers and hint lines at size 12, then call SetFontSizeToSmall
 * to restore the smaller body font. DrawShopInfo picks one of four pages from scrollValue_ and
 * returns from each branch.
 */
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using fukuya.data;
using fukuya.main;
using game;
using kairo;
using kairo.unity;


namespace form
{
	public partial class SubForm:MyFormBase
	{
		
		/// <summary>
		/// Page by scrollValue_: 0 is the summary table, 1 the monthly sales chart, 2 the
		/// whole-shop compatibility, and any larger value a single floor's compatibility.
		/// </summary>
		private void  DrawShopInfo(Graphics g)
		{
			apdat_.DrawWindow(g, 222, 180, 25, "店の情報");
			apdat_.DrawBox(g, 14, 78, 222, 78 + 124);
			// Registers a tall, 3-pixel-wide touch strip along the box's right edge, passing
			// scrollMaximum_ + 4 and 5 as option data.
			surface.GameView.AddTouch(g, 12, 224, 78, 3, 125, 262144, kairo.unity.surface.TouchOption.Create(new int[]{scrollMaximum_ + 4, 5}));
			apdat_.resCom_.seb[104].DrawFrame(g, 21, 61, apdat_.resCom_.img, 0, - 1);
			Font font = g.GetFont((Font) null);
			font.SetSize(12, true);
			g.SetFont(font);
			g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
			g.DrawString(apdat_.save_.strs[0], 38, 64, 1);
			g.DrawString(StringUtil.Replace(MyFormBase.LT("<0>年目"), java.lang.JString.ValueOf(apdat_.GetYearCount())), 211, 64, 4);
			apdat_.SetFontSizeToSmall(g);
			if (scrollValue_ == 0)
			{
				// Each of the eight cells is an outer 96x18 rectangle with a lighter 94x16 inset.
				// Rows start 17 pixels apart, so neighbouring outer borders overlap by one pixel
				// (124 + 18 = 142, next row starts at 141).
				int color = Graphics.GetColorOfRGB(192, 220, 229);
				int color2 = Graphics.GetColorOfRGB(242, 252, 253);
				g.SetColor(color);
				g.FillRect(21, 124, 96, 18);
				g.FillRect(21, 141, 96, 18);
				g.FillRect(21, 158, 96, 18);
				g.FillRect(21, 175, 96, 18);
				g.FillRect(119, 124, 96, 18);
				g.FillRect(119, 141, 96, 18);
				g.FillRect(119, 158, 96, 18);
				g.FillRect(119, 175, 96, 18);
				g.SetColor(color2);
				g.FillRect(22, 125, 94, 16);
				g.FillRect(22, 142, 94, 16);
				g.FillRect(22, 159, 94, 16);
				g.FillRect(22, 176, 94, 16);
				g.FillRect(120, 125, 94, 16);
				g.FillRect(120, 142, 94, 16);
				g.FillRect(120, 159, 94, 16);
				g.FillRect(120, 176, 94, 16);
				
				g.SetColor(AppData.COLOR_SELECT_FILL);
				// select_ 0 is the profit row at the top, and its highlight is wider for Japanese.
				// Values 1 to 4 select a row of the right-hand column.
				if (select_ == 0)
				{
					if (Language.Japanese())
					{
						g.FillRect(93, 85, 120, 16);
					}
					else
					{
						g.FillRect(133, 85, 80, 16);
					}
					apdat_.resCom_.seb[6].Draw(g, 218, 95, apdat_.resCom_.img, - 1);
				}
				else
				{
					// Highlights only the value area of the right-hand cell. For example, select_
					// 3 gives y = 126 + 17 * 2 = 160, and the arrow is placed 7 pixels lower.
					g.FillRect(174, 126 + 17 * (select_ - 1), 39, 14);
					apdat_.resCom_.seb[6].Draw(g, 218, 133 + 17 * (select_ - 1), apdat_.resCom_.img, - 1);
				}
				// fillArea_ is set to the same rectangle as the profit-row highlight and is passed
				// as the touch argument for that row.
				if (Language.Japanese())
				{
					this.fillArea_[0] = 93;
					this.fillArea_[1] = 85;
					this.fillArea_[2] = 120;
					this.fillArea_[3] = 16;
				}
				else
				{
					this.fillArea_[0] = 133;
					this.fillArea_[1] = 85;
					this.fillArea_[2] = 80;
					this.fillArea_[3] = 16;
				}
				surface.GameView.AddTouch(g, 3, fillArea_[0], fillArea_[1], fillArea_[2], fillArea_[3], 131072, kairo.unity.surface.TouchOption.Create(256).Arg(fillArea_));
				for (int i = 0; i < 4; i++)
				{
					
					// fillArea_ is rewritten with row i's value-cell rectangle before each
					// registration.
					fillArea_[0] = 174;
					fillArea_[1] = 126 + i * 17;
					fillArea_[2] = 39;
					fillArea_[3] = 14;
					// Because + binds tighter than |, the code is 131072 | (i + 1). Rows therefore
					// carry 1 to 4, matching select_, while the profit row carries 131072 alone,
					// which is 0.
					surface.GameView.AddTouch(g, 3, 119, 124 + 18 * i, 96, 18, 131072 | i + 1, kairo.unity.surface.TouchOption.Create(256).Arg(fillArea_));
				}
				g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLUE);
				if (Language.Japanese())
				{
					g.DrawString("利益/年", 81, 88, 4);
					g.DrawString("維持費/月", 81, 107, 4);
				}
				else
				{
					g.DrawString("利益/年", 121, 88, 4);
					g.DrawString("維持費/月", 121, 107, 4);
				}
				if (Language.Japanese())
				{
					g.DrawString("棚設置", 26, 127, 1);
					g.DrawString("店員数", 26, 144, 1);
					g.DrawString("ﾒｰｶｰ数", 26, 161, 1);
					g.DrawString("清潔平均", 26, 178, 1);
					g.DrawString("住民発見", 123, 127, 1);
					g.DrawString("職業発見", 123, 144, 1);
					g.DrawString("商品発見", 123, 161, 1);
					g.DrawString("ﾄﾛﾌｨｰ数", 123, 178, 1);
				}
				else
				{
					g.DrawString2(LF("9, , +1"), "棚設置", 26, 127, 1);
					g.DrawString2(LF("9, , +1"), "店員数", 26, 144, 1);
					g.DrawString2(LF("9, , +1"), "ﾒｰｶｰ数", 26, 161, 1);
					g.DrawString2(LF("9, , +1"), "清潔平均", 26, 178, 1);
					g.DrawString2(LF("9, , +1"), "住民発見", 123, 127, 1);
					g.DrawString2(LF("9, , +1"), "職業発見", 123, 144, 1);
					g.DrawString2(LF("9, , +1"), "商品発見", 123, 161, 1);
					g.DrawString2(LF("9, , +1"), "ﾄﾛﾌｨｰ数", 123, 178, 1);
				}
				// Profit adds save slots 6 through 11 and subtracts slots 12 through 17. For
				// example, incomes summing to 500000 and costs summing to 620000 give -120000,
				// which is drawn in red.
				long num = 0L;
				// The monthly upkeep shown is the sum of the map-chip and staff running costs.
				long value = apdat_.GetRunningCostMapChip() + apdat_.GetRunningCostHuman();
				num += apdat_.save_.lngs[6];
				num += apdat_.save_.lngs[7];
				num += apdat_.save_.lngs[8];
				num += apdat_.save_.lngs[9];
				num += apdat_.save_.lngs[10];
				num += apdat_.save_.lngs[11];
				num -= apdat_.save_.lngs[12];
				num -= apdat_.save_.lngs[13];
				num -= apdat_.save_.lngs[14];
				num -= apdat_.save_.lngs[15];
				num -= apdat_.save_.lngs[16];
				num -= apdat_.save_.lngs[17];
				if (num < 0L)
				{
					g.SetColor(fukuya.main.AppData.COLOR_TEXT_RED);
				}
				else
				{
					g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
				}
				g.DrawString(MyFormBase.YEN("円", num), 208, 88, 4);
				g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
				g.DrawString(MyFormBase.YEN("円", value), 208, 107, 4);
				int num2= 0;
				// Counts only makers whose contract_ flag is set. This count fills the third row
				// of the left column.
				for (int i = 0; i < apdat_.makers_.Length; i++)
				{
					if (apdat_.makers_[i].contract_)
					{
						num2++;
					}	
				}
				// Numbers are drawn as image digits, right-aligned at x 109 for the left column
				// and x 207 for the right column.
				fukuya.main.AppData.DrawNumImage(g, apdat_.resNum_, 8, 2147483647, (long) apdat_.GetRackCount(), 2147483647, 109, 128, 0, 4);
				fukuya.main.AppData.DrawNumImage(g, apdat_.resNum_, 8, 2147483647, (long) apdat_.GetClerkCount(), 2147483647, 109, 145, 0, 4);
				fukuya.main.AppData.DrawNumImage(g, apdat_.resNum_, 8, 2147483647, (long) num2, 2147483647, 109, 162, 0, 4);
				fukuya.main.AppData.DrawNumImage(g, apdat_.resNum_, 8, 2147483647, (long) apdat_.GetCleanlinessAverage(), 2147483647, 109, 179, 0, 4);
				fukuya.main.AppData.DrawNumImage(g, apdat_.resNum_, 8, 2147483647, (long) apdat_.GetCustomerCount(), 2147483647, 207, 128, 0, 4);
				fukuya.main.AppData.DrawNumImage(g, apdat_.resNum_, 8, 2147483647, (long) apdat_.GetVisibleJobCount(), 2147483647, 207, 145, 0, 4);
				fukuya.main.AppData.DrawNumImage(g, apdat_.resNum_, 8, 2147483647, (long) apdat_.GetVisibleClothCount(), 2147483647, 207, 162, 0, 4);
				fukuya.main.AppData.DrawNumImage(g, apdat_.resNum_, 8, 2147483647, (long) apdat_.GetVisibleTrophyCount(), 2147483647, 207, 179, 0, 4);


				font = g.GetFont((Font) null);
				font.SetSize(12, true);
				g.SetFont(font);
				g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
				// The <co=...> tags colour the key names inside the hint line drawn by
				// DrawString2.
				g.DrawString2("<co=0070c0>上下</co>で移動 <co=0070c0>決定ｷｰ</co>で情報", 120, 205, 2);
				apdat_.SetFontSizeToSmall(g);
				return;
			}
			else if (scrollValue_ == 1)
			{
				int color3 = Graphics.GetColorOfRGB(212, 212, 212);
				int color4 = Graphics.GetColorOfRGB(233, 233, 233);
				int color5 = Graphics.GetColorOfRGB(119, 152, 255);
				int color6 = Graphics.GetColorOfRGB(142, 204, 206);
				int color7 = Graphics.GetColorOfRGB(208, 234, 235);
				int color8 = Graphics.GetColorOfRGB(255, 179, 197);
				int color9 = Graphics.GetColorOfRGB(255, 212, 222);
				int color10 = Graphics.GetColorOfRGB(255, 250, 198);
				int color11 = Graphics.GetColorOfRGB(234, 232, 230);
				int color12 = Graphics.GetColorOfRGB(247, 249, 251);
				int[] array = new int[]{color11, color12}; //1行に対し交互に使う色の配列
				
				// The chart frame is four nested rectangles starting at y 137 - 54 = 83, each
				// inset by one pixel. A one-pixel baseline sits at y 136, directly above the month
				// labels.
				int num3 = 49; // 棒グラフの開始X座標
				int num4 = 137; // 0と表示する座標
				int num5 = 13; // 棒一つの幅
				int num6 = 9; // 月表示の高さ
				int num7 = 28; // グラフエリアの開始Ｘ座標
				int num8 = 182; // グラフエリアの幅
				int num9 = 66; // グラフエリアの高さ
				g.SetColor(color3);
				g.FillRect(num7, num4 - 54, num8, num9);
				g.SetColor(color4);
				g.FillRect(num7+1, num4 - 54+1, num8-2, num9-2);
				g.SetColor(color5);
				g.FillRect(num7+2, num4 - 54+2, num8-4, num9-4);
				g.SetColor(color10);
				g.FillRect(num7+3, num4 - 54+3, num8-6, num9-6);
				g.SetColor(color6);
				g.FillRect(num7+2, num4 - 1, num8-4, 1);

				// The scale is the largest absolute monthly value, but never below 10000. This
				// stops a few small months from being stretched to full height.
				long num10 = 10000L;
				for (int i = 0; i < apdat_.monthlySales_.Length; i++)
				{
					long num11 = apdat_.monthlySales_[i];
					if (num11 < 0L)
					{
						num11 *= - 1L;
					}
					if (num10 < num11)
					{
						num10 = num11;
					}
				}
				
				int num12 = num3;
				int num13 = num4;
				int num14 = (int) apdat_.save_.ints[5] + 11;
				for (int i = 0; i < 12; i++)
				{
					g.SetColor(color7);
					g.FillRect(num12, num13, num5, num6);
					// The label background alternates between the two row colours, starting with
					// the second one.
					g.SetColor(array[(i + 1) % 2]);
					g.FillRect(num12 + 1, num13, num5 - 2, num6);
					num14++;
					apdat_.resNum_.seb[33].DrawFrame(g, num12, num13 + 1, apdat_.resNum_.img, (int) num14%12, - 1);
					long num15 = apdat_.monthlySales_[i];
					bool flag = false;
					if (num15 < 0L)
					{
						flag = true;
						num15 *= - 1L;
					}
					// Bar height scales to at most 48 pixels through a per-mille step. For
					// example, 5000 against a scale of 20000 gives 250 per mille, then 250 * 48 /
					// 1000 = 12 pixels.
					int num16 = (int) (num15 * 1000L / num10 * 48L / 1000L);
					// Any nonzero month that would round to zero height still gets a one-pixel
					// bar.
					if (num16 == 0L && num15 > 0L)
					{
						num16 = 1;
					}
					int x = num3 + (int) ((long) i * (long)num5);
					// Losses and gains both grow upward from the baseline; only the sprite frame
					// (1 for a loss, 0 otherwise) tells them apart.
					if (flag)
					{
						apdat_.DrawSeb(g, x + 2, num4 - 1 - num16, apdat_.resCom_.seb[45], apdat_.resCom_.img, 1, 1000, (int) (num15 * 1000L / num10));
					}
					else
					{
						apdat_.DrawSeb(g, x + 2, num4 - 1 - num16, apdat_.resCom_.seb[45], apdat_.resCom_.img, 0, 1000, (int) (num15 * 1000L / num10));
					}
					if (i == select_)
					{
						num15 = apdat_.monthlySales_[i];
						if (num15 < 0L)
						{
							num15 *= - 1L;
						}
						// The selection outline is short when the bar is under 30% of the scale
						// and tall otherwise, so it always encloses the bar.
						if (num15 * 100L / num10 < 30L)
						{
							g.SetColor(color8);
							g.DrawRect(num12 - 1, 108, 13, 38);
							g.SetColor(color9);
							g.DrawRect(num12, 109, 11, 36);
						}
						else
						{
							g.SetColor(color8);
							g.DrawRect(num12 - 1, 85, 13, 61);
							g.SetColor(color9);
							g.DrawRect(num12, 86, 11, 59);
						}
					}
					// Each column gets a 120-pixel-tall touch area whose code carries the month
					// index i.
					surface.GameView.AddTouch(g, 32, num12, 55, num5, 120, 1376256 | i);
					num12 += num5;
				}
				
				// An extra label cell is drawn one bar-width left of the first bar, using label
				// frame 12.
				int num17 = num3 - num5;
				int num18 = num13;
				g.SetColor(color7);
				g.FillRect(num17, num18, num5, num6);
				g.SetColor(array[0]);
				g.FillRect(num17 + 1, num18, num5 - 2, num6);
				apdat_.resNum_.seb[33].DrawFrame(g, num17, num18 + 1, apdat_.resNum_.img, 12, - 1);
				g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLUE);
				// On this page select_ is a month index from 0 to 11. The displayed month number
				// is this value plus one.
				int num20 = ((int) apdat_.save_.ints[5] + select_) % 12;
				if (Language.Japanese())
				{
					g.DrawString2(LF("12, ,"), StringUtil.Replace(MyFormBase.LT("<0>月の利益"), java.lang.JString.ValueOf(num20 + 1)), 97, 149, 4);
					g.DrawString2(LF("12, ,"), "最高利益/月", 97, 165, 4);
					g.DrawString2(LF("12, ,"), "ﾗﾝｷﾝｸﾞ", 97, 181, 4);
				}
				else
				{
					g.DrawString2(LF("11, , +2"), StringUtil.Replace(MyFormBase.LT("<0>月の利益"), java.lang.JString.ValueOf(num20 + 1)), 130, 149, 4);
					g.DrawString2(LF("11, , +2"), "最高利益/月", 130, 165, 4);
					g.DrawString2(LF("11, , +2"), "ﾗﾝｷﾝｸﾞ", 130, 181, 4);
				}
				
				// The sign of the selected month chooses red for a loss or black otherwise, before
				// the amount is drawn.
				long num22 = apdat_.monthlySales_[select_];
				if (num22 < 0L)
				{
					g.SetColor(fukuya.main.AppData.COLOR_TEXT_RED);
				}
				else
				{
					g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
				}
				g.DrawString2(LF("11, , +2"), MyFormBase.YEN("円", apdat_.monthlySales_[select_]), 210, 149, 4);
				g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
				g.DrawString2(LF("11, , +2"), MyFormBase.YEN("円", apdat_.GetBestMonthlySales()), 210, 165, 4);
				int num23 = apdat_.GetSalesRanking();
				if (num23 == 2147483647)
				{
					g.SetColor(fukuya.main.AppData.COLOR_TEXT_GRAY);
					g.DrawString2(LF("11, , +2"), "圏外", 210, 181, 4);
				}
				else
				{
					g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
					g.DrawString2(LF("11, , +2"), StringUtil.Replace(MyFormBase.LT("<0>位"), fukuya.main.AppData.CommaSeparate(apdat_.GetSalesRanking())), 210, 181, 4);
				}
				font = g.GetFont((Font) null);
				font.SetSize(12, true);
				g.SetFont(font);
				g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
				g.DrawString2("<co=0070c0>上下</co>で移動 <co=0070c0>左右</co>で月の変更", 120, 205, 2);
				apdat_.SetFontSizeToSmall(g);
				return;
			}
			else if (scrollValue_ == 2)
			{
				
				g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLUE);
				g.DrawString2(LF("12, ,"), "店舗全体の相性", 24, 88, 1);
				// Page 2 reads the precomputed whole-shop compatibility values and hands drawing
				// to DrawCompatibility.
				int[] array2 = shopCompatibility_;
				DrawCompatibility(g, array2, 22, 106);
				g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
				font = g.GetFont((Font) null);
				font.SetSize(12, true);
				g.SetFont(font);
				g.DrawString2("<co=0070c0>上下</co>で移動", 120, 205, 2);
				apdat_.SetFontSizeToSmall(g);
				return;
			}
			else
			{
				// Pages from 3 upward count enabled floors only. For example, scrollValue_ 4 gives
				// num24 = 1, which skips the first enabled floor and selects the second. If no
				// enabled floor is reached, num25 stays 0.
				int num24 = (scrollValue_ - 1) - 2;
				int num25 = 0;
				for (int i = 0; i < apdat_.map_.Length; i++)
				{
					if(apdat_.map_[i].enable_){
						num24--;
						if(num24<0){
							num25=i;
							break;
						}
					}
				}
				g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLUE);
				font = g.GetFont((Font) null);
				font.SetSize(12, true);
				g.SetFont(font);
				g.DrawString(StringUtil.Replace(MyFormBase.LT("<0>の相性"), Map.FLOOR_NAME[num25]), 24, 88, 1);
				apdat_.SetFontSizeToSmall(g);
				// The chosen floor index selects both the floor name and that floor's
				// compatibility array.
				int[] array3 = floorCompatibility_[num25];
				DrawCompatibility(g, array3, 22, 106);
				font = g.GetFont((Font) null);
				font.SetSize(12, true);
				g.SetFont(font);
				g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
				g.DrawString2("<co=0070c0>上下</co>で移動", 120, 205, 2);
				apdat_.SetFontSizeToSmall(g);
				return;
			}
		}
		

		/// <summary>
		/// Shows one lettered page of clear-point items, with page_ 0 shown as A. POINT_PAGE holds
		/// each page's end index, so a page covers indices POINT_PAGE[page_ - 1] to
		/// POINT_PAGE[page_] - 1.
		/// </summary>
		private void  DrawClearPoint(Graphics g)
		{
			apdat_.DrawWindow(g, 224, 202, 25, "クリアポイント");
			apdat_.resCom_.seb[3].DrawFrame(g, 195, 78, apdat_.resCom_.img, 0, 0);
			apdat_.resCom_.seb[72].DrawFrame(g, 30, 78, apdat_.resCom_.img, 0, 1);
			
			int num = 25;
			apdat_.DrawBox(g, 20, num + 42, 219, num + 189);
			int color2 = Graphics.GetColorOfRGB(216, 240, 240);
			g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
			g.DrawString(LF("12, , -2"), MyFormBase.LT("ｸﾘｱﾎﾟｲﾝﾄの計算") + " " + (char) (65 + page_), 120, num + 30, 2);
			g.SetColor(color2);
			// Four shaded bands 32 pixels apart form the background stripes behind the item rows.
			for (int i = 0; i < 4; i++)
			{
				g.FillRect(23, 77 + i * 32, 192, 16);
			}
			int j = 0;
			int num3 = 0;
			if (page_ > 0) num3 = POINT_PAGE[page_ - 1];
			// Items appear only up to select_, so raising select_ reveals the breakdown one line
			// at a time.
			while (num3 <= select_ && num3 < POINT_PAGE[page_])
			{
				// The last index of a page is drawn as a single centred summary line near the
				// bottom, and the loop ends there.
				if (num3 == POINT_PAGE[page_] - 1)
				{
					g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
					g.DrawString(LF("12"), MyFormBase.LT(POINT_STR[num3][0]) + " " + edItems_[num3], 120, num + 192, 2);
					break;
				}
				else
				{
					g.SetColor(Graphics.GetColorOfRGB(60, 100, 200));
					g.DrawString(MyFormBase.LT(POINT_STR[num3][0]), 26, num + 48 + 6 + 16 * j);
					// When POINT_LINES is 2, the item value sits at the right edge of its own row
					// and the result moves to the next row. Otherwise the value and its result
					// share a row at x 138.
					if (POINT_LINES[num3] == 2)
					{
						g.DrawString(edItems_[num3], 214, num + 48 + 6 + 16 * j, 4);
					}
					else
					{
						g.DrawString(edItems_[num3], 138, num + 48 + 6 + 16 * j, 4);
					}
					if (POINT_LINES[num3] == 2) j++;
					if (Language.Japanese())
					{
						g.DrawString("=", 145, num + 48 + 6 + 16 * j, 2);
						g.SetColor(Graphics.GetColorOfRGB(0, 0, 60));
						// Japanese text prefixes the points with " + " and appends "P". Other
						// languages show the comma-separated number only.
						g.DrawString(" + " + fukuya.main.AppData.CommaSeparate(edEffectPoints_[num3]) + "P", 214, num + 48 + 6 + 16 * j, 4);
					}
					else
					{
						g.DrawString("=", 145, num + 48 + 6 + 16 * j, 2);
						g.SetColor(Graphics.GetColorOfRGB(0, 0, 60));
						g.DrawString(fukuya.main.AppData.CommaSeparate(edEffectPoints_[num3]), 214, num + 48 + 6 + 16 * j, 4);
					}
					j++;
				}
				num3++;
			}
			// Once select_ has moved past the page's last item, a highlighted "次へ" button with an
			// arrow appears, and touch code 2 is registered.
			if (select_ == POINT_PAGE[page_])
			{
				g.SetColor(Graphics.GetColorOfRGB(255, 157, 187));
				g.FillRect(187, num + 191, 26, 14);
				g.SetColor(Graphics.GetColorOfRGB(0, 0, 60));
				g.DrawString("次へ", 188, num + 192);
				apdat_.resCom_.seb[6].Draw(g, 222, num + 198, apdat_.resCom_.img, - 1);
				surface.GameView.AddTouch(2);
			}
		}
		
		
		/// <summary>
		/// Lists customers of group page_, one of eight, in a two-column grid. The grid holds up to
		/// eight cells and is offset by scrollValue_ rows of two.
		/// </summary>
		private void  DrawCustomerList(Graphics g)
		{
			apdat_.DrawWindow(g, 222, 180, 25, MyFormBase.LT("全お客情報 ")+(page_ + 1)+"/8");
			apdat_.DrawBox(g, 14, 78, 222, 78 + 124);
			// The left and right page arrows pulse outward by 0 to 3 pixels, since frame_ % 20 / 5
			// cycles 0, 1, 2, 3.
			surface.GameView.AddTouch(g, 1, 44 - frame_ % 20 / 5, 49, apdat_.resCom_.seb[4], 3, 16);
			surface.GameView.AddTouch(g, 1, 193 + frame_ % 20 / 5, 49, apdat_.resCom_.seb[4], 1, 18);
			g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
			Font font = g.GetFont((Font) null);
			font.SetSize(12, true);
			g.SetFont(font);
			g.DrawString(Character.CLIENTELE_TEXT[page_], 120, 64, 2);
			apdat_.SetFontSizeToSmall(g);
			int color = Graphics.GetColorOfRGB(181, 228, 230);
			int color2 = Graphics.GetColorOfRGB(190, 240, 241);
			int color3 = Graphics.GetColorOfRGB(255, 255, 255);
			int color4 = Graphics.GetColorOfRGB(199, 212, 213);
			int color5 = Graphics.GetColorOfRGB(208, 210, 212);
			int color6 = Graphics.GetColorOfRGB(255, 173, 82);
			int color7 = Graphics.GetColorOfRGB(255, 190, 105);
			int color8 = Graphics.GetColorOfRGB(255, 216, 168);
			int num = 8;
			int num2 = 26;
			int num3 = 27;
			int num4 = 82;
			for (int i = 0; i < customers_[page_].Size() && i < num; i++)
			{
				// num5 is the customer's index within the group. For example, scrollValue_ 2 and i
				// 3 give index 7, and the loop stops early when that index runs past the list.
				int num5 = i + scrollValue_ * 2;
				if (!(num5 < customers_[page_].Size()))
				{
					break;
				}
				Character character = (Character) customers_[page_].ElementAt(num5);
				int num6 = 24;
				int num7 = 122;
				// Even slots use the left column at x 24 and odd slots the right column at x 122.
				// The row moves down 28 pixels after each odd slot.
				int num8 = i % 2 == 0 ? num6 : num7;
				g.SetColor(fukuya.main.AppData.COLOR_SELECT_FILL);
				if (num5 == select2_ * 2 + select_)
				{
					g.FillRect(num8 + 26, num4, 70, 27);
				}
				// Each cell's touch code carries num5, the customer index.
				surface.GameView.AddTouch(g, 3, num8, num4, 96, 27, 917504 | num5);
				if (character.visible_)
				{
					int num9 = color;
					int num10 = color2;
					int num11 = color3;
					if (num5 == select2_ * 2 + select_)
					{
						num9 = color6;
						num10 = color7;
						num11 = color8;
					}
					g.SetColor(num9);
					g.FillRect(num8, num4, num2, num3);
					g.SetColor(num10);
					g.FillRect(num8 + 1, num4 + 1, num2 - 2, num3 - 2);
					g.SetColor(num11);
					g.FillRect(num8 + 2, num4 + 2, num2 - 4, num3 - 4);
					g.SetClip(0f, num4-4, 240f, 28+1);
					int num12 = character.GetBodyUpper(false);
					int num13 = character.GetBodyLower(false);
					// A job's body parts replace the character's own, unless the job value is -1,
					// which keeps the character's own part.
					if (character.job_ != null)
					{
						if (!(character.job_.bodyUpper_ == - 1))
						{
							num12 = character.job_.bodyUpper_;
						}
						if (!(character.job_.bodyLower_ == - 1))
						{
							num13 = character.job_.bodyLower_;
						}
					}
					character.Draw(g, character.GetHead(false), num12, num13, num8 + 14, num4 + 30, 1);
					g.ClearClip();
				}
				else
				{
					// Customers not yet seen get a grey frame and a placeholder sprite instead of
					// a portrait.
					g.SetColor(color4);
					g.FillRect(num8, num4, num2, num3);
					g.SetColor(color5);
					g.FillRect(num8 + 1, num4 + 1, num2 - 2, num3 - 2);
					apdat_.resCom_.seb[31].DrawFrame(g, num8 + 6, num4 + 6, apdat_.resCom_.img, 0, - 1);
				}
				g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
				font = g.GetFont((Font) null);
				font.SetSize(12, true);
				g.SetFont(font);
				g.DrawString(StringUtil.Replace(MyFormBase.LT("<0>回"), java.lang.JString.ValueOf(character.visitCount_)), num8 + 91, num4 + 2, 4);
				apdat_.SetFontSizeToSmall(g);
				apdat_.resCom_.DrawSeb(g, num8 + 28, num4 + 14, 34, 0);
				// Satisfaction on a 0 to 100 scale is converted to per mille for the gauge. For
				// example, 75 becomes 750 out of 1000.
				apdat_.DrawSeb(g, num8 + 28, num4 + 14, apdat_.resCom_.seb[34], apdat_.resCom_.img, 2, character.satisfaction_ * 1000 / 100, 1000);
				if (i % 2 == 1)
				{
					num4 += 28;
				}
			}
			g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
			font = g.GetFont((Font) null);
			font.SetSize(12, true);
			g.SetFont(font);
			g.DrawString("決定キーで情報を見れます", 120, 206, 2);
			apdat_.SetFontSizeToSmall(g);
		}
	}
}
