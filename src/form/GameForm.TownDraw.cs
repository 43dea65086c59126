/*
 * Draws the overlays on top of the town map for one frame, in a fixed order: the build cursor and
 * drag line when PointerMode is 1 or 3, the timed bubbles over every visible object, clouds with
 * rain, the explosion frames, and finally the pointer sprite. Every position uses the same
 * isometric projection (tile x and y give screen x = 30·x − 30·y and screen y = 15·x + 15·y),
 * lifted 15 pixels per 20 units of MapTakasa and shifted by CameraX/CameraY. KeyAnimeT and
 * KeyAnimeMain drive the pulsing, blinking and bobbing. Drawing also changes state: it writes
 * KentikuX2/KentikuY2 during a drag and advances BombTime, so the method is expected to run once
 * per frame. DebugCode is set at stage boundaries so a failure can be traced to the stage that was
 * running.
 */
using kairo;
using kairo.unity;
using kairo.unity.ui;

using fukuya.main;

namespace form {
    public partial class GameForm: MyFormBase
    {
        /// <summary>
        /// Locals are reused across unrelated stages; s, s1, s2, dw, dt, dx and u carry different
        /// meanings in each block, so read each block's assignments rather than earlier values.
        /// </summary>
        public void _draw2(Graphics g){
    		Font font;
    		int dx;
    		int mx;
    		int s;
    		int s1;
    		int s2;
    		int u;
    		int alpha;
    		int dw;
    		int dt;

    		// The default font is fetched only to measure digit strings when offsetting the count
    		// beside the building preview.
    		font = g.GetFont(null);
    		dx = 0;
    		mx = 0;

    		// The flag is read once per frame from save slot 13. It is passed to every DrawMoney
    		// call and widens the money bubbles.
    		bool param1 = AppData.GetInstance ().sysSave_.ints [13] == 1;

    		//建築コマンド
    		if (PointerMode == 1 || PointerMode == 3)
    		{
    			// PointerIndex 2 shows only the tile highlight with a pulsing pointer icon. Any
    			// other index also previews the selected building and a number beside it.
    			if (PointerIndex == 2)
    			{
    				// Only tiles at least two away from every map edge count as valid, i.e. 2 to
    				// MapMaxX−3. An invalid tile is drawn at ground level (s = 0) and flagged with
    				// s1 = 1 so the refusal icon is added below.
    				if (PointX >= 0 + 2 && PointY >= 0 + 2 && PointX < MapMaxX - 0 - 2 && PointY < MapMaxY - 0 - 2)
    				{
    					// Integer division makes the lift step every 20 units. MapTakasa 45 gives
    					// 45/20 = 2, so the highlight rises 30 pixels.
    					s = -(15 * (MapTakasa[PointX][PointY] / 20));
    					s1 = 0;
    				}
    				else
    				{
    					s = 0;
    					s1 = 1;
    				}

    				// Tile (5,3) with camera at 0 lands at screen (150−90, 75+45) = (60, 120)
    				// before the height lift.
    				g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 + s, 0, 0, 60, 29);

    				// u cycles 0..12 and drives the icon frame, the fade and the scale of the
    				// pulse below.
    				u = KeyAnimeT % 13;

    				// Three icon frames: u 0–2, 3–5 and 6–12. Each frame has its own small x/y
    				// nudge so the icon appears to move.
    				if (u <= 2)
    				{
    					g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30 + 20 + 17, -CameraY + PointX * 15 + PointY * 15 + s + 1 - 2, 158, 74, 18, 18);
    				}
    				else if (u <= 5)
    				{
    					g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30 + 20 + 6, -CameraY + PointX * 15 + PointY * 15 + s + 2 - 2, 140, 74, 18, 18);
    				}
    				else
    				{
    					g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30 + 20 + 2, -CameraY + PointX * 15 + PointY * 15 + s + 5 - 2, 122, 74, 18, 18);
    				}

    				// Starts at 225 and drops 20 per step: u = 0 gives 225 and u = 10 gives 25,
    				// clamped to 30. The upper clamp is never reached here.
    				alpha = 225 - u * 20;
    				if (alpha >= 255)
    				{
    					alpha = 255;
    				}
    				if (alpha <= 30)
    				{
    					alpha = 30;
    				}
    				// The chain sets n = 1 + 0.03·u, so the pulse grows from 100% to 136% of the
    				// tile size over one cycle.
    				float n = 0.0F;
    				if(u == 0)n = 1f;
    				if(u == 1)n = 1.03f;
    				if(u == 2)n = 1.06f;
    				if(u == 3)n = 1.09f;
    				if(u == 4)n = 1.12f;
    				if(u == 5)n = 1.15f;
    				if(u == 6)n = 1.18f;
    				if(u == 7)n = 1.21f;
    				if(u == 8)n = 1.24f;
    				if(u == 9)n = 1.27f;
    				if(u == 10)n = 1.3f;
    				if(u == 11)n = 1.33f;
    				if(u == 12)n = 1.36f;
    				// The current filter state is saved so it can be restored after the scaled
    				// draw. Only the pulse is drawn with linear filtering.
    				int flag = g.IsLinearFilter() ? 1 : 0;
    				g.LinearFilter(true);

    				// Additive blend with weights alpha and 255−alpha, reset to NORMAL right after
    				// so later draws are not blended.
    				g.SetRenderMode(RenderMode.ADD2, alpha, 255 - alpha);
    				// The scaled copy stays centred on the tile by shifting left (n−1)·30 and up
    				// (n−1)·15. At u = 10, n = 1.3, the sprite is 78×39 and is shifted 9 px left
    				// and 4.5 px up.
    				g.DrawScaledImage(imgComTouch_,-CameraX + PointX * 30 - PointY * 30 - (n - 1) * (60 / 2), -CameraY + PointX * 15 + PointY * 15 + s - (n - 1) * (30 / 2), 60 * n, 30 * n, 0, 0, 60, 30);
    				g.SetRenderMode(RenderMode.NORMAL, 255, 0);
    				g.LinearFilter(!(flag == 0));
    				// The refusal icon (22×22) is centred on the tile's midpoint, 30 px right and
    				// 15 px down from its corner.
    				if (s1 == 1)
    				{
    					g.DrawImage(imgCursorNo, -CameraX + PointX * 30 - PointY * 30 + 30 - 11, -CameraY + PointX * 15 + PointY * 15 + 15 - 11 - 1 + s, 0, 0, 22, 22);
    				}
    			}
    			else
    			{
    				if (PointX >= 0 + 2 && PointY >= 0 + 2 && PointX < MapMaxX - 0 - 2 && PointY < MapMaxY - 0 - 2)
    				{
    					s = -(15 * (MapTakasa[PointX][PointY] / 20));
    					s1 = 0;
    				}
    				else
    				{
    					s = 0;
    					s1 = 1;
    				}

    				// Other pointer indices use the second 60-pixel column of the sprite sheet for
    				// the highlight.
    				g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 + s, 60, 0, 60, 29);

    				u = KeyAnimeT % 13;

    				// Unlike the first branch, alpha starts at 255 (u = 0) and is then clamped to
    				// 30 from u = 12 on.
    				alpha = 255 - u * 20;
    				if (alpha >= 255)
    				{
    					alpha = 255;
    				}
    				if (alpha <= 30)
    				{
    					alpha = 30;
    				}
    				float n = 0.0F;
    				if (u == 0) n = 1f;
    				if (u == 1) n = 1.03f;
    				if (u == 2) n = 1.06f;
    				if (u == 3) n = 1.09f;
    				if (u == 4) n = 1.12f;
    				if (u == 5) n = 1.15f;
    				if (u == 6) n = 1.18f;
    				if (u == 7) n = 1.21f;
    				if (u == 8) n = 1.24f;
    				if (u == 9) n = 1.27f;
    				if (u == 10) n = 1.3f;
    				if (u == 11) n = 1.33f;
    				if (u == 12) n = 1.36f;
    				int flag = g.IsLinearFilter() ? 1 : 0;
    				g.LinearFilter(true);

    				g.SetRenderMode(RenderMode.ADD2, alpha, 255 - alpha);
    				g.DrawScaledImage(imgComTouch_,-CameraX + PointX * 30 - PointY * 30 - (n - 1) * (60 / 2), -CameraY + PointX * 15 + PointY * 15 + s - (n - 1) * (30 / 2), 60 * n, 30 * n, 60, 0, 60, 30);
    				g.SetRenderMode(RenderMode.NORMAL, 255, 0);
    				g.LinearFilter(!(flag == 0));
    				if (s1 == 1)
    				{
    					g.DrawImage(imgCursorNo, -CameraX + PointX * 30 - PointY * 30 + 30 - 11, -CameraY + PointX * 15 + PointY * 15 + 15 - 11 - 1 + s, 0, 0, 22, 22);
    				}

    				// KentikuMode 10 for the selected entry shows no building preview and no
    				// number.
    				if (KentikuMode[KentikuPointIndex[PointerIndex]] == 10)
    				{
    					//何もしない
    				}
    				else
    				{
    					// The preview is drawn only on valid tiles, so an out-of-range
    					// PointX/PointY never indexes MapTakasa in this block.
    					if (PointX >= 0 + 2 && PointY >= 0 + 2 && PointX < MapMaxX - 0 - 2 && PointY < MapMaxY - 0 - 2)
    					{
    						// KeyAnimeT/12 % 2 toggles every 12 ticks, so the preview blinks:
    						// shown for 12 ticks, hidden for 12.
    						if (KeyAnimeT / 12 % 2 == 0)
    						{
    							// KentikuHanten 1 draws the preview mirrored. The flip mode is
    							// reset straight after so no other sprite is mirrored.
    							if (KentikuHanten == 1)
    							{
    								g.SetFlipMode(1);
    								DrawBillSample(g, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 - MapTakasa[PointX][PointY] / 20 * 15, (int)KentikuPointIndex[PointerIndex], 1);
    								g.SetFlipMode(0);
    							}
    							else
    							{
    								DrawBillSample(g, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 - MapTakasa[PointX][PointY] / 20 * 15, (int)KentikuPointIndex[PointerIndex], 1);
    							}
    						}
    						// A negative KentikuBillMax hides the number. Otherwise dw is that
    						// value minus KaishaPListMax for the current pointer index.
    						if (KentikuBillMax[KentikuPointIndex[PointerIndex]] >= 0)
    						{
    							dw = KentikuBillMax[KentikuPointIndex[PointerIndex]] - KaishaPListMax[PointerIndex];
    							// The small icon is moved left by the digit width
    							// (font.StringWidth/6·10) so it stays next to the number however
    							// many digits dw has.
    							g.DrawImage(imgNum, -CameraX + PointX * 30 - PointY * 30 + 30 - KentikuHX[KentikuPointIndex[PointerIndex]] / 2 + KentikuZX[KentikuPointIndex[PointerIndex]] + KentikuHX[KentikuPointIndex[PointerIndex]] - 8 - font.StringWidth(dw + "") / 6 * 10 + 18, -CameraY + PointX * 15 + PointY * 15 + 28 - MapTakasa[PointX][PointY] / 20 * 15 + KentikuZY[KentikuPointIndex[PointerIndex]] - 10, 108, 0, 9, 10);
    							DrawYen(g, -CameraX + PointX * 30 - PointY * 30 + 30 - KentikuHX[KentikuPointIndex[PointerIndex]] / 2 + KentikuZX[KentikuPointIndex[PointerIndex]] + KentikuHX[KentikuPointIndex[PointerIndex]] + 18, -CameraY + PointX * 15 + PointY * 15 + 28 - MapTakasa[PointX][PointY] / 20 * 15 + KentikuZY[KentikuPointIndex[PointerIndex]] - 10, dw, 0, 1, 0);
    						}
    					}
    				}
    			}

    			// KentikuStep 1 draws a straight drag line from the start tile KentikuX/KentikuY
    			// toward the pointer, and records the chosen end tile in KentikuX2/KentikuY2.
    			if (KentikuStep == 1)
    			{
    				// The red colour set here is not used by the sprite draws that follow.
    				g.SetColor(255, 0, 0);

    				// r picks the drag direction: 1 toward smaller Y, 2 toward larger X, 3 toward
    				// larger Y, 4 toward smaller X. 0 means no direction was chosen and only the
    				// start tile is drawn.
    				int r = 0;

    				// First guess, from which screen quadrant around the start tile's centre (its
    				// corner plus 30, 15) the pointer lies in. On a tie the earlier branch wins,
    				// so a pointer exactly on the centre gives r = 1.
    				if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
    				{
    					r = 1;
    				}
    				else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
    				{
    					r = 2;
    				}
    				else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
    				{
    					r = 3;
    				}
    				else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
    				{
    					r = 4;
    				}

    				// When the pointer tile shares a column or row with the start tile, that axis
    				// overrides the quadrant guess, so the line follows the tile grid exactly.
    				if (KentikuX == PointX && KentikuY > PointY)
    				{
    					r = 1;
    				}
    				else if (KentikuX < PointX && KentikuY == PointY)
    				{
    					r = 2;
    				}
    				else if (KentikuX == PointX && KentikuY < PointY)
    				{
    					r = 3;
    				}
    				else if (KentikuX > PointX && KentikuY == PointY)
    				{
    					r = 4;
    				}

    				// Y-decreasing line: the end tile keeps KentikuX and takes PointY.
    				if (r == 1)
    				{
    					KentikuX2 = KentikuX;
    					KentikuY2 = PointY;

    					// s runs from 0 to KentikuY − PointY inclusive. If PointY is larger the
    					// bound is negative and no tile is drawn. Out-of-margin tiles are skipped
    					// but the loop goes on.
    					for (s = 0; s <= KentikuY - KentikuY2; s++)
    					{
    						if (KentikuX >= 0 + 2 && KentikuY - s >= 0 + 2 && KentikuX < MapMaxX - 0 - 2 && KentikuY - s < MapMaxY - 0 - 2)
    						{

    							s1 = KentikuX;
    							s2 = KentikuY - s;

    							// MapTakasa % 20 picks the highlight sprite and its vertical
    							// offset. Remainders 0 to 4 are handled; any other remainder draws
    							// nothing for that tile.
    							if (MapTakasa[s1][s2] % 20 == 0)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20), 180, 29, 60, 29);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 1)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 12, 0, 60, 60, PINCH_SACLE_PADDING);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 2)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 12, 60, 60, 60, PINCH_SACLE_PADDING);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 3)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 1, 120, 58, 60, 14);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 4)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20), 180, 58, 60, 14);
    							}
    						}
    					}
    				}
    				else if (r == 2)
    				{
    					// X-increasing line: the end tile takes PointX and keeps KentikuY. The
    					// loop walks KentikuX up to PointX.
    					KentikuX2 = PointX;
    					KentikuY2 = KentikuY;

    					// With KentikuX = 4 and PointX = 7 the loop draws tiles 4, 5, 6 and 7,
    					// four highlights.
    					for (s = 0; s <= KentikuX2 - KentikuX; s++)
    					{
    						if (KentikuX + s >= 0 + 2 && KentikuY >= 0 + 2 && KentikuX + s < MapMaxX - 0 - 2 && KentikuY < MapMaxY - 0 - 2)
    						{

    							s1 = KentikuX + s;
    							s2 = KentikuY;

    							if (MapTakasa[s1][s2] % 20 == 0)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20), 180, 29, 60, 29);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 1)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 12, 0, 60, 60, PINCH_SACLE_PADDING);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 2)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 12, 60, 60, 60, PINCH_SACLE_PADDING);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 3)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 1, 120, 58, 60, 14);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 4)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20), 180, 58, 60, 14);
    							}
    						}
    					}
    				}
    				else if (r == 3)
    				{
    					// Y-increasing line, the mirror of r = 1: tiles KentikuY up to PointY in
    					// the same column.
    					KentikuX2 = KentikuX;
    					KentikuY2 = PointY;

    					for (s = 0; s <= KentikuY2 - KentikuY; s++)
    					{
    						if (KentikuX >= 0 + 2 && KentikuY + s >= 0 + 2 && KentikuX < MapMaxX - 0 - 2 && KentikuY + s < MapMaxY - 0 - 2)
    						{

    							s1 = KentikuX;
    							s2 = KentikuY + s;

    							if (MapTakasa[s1][s2] % 20 == 0)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20), 180, 29, 60, 29);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 1)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 12, 0, 60, 60, PINCH_SACLE_PADDING);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 2)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 12, 60, 60, 60, PINCH_SACLE_PADDING);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 3)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 1, 120, 58, 60, 14);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 4)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20), 180, 58, 60, 14);
    							}
    						}
    					}
    				}
    				else if (r == 4)
    				{
    					// X-decreasing line: tiles from KentikuX down to PointX in the same row.
    					KentikuX2 = PointX;
    					KentikuY2 = KentikuY;

    					for (s = 0; s <= KentikuX - KentikuX2; s++)
    					{
    						if (KentikuX - s >= 0 + 2 && KentikuY >= 0 + 2 && KentikuX - s < MapMaxX - 0 - 2 && KentikuY < MapMaxY - 0 - 2)
    						{

    							s1 = KentikuX - s;
    							s2 = KentikuY;

    							if (MapTakasa[s1][s2] % 20 == 0)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20), 180, 29, 60, 29);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 1)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 12, 0, 60, 60, PINCH_SACLE_PADDING);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 2)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 12, 60, 60, 60, PINCH_SACLE_PADDING);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 3)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 1, 120, 58, 60, 14);
    							}
    							else if (MapTakasa[s1][s2] % 20 == 4)
    							{
    								g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20), 180, 58, 60, 14);
    							}
    						}
    					}
    				}
    				else {
    					// No direction: the end tile becomes the pointer tile itself, but only the
    					// start tile is highlighted.
    					KentikuX2 = PointX;
    					KentikuY2 = PointY;

    					// This single-tile case has no margin check, so it indexes MapTakasa at
    					// KentikuX/KentikuY directly.
    					s1 = KentikuX;
    					s2 = KentikuY;

    					if (MapTakasa[s1][s2] % 20 == 0)
    					{
    						g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20), 180, 29, 60, 29);
    					}
    					else if (MapTakasa[s1][s2] % 20 == 1)
    					{
    						g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 12, 0, 60, 60, PINCH_SACLE_PADDING);
    					}
    					else if (MapTakasa[s1][s2] % 20 == 2)
    					{
    						g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 12, 60, 60, 60, PINCH_SACLE_PADDING);
    					}
    					else if (MapTakasa[s1][s2] % 20 == 3)
    					{
    						g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20) - 1, 120, 58, 60, 14);
    					}
    					else if (MapTakasa[s1][s2] % 20 == 4)
    					{
    						g.DrawImage(imgComTouch_, -CameraX + s1 * 30 - s2 * 30, -CameraY + s1 * 15 + s2 * 15 - 15 * (MapTakasa[s1][s2] / 20), 180, 58, 60, 14);
    					}
    				}
    			}
    		}

    		// Marks entry into the bubble stage.
    		DebugCode = 10400;

    		//吹き出し描画
    		for (s = 0; s < ObjecMax; s++)
    		{
    			// Culls objects whose box lies fully off screen. The top edge uses 22 instead of
    			// 0, so an object whose bottom is within the top 22 pixels is skipped.
    			if (ObjecEnabled[ObjecUpDown[s]] == 1 && -CameraX + ObjecX[ObjecUpDown[s]] + ObjecWX[ObjecUpDown[s]] > 0 && -CameraX + ObjecX[ObjecUpDown[s]] < DisplayX && -CameraY + ObjecY[ObjecUpDown[s]] + ObjecWY[ObjecUpDown[s]] > 22 && -CameraY + ObjecY[ObjecUpDown[s]] < DisplayY)
    			{
    				int p;
    				int px; // x
    				int py; // y

    				// p records that a bubble has already been drawn for this object. Slots 0, 1
    				// and 2 are exclusive in that priority order. Slots 3 and 4 are drawn whatever
    				// p is.
    				p = 0;

    				// Slot 0 is suppressed while PointerMode is 3 or 4, and needs both a positive
    				// timer and a positive index.
    				if (PointerMode != 3 && PointerMode != 4 && ObjecFukidasiTime[(int)ObjecUpDown[s]][0] > 0)
    				{
    					dw = ObjecFukidasiIndex[(int)ObjecUpDown[s]][0];

    					if (dw > 0)
    					{
    						p = 1;

    						DebugCode = 10001;

    						px = -CameraX + (ObjecX[(int)ObjecUpDown[s]] + ObjecWX[(int)ObjecUpDown[s]] / 2);
    						// The bubble anchor is the object's horizontal centre at its top (Y
    						// minus ObjecTakasa), then adjusted by ObjecSyurui below.
    						py = -CameraY + (ObjecY[(int)ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) + 6;

    						if (ObjecSyurui[ObjecUpDown[s]] == 0)
    						{
    							py = py - 27;
    						}
    						else if (ObjecSyurui[ObjecUpDown[s]] == 1)
    						{
    							// For ObjecSyurui 1 the offset depends on KentikuKatati of the
    							// object's building: values 1 and 2 also move the bubble 16 px
    							// right.
    							if (KentikuKatati[BillKentiku[ObjecBill[ObjecUpDown[s]]]] == 1 || KentikuKatati[BillKentiku[ObjecBill[ObjecUpDown[s]]]] == 2)
    							{
    								px = px + 16;
    								py = py - 14;
    							}
    							else
    							{
    								py = py - 14;
    							}
    							// Subtracts 0 or 1 every 6 ticks, a one-pixel bob. ObjecSyurui 0
    							// and 2 do not bob.
    							py = py - KeyAnimeT / 6 % 2;
    						}
    						else if (ObjecSyurui[ObjecUpDown[s]] == 2)
    						{
    							py = py - 27;
    						}
    						else {
    							py = py - KeyAnimeT / 6 % 2;
    						}

    						DebugCode = 10002;
    						DrawFuki2(g, px, py, dw);
    						DebugCode = 10003;
    					}
    				}

    				// Slot 1 shows a label with a value that changes over time. u is the slot's
    				// timer and sets the stage of the animation.
    				if (ObjecFukidasiTime[(int)ObjecUpDown[s]][1] > 0 && p == 0)
    				{
    					u = ObjecFukidasiTime[(int)ObjecUpDown[s]][1];

    					dt = 22;

    					p = 1;
    					px = -CameraX + (ObjecX[(int)ObjecUpDown[s]] + ObjecWX[(int)ObjecUpDown[s]] / 2);
    					py = -CameraY + (ObjecY[(int)ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - dt - 1;

    					// s1 is the label width (53). The label is centred on px by starting at px
    					// − 26.
    					s1 = 53;

    					// The sign of ObjecFukidasiPlus picks which of two background rows is
    					// drawn: one for negative values, the other for zero or above.
    					if (ObjecFukidasiPlus[ObjecUpDown[s]][1] < 0)
    					{
    						g.DrawImage(imgDataIcon, px - s1 / 2, py - 1, 28, 106, 53, 17);
    					}
    					else {
    						g.DrawImage(imgDataIcon, px - s1 / 2, py - 1, 28, 124, 53, 17);
    					}

    					DrawFukiParam(g, px - s1 / 2 + 6 - 2, py + 3, ObjecFukidasiIndex[ObjecUpDown[s]][1] % 10, false, false);

    					// For the first 20 ticks an arrow grows through frames u/5 capped at 2 (u
    					// = 7 gives frame 1), and the change amount is shown beside it.
    					if (u <= 20)
    					{
    						dx = u / 5;
    						if (dx > 2)
    						{
    							dx = 2;
    						}

    						if (ObjecFukidasiPlus[ObjecUpDown[s]][1] > 0)
    						{

    							s2 = 0;
    							// The arrow lifts one pixel for u 13–15 and the number for u
    							// 15–17, a staggered hop. The negative branch moves them down
    							// instead.
    							if (u >= 13 && u < 16)
    							{
    								s2 = 1;
    							}

    							g.DrawImage(imgDataIcon, px - s1 / 2 + 6 - 2 + 22, py + 1 - s2, 9 * dx, 124, 9, 12);

    							s2 = 0;
    							if (u >= 15 && u < 18)
    							{
    								s2 = 1;
    							}

    							DrawYen(g, px + s1 / 2 - 4, py + 3 - s2, ObjecFukidasiPlus[ObjecUpDown[s]][1], 0, 1, 0);
    						}
    						else if (ObjecFukidasiPlus[ObjecUpDown[s]][1] < 0)
    						{

    							s2 = 0;
    							if (u >= 13 && u < 16)
    							{
    								s2 = -1;
    							}

    							g.DrawImage(imgDataIcon, px - s1 / 2 + 6 - 2 + 22, py + 2 - s2, 9 * dx, 106, 9, 12);

    							s2 = 0;
    							if (u >= 15 && u < 18)
    							{
    								s2 = -1;
    							}

    							DrawYen(g, px + s1 / 2 - 4, py + 3 - s2, ObjecFukidasiPlus[ObjecUpDown[s]][1], 0, 1, 0);
    						}
    					}
    					else {

    						// After tick 20 the label counts toward the current value; for
    						// non-negative changes flash sprites are added.
    						if (ObjecFukidasiPlus[ObjecUpDown[s]][1] >= 0)
    						{
    							dx = u - 20;
    							// dx/3 selects flash frames 1, 2 and 3 for dx 3–5, 6–8 and 9–11.
    							// This check runs before dx is capped, so dx 11 still shows frame
    							// 3.
    							if (dx / 3 == 1)
    							{
    								g.DrawImage(imgDataIcon, px - s1 / 2 + 39 - 10, py + 7 - 10, 81, 114, 21, 21);
    							}
    							if (dx / 3 == 2)
    							{
    								g.DrawImage(imgDataIcon, px - s1 / 2 + 39 - 17, py + 7 - 17, 103, 107, 35, 35);
    							}
    							if (dx / 3 == 3)
    							{
    								g.DrawImage(imgDataIcon, px - s1 / 2 + 39 - 19 + 1, py + 7 - 18, 139, 107, 39, 36);
    							}

    							// Capping at 10 makes the count finish ten ticks after it starts
    							// and then hold.
    							if (dx > 10)
    							{
    								dx = 10;
    							}
    							// Shows the value rising from (current − change) to current: with
    							// current 60, change 5 and dx 4 it shows 60 − 5 + 5·4/10 = 57, and
    							// 60 from dx 10 on.
    							DrawYen(g, px + s1 / 2 - 4, py + 3, ZyuminParaNow(HumanZyumin[ObjecHuman[ObjecUpDown[s]]], ObjecFukidasiIndex[ObjecUpDown[s]][1] % 10) - ObjecFukidasiPlus[ObjecUpDown[s]][1] + ObjecFukidasiPlus[ObjecUpDown[s]][1] * dx / 10, 0, 1, 1);
    						}
    						else {
    							dx = u - 20;

    							if (dx > 10)
    							{
    								dx = 10;
    							}
    							DrawYen(g, px + s1 / 2 - 4, py + 3, ZyuminParaNow(HumanZyumin[ObjecHuman[ObjecUpDown[s]]], ObjecFukidasiIndex[ObjecUpDown[s]][1] % 10) - ObjecFukidasiPlus[ObjecUpDown[s]][1] + ObjecFukidasiPlus[ObjecUpDown[s]][1] * dx / 10, 0, 1, 2);
    						}
    					}
    				}

    				// Slot 2 throws a row of icons upward one after another, and then shows how
    				// many have landed.
    				if (ObjecFukidasiTime[(int)ObjecUpDown[s]][2] > 0 && p == 0)
    				{
    					p = 1;

    					px = -CameraX + (ObjecX[(int)ObjecUpDown[s]] + ObjecWX[(int)ObjecUpDown[s]] / 2) - 3;
    					py = -CameraY + (ObjecY[(int)ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 21;

    					// Objects other than ObjecSyurui 0 move the anchor down by their height
    					// and show DrawHanabi for the first 20 ticks.
    					if (ObjecSyurui[ObjecUpDown[s]] != 0)
    					{
    						px = px + 2;
    						py = py + 21 + ObjecWY[ObjecUpDown[s]] - 16 - 21 - 12;

    						if (ObjecFukidasiTime[(int)ObjecUpDown[s]][2] < 21)
    						{
    							DrawHanabi(g, px - 1, py + 2, ObjecFukidasiTime[(int)ObjecUpDown[s]][2], 3);
    						}
    					}

    					// s2 counts icons whose animation step has passed 4. That count is the
    					// number drawn next to the icons.
    					s2 = 0;
    					for (dw = 0; dw < ObjecFukidasiPlus[ObjecUpDown[s]][2]; dw++)
    					{

    						int[] n = { 3, 6, 8, 10, 12, 14, 15, 16, 17, 18, 19, 20, 21, 21, 20 };
    						sbyte[] y = new sbyte[3];

    						// Icons start in turn: every 7 ticks for up to 3 icons, every 4 for up
    						// to 8, every 2 for more, so larger groups still finish soon.
    						if (ObjecFukidasiPlus[ObjecUpDown[s]][2] <= 3)
    						{
    							dx = ObjecFukidasiTime[(int)ObjecUpDown[s]][2] - dw * 7;
    						}
    						else if (ObjecFukidasiPlus[ObjecUpDown[s]][2] <= 8)
    						{
    							dx = ObjecFukidasiTime[(int)ObjecUpDown[s]][2] - dw * 4;
    						}
    						else {
    							dx = ObjecFukidasiTime[(int)ObjecUpDown[s]][2] - dw * 2;
    						}

    						// The step is capped at index 14 of n, so each icon rests at the final
    						// lift once its rise ends.
    						if (dx > n.Length - 1)
    						{
    							dx = n.Length - 1;
    						}

    						// With 5 icons (stagger 4) at timer 10 the steps are 10, 6, 2, −2 and
    						// −6. Three icons are drawn, and s2 = 2 because only 10 and 6 exceed
    						// 4.
    						if (dx > 4)
    						{
    							s2 = s2 + 1;
    						}

    						// A negative step means that icon has not started yet, so it is not
    						// drawn.
    						if (dx >= 0)
    						{
    							y[0] = (sbyte)n[dx];
    							// The sprite column is the slot index times 16, so the index picks
    							// which 16×16 icon is thrown.
    							g.DrawImage(imgDataIcon, px - 9, py + 14 - y[0], 16 * (ObjecFukidasiIndex[ObjecUpDown[s]][2]), 16, 16, 16);
    						}
    					}

    					// The count and the extra DrawGET graphic appear only once some icon has
    					// passed step 4, and DrawGET only from timer 30.
    					if (s2 > 0)
    					{
    						DrawYen(g, px + 9, py, s2, 0, 0, 0);
    						if (ObjecFukidasiTime[(int)ObjecUpDown[s]][2] >= 30)
    						{
    							DrawGET(g, px, py + 12, true);
    						}
    					}
    				}

    				// Slot 3 holds a one-off event graphic. Its layout depends on ObjecSyurui and
    				// on the slot index.
    				if (ObjecFukidasiTime[(int)ObjecUpDown[s]][3] > 0)
    				{
    					if (ObjecSyurui[ObjecUpDown[s]] == 0)
    					{
    						if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][3] == 2)
    						{
    							px = -CameraX + (ObjecX[(int)ObjecUpDown[s]] + ObjecWX[(int)ObjecUpDown[s]] / 2) + 3;
    							py = -CameraY + (ObjecY[(int)ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 1;

    							// For indices 2 and 3 DrawHanabi runs only for the first 41 ticks.
    							if (ObjecFukidasiTime[(int)ObjecUpDown[s]][3] < 42)
    							{
    								DrawHanabi(g, px - 4, py, ObjecFukidasiTime[(int)ObjecUpDown[s]][3], 3);
    							}

    							// The icon rises 2 px per tick and stops 20 px up, at tick 10.
    							dw = ObjecFukidasiTime[(int)ObjecUpDown[s]][3] * 2;
    							if (dw > 20)
    							{
    								dw = 20;
    							}

    							g.DrawImage(imgDataIcon, px - 12, py - dw - 6, 65, 0, 22, 17);

    							int[] n = { 1, 2, 3, 4, 5, 6, 7 };
    							sbyte[] y = new sbyte[3];

    							// The timer indexes n, capped at index 6, so the title rises one
    							// pixel per tick for six ticks and then stays.
    							dw = ObjecFukidasiTime[(int)ObjecUpDown[s]][3];
    							if (dw >= n.Length - 1)
    							{
    								dw = n.Length - 1;
    							}
    							if (dw >= 0)
    							{
    								y[0] = (sbyte)(n[dw] + 6);

    								dt = 42;

    								DrawFukiTitle(g, 0, px - 26, py - y[0] + 4);
    								// The two small sparkles on either side of the title flip
    								// between two sprite rows every 6 ticks (45 or 56).
    								g.DrawImage(imgDataIcon, px - (dt + 14) / 2 - 5, py - y[0] + 4 - 6, 114, 45 + 11 * (ObjecFukidasiTime[(int)ObjecUpDown[s]][3] / 6 % 2), 11, 11);
    								g.DrawImage(imgDataIcon, px - (dt + 14) / 2 + 5 + dt, py - y[0] + 4 + 6, 114, 45 + 11 * (ObjecFukidasiTime[(int)ObjecUpDown[s]][3] / 6 % 2), 11, 11);
    							}
    						}
    						else if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][3] == 3)
    						{
    							px = -CameraX + (ObjecX[(int)ObjecUpDown[s]] + ObjecWX[(int)ObjecUpDown[s]] / 2) + 3;
    							py = -CameraY + (ObjecY[(int)ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 1;

    							if (ObjecFukidasiTime[(int)ObjecUpDown[s]][3] < 42)
    							{
    								DrawHanabi(g, px - 4, py, ObjecFukidasiTime[(int)ObjecUpDown[s]][3], 3);
    							}

    							dw = ObjecFukidasiTime[(int)ObjecUpDown[s]][3] * 2;
    							if (dw > 20)
    							{
    								dw = 20;
    							}

    							g.DrawImage(imgDataIcon, px - 12, py - dw - 6, 65, 0, 22, 17);


    							int[] n = { 1, 2, 3, 4, 5, 6, 7 };
    							sbyte[] y = new sbyte[3];

    							dw = ObjecFukidasiTime[(int)ObjecUpDown[s]][3];
    							if (dw >= n.Length - 1)
    							{
    								dw = n.Length - 1;
    							}
    							if (dw >= 0)
    							{
    								y[0] = (sbyte)(n[dw] + 6);

    								dt = 42;

    								// Same layout as index 2; only the title sprite differs (1
    								// instead of 0).
    								DrawFukiTitle(g, 1, px - 26, py - y[0] + 4);
    								g.DrawImage(imgDataIcon, px - (dt + 14) / 2 - 5, py - y[0] + 4 - 6, 114, 45 + 11 * (ObjecFukidasiTime[(int)ObjecUpDown[s]][3] / 6 % 2), 11, 11);
    								g.DrawImage(imgDataIcon, px - (dt + 14) / 2 + 5 + dt, py - y[0] + 4 + 6, 114, 45 + 11 * (ObjecFukidasiTime[(int)ObjecUpDown[s]][3] / 6 % 2), 11, 11);
    							}

    						}
    						else if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][3] == 4)
    						{
    							// Index 4 shows a value counting up from ObjecFukidasiNow by
    							// ObjecFukidasiPlus, with a bar under it.
    							u = ObjecFukidasiTime[(int)ObjecUpDown[s]][3];

    							px = -CameraX + (ObjecX[(int)ObjecUpDown[s]] + ObjecWX[(int)ObjecUpDown[s]] / 2);
    							py = -CameraY + (ObjecY[(int)ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 21 - 1 - 8;

    							s1 = 46;

    							g.DrawImage(imgDataIcon, px - s1 / 2, py - 1, 28, 124, s1 - 2, 17);
    							g.DrawImage(imgDataIcon, px - s1 / 2 + s1 - 2, py - 1, 79, 124, 2, 17);
    							g.DrawImage(imgDataIcon, px - s1 / 2 + 3, py, 54, 88, 15, 15);

    							// The change label starts rising at tick 11 and stops 8 px higher
    							// at tick 18. Before tick 11 it is hidden.
    							dx = u - 10;
    							if (dx < 0)
    							{
    								dx = 0;
    							}
    							if (dx > 8)
    							{
    								dx = 8;
    							}
    							if (dx > 0)
    							{
    								DrawYen(g, px + s1 / 2 - 4, py + 3 - 4 - dx, ObjecFukidasiPlus[ObjecUpDown[s]][3], 2, 1, 0);
    							}

    							// A separate 0..10 clamp makes the count take ten ticks starting
    							// at tick 11.
    							dx = u - 10;
    							if (dx < 0)
    							{
    								dx = 0;
    							}
    							if (dx > 10)
    							{
    								dx = 10;
    							}
    							// With now 40, change 30 and dx 5 the value shown is 40 + 15 = 55.
    							dw = ObjecFukidasiNow[ObjecUpDown[s]][3] + ObjecFukidasiPlus[ObjecUpDown[s]][3] * dx / 10;
    							if (dw >= 100)
    							{
    								DrawYen(g, px + s1 / 2 - 4, py + 3, dw, 0, 1, 3);
    							}
    							else {
    								DrawYen(g, px + s1 / 2 - 4, py + 3, dw, 0, 1, 1);
    							}

    							// Below 100 a bar is drawn whose fill is dt·43/100 px wide (dt 55
    							// gives 23 px). From 100 on, the bar is replaced by title 2.
    							if (dw < 100)
    							{
    								g.DrawImage(imgMain, px - (s1 - 3) / 2, py + 17, 149, 77, s1 - 3, 7);
    								g.DrawImage(imgMain, px - (s1 - 3) / 2 + (s1 - 3) - 1, py + 17, 230, 77, 1, 7);

    								dt = ObjecFukidasiNow[ObjecUpDown[s]][3] + ObjecFukidasiPlus[ObjecUpDown[s]][3] * dx / 10;
    								g.DrawImage(imgMain, px - (s1 - 3) / 2, py + 17, 149, 84, dt * (s1 - 3) / 100, 7);
    								g.DrawImage(imgMain, px - (s1 - 3) / 2 + dt * (s1 - 3) / 100 - 1, py + 17, 230, 84, 1, 7);
    							}

    							if (dw >= 100)
    							{
    								DrawFukiTitle(g, 2, px - 21 - 3, py + 16);
    							}

    						}
    						else if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][3] == 5)
    						{
    							//何もしない
    						}
    					}
    					else if (ObjecSyurui[ObjecUpDown[s]] == 1 || ObjecSyurui[ObjecUpDown[s]] == 2)
    					{
    						// Building objects anchor on their building's tile via ObjecBill and
    						// BillPointX/Y, not on the object's box: the tile's centre column,
    						// raised by its MapTakasa lift.
    						px = -CameraX + (BillPointX[ObjecBill[ObjecUpDown[s]]] * 30 - BillPointY[ObjecBill[ObjecUpDown[s]]] * 30) + 30;
    						py = -CameraY + (BillPointX[ObjecBill[ObjecUpDown[s]]] * 15 + BillPointY[ObjecBill[ObjecUpDown[s]]] * 15 - 26 - MapTakasa[(int)BillPointX[ObjecBill[ObjecUpDown[s]]]][(int)BillPointY[ObjecBill[ObjecUpDown[s]]]] / 20 * 15);

    						if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][3] == 0) //資金
    						{
    							if (ObjecFukidasiPlus[ObjecUpDown[s]][3] > 0)
    							{
    								// s2 advances one effect frame every 4 ticks. Amounts up to 9
    								// use the four frames of imgEffect[2] (ticks 0–15); larger
    								// amounts use frames 1 to 5 of imgEffect[1].
    								s2 = ObjecFukidasiTime[(int)ObjecUpDown[s]][3] / 4;

    								if (ObjecFukidasiPlus[ObjecUpDown[s]][3] <= 9)
    								{
    									if (s2 == 0)
    									{
    										g.DrawImage(imgEffect[2], px - 15 - 2, py + 26 - 10, 30, 0, 30, 37);
    									}
    									else if (s2 == 1)
    									{
    										g.DrawImage(imgEffect[2], px - 15 - 2, py + 26 - 10, 60, 0, 30, 37);
    									}
    									else if (s2 == 2)
    									{
    										g.DrawImage(imgEffect[2], px - 15 - 2, py + 26 - 10, 90, 0, 30, 37);
    									}
    									else if (s2 == 3)
    									{
    										g.DrawImage(imgEffect[2], px - 15 - 2, py + 26 - 10, 120, 0, 30, 37);
    									}
    								}
    								else {
    									if (s2 == 1)
    									{
    										g.DrawImage(imgEffect[1], px - 30, py + 26, 0, 0, 60, 28);
    									}
    									else if (s2 == 2)
    									{
    										g.DrawImage(imgEffect[1], px - 30, py + 26 - 1, 0, 28, 60, 29);
    									}
    									else if (s2 == 3)
    									{
    										g.DrawImage(imgEffect[1], px - 30, py + 26 - 13, 0, 57, 60, 41);
    									}
    									else if (s2 == 4)
    									{
    										g.DrawImage(imgEffect[1], px - 30, py + 26 - 19, 0, 98, 60, 47);
    									}
    									else if (s2 == 5)
    									{
    										g.DrawImage(imgEffect[1], px - 30, py + 26 - 9, 0, 145, 60, 37);
    									}
    								}

    								// The money bubble starts at tick 4 and rises along n, capped
    								// at index 6, so it stops moving at tick 10.
    								int[] n = { 3, 6, 9, 11, 13, 15, 16 };
    								sbyte[] y = new sbyte[3];

    								dw = ObjecFukidasiTime[(int)ObjecUpDown[s]][3] - 4;
    								if (dw >= n.Length - 1)
    								{
    									dw = n.Length - 1;
    								}
    								if (dw >= 0)
    								{
    									y[0] = (sbyte)(n[dw] - 10);

    									// The bubble body width dt grows for two-digit amounts and
    									// for the param1 and non-Jp layouts, so the money text
    									// fits.
    									dt = 39;
    									if (ObjecFukidasiPlus[ObjecUpDown[s]][3] >= 10)
    									{
    										dt = 47;
    									}

    									if (param1)
    									{
    										dt += 18;
    										if (Jp()) dt += 2;
    									}
    									else if (!Jp())
    									{
    										dt += 18;
    									}

    									// The bubble is built from the left part of the sprite
    									// strip and a right part of the same strip. With dt 39,
    									// the left piece is 28 px wide starting at px − 27, and
    									// the right piece is 26 px wide taken from source x 21 and
    									// placed at px.
    									g.DrawImage(imgDataIcon, px - (dt + 16) / 2, py - y[0] + 12, 0, 88, (dt + 16) / 2 + 1, 17);
    									g.DrawImage(imgDataIcon, px - (dt + 16) / 2 + (dt + 14) - (dt + 14) / 2, py - y[0] + 12, 47 - (dt + 14) / 2, 88, (dt + 14) / 2, 17);

    									DrawFukiTitle(g, 6, px - (dt + 16) / 2 + 4, py - y[0] + 12 + 3);
    									// DrawMoney gets style 0 for amounts up to 5 and 3 for
    									// larger ones.
    									DrawMoney(g, px - (dt + 16) / 2 + 4 + 21, py - y[0] + 4 + 12 - 1, ObjecFukidasiPlus[ObjecUpDown[s]][3], DRAWMONEY_MODE_PLUS, (ObjecFukidasiPlus[ObjecUpDown[s]][3] <= 5 ? 0 : 3), param1);
    								}
    							}
    							else {

    								// For zero or negative amounts the bubble starts 10 steps high
    								// and drops toward its base as the timer rises, capped at
    								// index 9.
    								int[] n = { 10, 9, 8, 7, 6, 5, 4, 3, 2, 1 };
    								sbyte[] y = new sbyte[3];

    								dw = ObjecFukidasiTime[(int)ObjecUpDown[s]][3];
    								if (dw >= n.Length - 1)
    								{
    									dw = n.Length - 1;
    								}
    								// This index has no lower check; a slot timer here is always
    								// positive because the enclosing test requires it.
    								y[0] = (sbyte)(n[dw] + 2);

    								dt = 44;
    								// Amounts of −10 or less widen the bubble from 44 to 52.
    								if (ObjecFukidasiPlus[ObjecUpDown[s]][3] <= -10)
    								{
    									dt = 52;
    								}

    								if (param1)
    								{
    									dt += 12;
    									if (Jp()) dt += 2;
    								}
    								else if (!Jp())
    								{
    									dt += 12;
    								}

    								g.DrawImage(imgDataIcon, px - (dt + 16) / 2, py - y[0] + 11, 0, 88, (dt + 16) / 2 + 1, 17);
    								g.DrawImage(imgDataIcon, px - (dt + 16) / 2 + (dt + 14) - (dt + 14) / 2, py - y[0] + 11, 47 - (dt + 14) / 2, 88, (dt + 14) / 2, 17);

    								DrawFukiTitle(g, 6, px - (dt + 16) / 2 + 4, py - y[0] + 12 + 3);
    								DrawMoney(g, px - (dt + 16) / 2 + 6 + 23, py - y[0] + 4 + 12 - 1, ObjecFukidasiPlus[ObjecUpDown[s]][3], DRAWMONEY_MODE_PLUS, 1, param1);
    							}
    						}
    						else if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][3] == 1) //C4
    						{
    							// Index 1 draws only for ObjecSyurui 1; for ObjecSyurui 2 the slot
    							// shows nothing.
    							if (ObjecSyurui[ObjecUpDown[s]] == 1)
    							{
    								s2 = ObjecFukidasiTime[(int)ObjecUpDown[s]][3] / 4;

    								if (s2 == 1)
    								{
    									g.DrawImage(imgEffect[1], px - 30, py + 26, 0, 0, 60, 28);
    								}
    								else if (s2 == 2)
    								{
    									g.DrawImage(imgEffect[1], px - 30, py + 26 - 1, 0, 28, 60, 29);
    								}
    								else if (s2 == 3)
    								{
    									g.DrawImage(imgEffect[1], px - 30, py + 26 - 13, 0, 57, 60, 41);
    								}
    								else if (s2 == 4)
    								{
    									g.DrawImage(imgEffect[1], px - 30, py + 26 - 19, 0, 98, 60, 47);
    								}
    								else if (s2 == 5)
    								{
    									g.DrawImage(imgEffect[1], px - 30, py + 26 - 9, 0, 145, 60, 37);
    								}

    								int[] n = { 1, 2, 3, 4, 5, 6, 7 };
    								sbyte[] y = new sbyte[3];

    								// The bubble waits 16 ticks, until the effect frames that end
    								// at tick 23 are nearly done, and then rises one pixel per
    								// tick for six ticks.
    								dw = ObjecFukidasiTime[(int)ObjecUpDown[s]][3] - 16;
    								if (dw >= n.Length - 1)
    								{
    									dw = n.Length - 1;
    								}
    								if (dw >= 0)
    								{
    									y[0] = (sbyte)(n[dw] + 6);

    									dt = 36;

    									g.DrawImage(imgDataIcon, px - (dt + 14) / 2, py - y[0], 0, 88, (dt + 16) / 2 + 1, 17);
    									g.DrawImage(imgDataIcon, px - (dt + 14) / 2 + (dt + 14) - (dt + 14) / 2, py - y[0], 48 - (dt + 14) / 2, 88, (dt + 14) / 2, 17);

    									DrawFukiTitle(g, 7, px - (dt + 14) / 2 + 9, py - y[0] + 4);
    									g.DrawImage(imgDataIcon, px - (dt + 14) / 2 - 5, py - y[0] + 4 - 6, 114, 45 + 11 * (ObjecFukidasiTime[(int)ObjecUpDown[s]][3] / 6 % 2), 11, 11);
    									g.DrawImage(imgDataIcon, px - (dt + 14) / 2 + 5 + dt, py - y[0] + 4 + 6, 114, 45 + 11 * (ObjecFukidasiTime[(int)ObjecUpDown[s]][3] / 6 % 2), 11, 11);
    								}
    							}
    						}
    					}
    				}

    				// Slot 4 shows a money amount above the object. Indices 2 and 3 are the
    				// animated forms of 0 and 1.
    				if (ObjecFukidasiTime[(int)ObjecUpDown[s]][4] > 0)
    				{
    					p = 1;

    					int[] n;

    					int dy;

    					// Indices 0 and 2 bounce along n, which rises to 10 and settles at 3.
    					// Objects with ObjecSyurui 0 sit 26 px up and other types 32 px up.
    					if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][4] == 0 || ObjecFukidasiIndex[(int)ObjecUpDown[s]][4] == 2)
    					{
    						n = new int[] { 2, 4, 6, 8, 9, 10, 10, 9, 8, 7, 6, 5, 4, 3, 3, 3 };
    						dw = ObjecFukidasiTime[(int)ObjecUpDown[s]][4];
    						if (dw >= n.Length)
    						{
    							dw = n.Length - 1;
    						}
    						dt = n[dw];
    						if (ObjecSyurui[ObjecUpDown[s]] == 0)
    						{
    							dt += 26;
    						}
    						else {
    							dt += 32;
    						}

    						// Index 2 adds DrawHanabi for the first 13 ticks.
    						if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][4] == 2)
    						{
    							if (ObjecFukidasiTime[(int)ObjecUpDown[s]][4] < 14)
    							{
    								DrawHanabi(g, -CameraX + ObjecX[ObjecUpDown[s]] + ObjecWX[ObjecUpDown[s]] / 2 + 2, -CameraY + (ObjecY[ObjecUpDown[s]] + ObjecWY[ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 34, ObjecFukidasiTime[(int)ObjecUpDown[s]][4], 2);
    							}
    						}

    						// Index 2 counts up over 10 ticks: a change of 250 shows 75 at tick 3
    						// and 250 from tick 10.
    						dx = ObjecFukidasiPlus[ObjecUpDown[s]][4];
    						if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][4] == 2)
    						{
    							u = ObjecFukidasiTime[(int)ObjecUpDown[s]][4];
    							if (u > 10)
    							{
    								u = 10;
    							}
    							dx = ObjecFukidasiPlus[ObjecUpDown[s]][4] * u / 10;
    						}

    						// DrawMoney returns the drawn width (dy), which is used next to put
    						// the icon just left of the centred text.
    						dy = DrawMoney(g, -CameraX + ObjecX[ObjecUpDown[s]] + ObjecWX[ObjecUpDown[s]] / 2 + 2, -CameraY + (ObjecY[ObjecUpDown[s]] + ObjecWY[ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 13 - dt + 2, dx, DRAWMONEY_MODE_CENTER, 0, param1, true, 6);

    						dw = ObjecFukidasiTime[(int)ObjecUpDown[s]][4];
    						if (dw >= 16)
    						{
    							dw = 16;
    						}
    						// The icon cycles through four 11 px rows every 4 ticks, until the
    						// frame index holds at 16/4 % 4 = 0 from tick 16.
    						g.DrawImage(imgDataIcon, -CameraX + ObjecX[ObjecUpDown[s]] + ObjecWX[ObjecUpDown[s]] / 2 + 2 - 1 - dy / 2 - 16, -CameraY + (ObjecY[ObjecUpDown[s]] + ObjecWY[ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 13 - dt + 2 - 1, 114, 11 * (dw / 4 % 4), 11, 11);
    					}
    					else if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][4] == 1 || ObjecFukidasiIndex[(int)ObjecUpDown[s]][4] == 3)
    					{

    						if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][4] == 3)
    						{
    							if (ObjecFukidasiTime[(int)ObjecUpDown[s]][4] < 14)
    							{
    								DrawHanabi(g, -CameraX + ObjecX[ObjecUpDown[s]] + ObjecWX[ObjecUpDown[s]] / 2 + 2, -CameraY + (ObjecY[ObjecUpDown[s]] + ObjecWY[ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 34, ObjecFukidasiTime[(int)ObjecUpDown[s]][4], 2);
    							}
    						}


    						// Indices 1 and 3 use a fixed height mx and a lift table d1 that rises
    						// to 16 and falls back to 0. Only the small icon follows d1.
    						n = new int[] { 0, 2, 4, 6, 8, 10, 12, 14, 16, 16, 15, 14, 13, 12, 11, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 };
    						dw = ObjecFukidasiTime[(int)ObjecUpDown[s]][4];
    						if (dw >= n.Length)
    						{
    							dw = n.Length - 1;
    						}
    						int d1 = n[dw];

    						mx = 26;

    						//資金以外
    						dx = ObjecFukidasiPlus[ObjecUpDown[s]][4];
    						if (ObjecFukidasiIndex[(int)ObjecUpDown[s]][4] == 3)
    						{
    							u = ObjecFukidasiTime[(int)ObjecUpDown[s]][4];
    							if (u > 10)
    							{
    								u = 10;
    							}
    							dx = ObjecFukidasiPlus[ObjecUpDown[s]][4] * u / 10;
    						}

    						dy = DrawMoney(g, -CameraX + ObjecX[ObjecUpDown[s]] + ObjecWX[ObjecUpDown[s]] / 2 + 2, -CameraY + (ObjecY[ObjecUpDown[s]] + ObjecWY[ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 13 - mx + 2, dx, DRAWMONEY_MODE_CENTER, 3, param1, true, 6);

    						// The small icon is drawn after the imgMain sprite before tick 10 and
    						// before it from tick 10. From tick 10 on, the imgMain sprite covers
    						// it where they overlap.
    						if (ObjecFukidasiTime[(int)ObjecUpDown[s]][4] >= 10)
    						{
    							g.DrawImage(imgDataIcon, -CameraX + ObjecX[ObjecUpDown[s]] + ObjecWX[ObjecUpDown[s]] / 2 + 4 - 1 - dy / 2 - 20, -CameraY + (ObjecY[ObjecUpDown[s]] + ObjecWY[ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 13 - mx + 2 - 2 - d1, 114, 11 * (ObjecFukidasiTime[(int)ObjecUpDown[s]][4] / 4 % 4), 11, 11);
    						}

    						g.DrawImage(imgMain, -CameraX + ObjecX[ObjecUpDown[s]] + ObjecWX[ObjecUpDown[s]] / 2 + 4 - dy / 2 - 21 - 2, -CameraY + (ObjecY[ObjecUpDown[s]] + ObjecWY[ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 13 - mx + 2 - 1 - 3, 66, 11, 16, 15);

    						if (ObjecFukidasiTime[(int)ObjecUpDown[s]][4] < 10)
    						{
    							g.DrawImage(imgDataIcon, -CameraX + ObjecX[ObjecUpDown[s]] + ObjecWX[ObjecUpDown[s]] / 2 + 4 - 1 - dy / 2 - 20, -CameraY + (ObjecY[ObjecUpDown[s]] + ObjecWY[ObjecUpDown[s]] - ObjecTakasa[(int)ObjecUpDown[s]]) - 13 - mx + 2 - 2 - d1, 114, 11 * (ObjecFukidasiTime[(int)ObjecUpDown[s]][4] / 4 % 4), 11, 11);
    						}
    					}
    				}
    			}
    		}

    		//雲描画
    		DebugCode = 10500;

    		// Clouds are drawn only when PointerMode is none of 1–4, and only when SetDrawWall is
    		// 1.
    		if (PointerMode != 1 && PointerMode != 2 && PointerMode != 3 && PointerMode != 4)
    		{
    			if (SetDrawWall == 1)
    			{

    				// Tables indexed by CloudMode, which must be 0–3: xw/yw/nw/hw give the cloud
    				// sprite rectangle, and n2/h2/n3/h3 the smaller sprite drawn in the first
    				// pass.
    				int[] xw = { 0, 79, 137, 0 };
    				int[] yw = { 0, 0, 0, 63 };
    				int[] nw = { 79, 58, 49, 91 };
    				int[] hw = { 37, 28, 29, 63 };

    				int[] n2 = { 0, 79, 137, 91 };
    				int[] h2 = { 37, 28, 29, 57 };
    				int[] n3 = { 59, 46, 32, 53 };
    				int[] h3 = { 26, 21, 17, 37 };

    				// Cloud positions are stored ten times finer than pixels, hence the /10. The
    				// first pass puts every small sprite first, so no cloud body is drawn under
    				// another cloud's first-pass sprite.
    				for (s = 0; s < CloudX.Length; s++)
    				{
    					if (-CameraX + CloudX[s] / 10 + nw[CloudMode[s]] >= 0 && -CameraX + CloudX[s] / 10 < DisplayX && -CameraY + CloudY[s] / 10 + hw[CloudMode[s]] + CloudTakasaY[s] > 23 && -CameraY + CloudY[s] / 10 + CloudTakasaY[s] < DisplayY)
    					{

    						g.SetRenderMode(RenderMode.ADD2, 80, 175);
    						// The small sprite is centred under the cloud's width and pushed down
    						// by CloudTakasaY.
    						g.DrawImage(imgCloud, -CameraX + CloudX[s] / 10 + (nw[CloudMode[s]] / 2 - n3[CloudMode[s]] / 2), -CameraY + CloudY[s] / 10 + CloudTakasaY[s], n2[CloudMode[s]], h2[CloudMode[s]], n3[CloudMode[s]], h3[CloudMode[s]]);
    						g.SetRenderMode(RenderMode.NORMAL, 255, 0);

    					}
    				}

    				for (s = 0; s < CloudX.Length; s++)
    				{

    					// The second pass culls with a fixed 41 px allowance below the cloud, the
    					// height of the rain sprite.
    					if (-CameraX + CloudX[s] / 10 + nw[CloudMode[s]] >= 0 && -CameraX + CloudX[s] / 10 < DisplayX && -CameraY + CloudY[s] / 10 + hw[CloudMode[s]] + 41 > 23 && -CameraY + CloudY[s] / 10 < DisplayY)
    					{

    						dw = 0;
    						// Raining clouds draw a 3-frame rain sprite that changes every 5
    						// ticks, and the cloud dips 1 pixel during one third of each 24-tick
    						// cycle.
    						if (CloudRain[s] == 1)
    						{
    							g.DrawImage(imgCloud, -CameraX + CloudX[s] / 10 + nw[CloudMode[s]] / 2 - 20, -CameraY + CloudY[s] / 10 + hw[CloudMode[s]], 186, 41 * (KeyAnimeMain / 5 % 3), 41, 41);
    							if (KeyAnimeMain / 8 % 3 == 0)
    							{
    								dw = 1;
    							}
    						}

    						// Cloud bodies use a heavier additive weight (240/15) than the first
    						// pass (80/175).
    						g.SetRenderMode(RenderMode.ADD2, 240, 15);
    						g.DrawImage(imgCloud, -CameraX + CloudX[s] / 10, -CameraY + CloudY[s] / 10 + dw, xw[CloudMode[s]], yw[CloudMode[s]], nw[CloudMode[s]], hw[CloudMode[s]]);
    						g.SetRenderMode(RenderMode.NORMAL, 255, 0);

    					}
    				}

    				// Clears the clip region once all clouds are drawn.
    				g.ClearClip();
    			}
    		}

    		DebugCode = 10600;

    		//爆破描画
    		if (BombTime > 0)
    		{
    			// dw + 1 is the number of explosion sprites: 2 by default, 3 for BombKatati 1 or
    			// 2, and 5 for 3.
    			dw = 1;

    			if (BombKatati == 1 || BombKatati == 2)
    			{
    				dw = 2;
    			}
    			else if (BombKatati == 3)
    			{
    				dw = 4;
    			}

    			for (s = 0; s < dw + 1; s++)
    			{
    				s1 = 0;
    				s2 = 0;

    				// Per-sprite tile offsets: BombKatati 1 adds the tile at x−1, 2 the tile at
    				// y−1, and 3 the tiles at x−1, y−1 and (x−1, y−1). Sprites with no offset are
    				// drawn on BombX/BombY.
    				if (s == 1 && (BombKatati == 1 || BombKatati == 3))
    				{
    					s1 = -1;
    				}
    				if (s == 1 && BombKatati == 2)
    				{
    					s2 = -1;
    				}
    				if (s == 2 && BombKatati == 3)
    				{
    					s2 = -1;
    				}
    				if (s == 3 && BombKatati == 3)
    				{
    					s1 = -1;
    					s2 = -1;
    				}

    				// Three frames of growing size for BombTime 1–3, 4–6 and 7–9. Every sprite
    				// uses the height of BombX/BombY, even the offset ones.
    				if (BombTime <= 3)
    				{
    					g.DrawImage(imgDestruct, -CameraX + (BombX + s1) * 30 - (BombY + s2) * 30 + 2, -CameraY + (BombX + s1) * 15 + (BombY + s2) * 15 - 6 - 15 * (MapTakasa[BombX][BombY] / 20), 0, 0, 55, 38);
    				}
    				else if (BombTime <= 6)
    				{
    					g.DrawImage(imgDestruct, -CameraX + (BombX + s1) * 30 - (BombY + s2) * 30 - 2, -CameraY + (BombX + s1) * 15 + (BombY + s2) * 15 - 8 - 15 * (MapTakasa[BombX][BombY] / 20), 55, 0, 69, 43);
    				}
    				else if (BombTime <= 9)
    				{
    					g.DrawImage(imgDestruct, -CameraX + (BombX + s1) * 30 - (BombY + s2) * 30 - 13, -CameraY + (BombX + s1) * 15 + (BombY + s2) * 15 - 11 - 15 * (MapTakasa[BombX][BombY] / 20), 124, 0, 88, 48);
    				}

    			}

    			// The explosion advances here, one step per call, and ends after frame 9 by
    			// resetting BombTime to 0, which stops it being drawn.
    			BombTime++;
    			if (BombTime >= 10)
    			{
    				BombTime = 0;
    			}
    		}

    		//カーソル描画
    		if (ModeForm == 0 && ModeMenu == 0 && PointerTime > 0 && PointerMode != 4)
    		{
    			// PointerX/PointerY are in map space like the other positions, so the camera
    			// offset is applied here.
    			g.DrawImage(imgMain, -CameraX + PointerX, -CameraY + PointerY, 0, 8, 12, 21);
    		}

    	}
    }
}
