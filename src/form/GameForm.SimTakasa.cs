
/*
 * Computes a tile's land value from the buildings, roads and no-entry lines around it, raises or
 * lowers terrain height with recursive raising of neighbouring cells, and classifies tiles for
 * fence placement. All of it reads the shared grids MapIndex (tile kind: 0 ground, 1 road, 2
 * no-entry line, 3 building) and MapData; SimTakasa and SerchFence also use the height grid
 * MapTakasa. A height value holds the level in value / 20 and a slope shape code in value % 20.
 * SimTakasa edits the copy TTakasa and calls itself with TSaiki set to 1; only the top-level call
 * writes back to MapTakasa, and only when the failure counter TTakaOK stayed zero. Each SimTakasa
 * call then runs SimFence over a 5 by 5 window, and SerchFence combines FenceOn, FenceBill and the
 * slope code in MapTakasa to decide which of four sides get a fence.
 */
namespace form
{
    public partial class GameForm : MyFormBase
    {
        /*
         * 市場価値算出
         */
        public static int MapNedan(int TX, int TY)
        {

            // Starts from a base value of 50 and a percentage multiplier TUpMap of 100; every
            // bonus below adds to TNedan, and TUpMap scales the sum once near the end. A tile that
            // is not a building, or lies within two cells of the map edge, skips the neighbourhood
            // scan and gets only the base 50, the floor bonus if it is a building, and the final
            // scaling.
            int TNedan = 50;
            int TUpMap = 100;
            int e = 0;
            // Only indices 120 to 123 of h are used, as counters for four road bands, so
            // KentikuEnabled.Length must exceed 123; e counts distinct commercial buildings in the
            // window.
            int[] h = new int[KentikuEnabled.Length];

            int m;
            int[] n;
            int o, p, r, s;
            int t,u,v;

            if (TX >= 2 && TY >= 2 && TX < MapMaxX - 2 && TY < MapMaxY - 2)
            {
                // Only building tiles get the neighbourhood scan; here MapData holds the building
                // index m.
                if (MapIndex[TX][TY] == 3)
                {
                    // 建築物の占有範囲
                    m = MapData[TX][TY];
                    // n flags buildings already counted, so a building covering several scanned
                    // cells adds its bonuses once.
                    n = new int[BillMax];

                    o = 0;
                    p = 0;
                    // r and s are the scan window's width and height; the loops run from o - 1 to
                    // o + r - 2, so the default 3 gives the 3 by 3 block centred on (o, p).
                    r = 3;
                    s = 3;

                    // KentikuKatati picks the footprint: shape 1 extends one cell toward smaller
                    // x, shape 2 toward smaller y, shape 3 both, each widening the window to 4 on
                    // that axis. Example: anchor (10, 10) with shape 3 gives o = p = 9 and a
                    // window from 8 to 11 on both axes. If m is negative, o and p stay 0, the
                    // whole window falls outside the margin and nothing is counted.
                    if (m >= 0)
                    {
                        if (KentikuKatati[BillKentiku[m]] == 0)
                        {
                            o = BillPointX[m];
                            p = BillPointY[m];
                        }
                        else if (KentikuKatati[BillKentiku[m]] == 1)
                        {
                            o = BillPointX[m] - 1;
                            p = BillPointY[m];
                            r++;
                        }
                        else if (KentikuKatati[BillKentiku[m]] == 2)
                        {
                            o = BillPointX[m];
                            p = BillPointY[m] - 1;
                            s++;
                        }
                        else if (KentikuKatati[BillKentiku[m]] == 3)
                        {
                            o = BillPointX[m] - 1;
                            p = BillPointY[m] - 1;
                            r++;
                            s++;
                        }
                    }

                    // 周辺の確認
                    for (t = o - 1; t < o + r - 1; t++)
                    {
                        for (u = p - 1; u < p + s - 1; u++)
                        {
                            // Each scanned cell must itself lie inside the two-cell margin; cells
                            // outside it are ignored, not clamped.
                            if (t >= 2 && u >= 2 && t < MapMaxX - 2 && u < MapMaxY - 2)
                            {
                                // 道路の種類ごとに数える
                                if (MapIndex[t][u] == 1)
                                {
                                    // MapData bands of 20 pick the road kind; the band 20 to 39
                                    // and values of 100 and above are not counted.
                                    if (MapData[t][u] >= 0 && MapData[t][u] < 20)
                                        h[120]++;
                                    if (MapData[t][u] >= 40 && MapData[t][u] < 60)
                                        h[121]++;
                                    if (MapData[t][u] >= 60 && MapData[t][u] < 80)
                                        h[122]++;
                                    if (MapData[t][u] >= 80 && MapData[t][u] < 100)
                                        h[123]++;
                                }

                                // 進入禁止ライン
                                if (MapIndex[t][u] == 2)
                                    TNedan += 3;

                                // 建築物設置による売上影響
                                if (MapIndex[t][u] == 3)
                                {
                                    v = MapData[t][u];

                                    // 1度だけ実行
                                    if (BillEnabled[v] == 1 && n[v] == 0)
                                    {
                                        // Marked before the bonuses so that later cells of the
                                        // same building are skipped.
                                        n[v] = 1;

                                        // Each distinct enabled building adds SenmonUpMap[i] to
                                        // the percentage for every specialist slot i with a
                                        // positive count, then exactly one value effect: +9 for
                                        // KentikuPoint 9, a count in e for KentikuMode 5,
                                        // otherwise +3.
                                        for (int i = 0; i < SenmonMax; i++)
                                        {
                                            // その物件の専門家が居る場合
                                            if (BillSenmon[v][i] > 0)
                                            {
                                                // TUpMap accumulates over all neighbouring
                                                // buildings; two buildings each with one specialist
                                                // worth 10 raise it from 100 to 120, a 20 percent
                                                // increase in the final scaling.
                                                TUpMap += SenmonUpMap[i];
                                            }
                                        }

                                        // 高額建築物は地価に影響する
                                        if (KentikuPoint[BillKentiku[v]] == 9)
                                            TNedan += 9;
                                        // 商売
                                        else if (KentikuMode[BillKentiku[v]] == 5)
                                            e++;
                                        // 商売以外
                                        else
                                            TNedan += 3;

                                    }

                                }

                            }
                            // TNedan:基礎地価
                            // e:商売の建物
                            // TUpMap:売上率

                        }
                    }
                }
            }



            // 周辺道路による加算
            int TUpKokuNedan = 0;

            // Road weights are 6, 5, 8 and 10 per cell for the four bands in order. Example: two
            // cells of the first band and one of the last add 2 * 6 + 10 = 22.
            if (h[120] > 0)
                TUpKokuNedan += h[120] * 6;
            if (h[121] > 0)
                TUpKokuNedan += h[121] * 5;
            if (h[122] > 0)
                TUpKokuNedan += h[122] * 8;
            if (h[123] > 0)
                TUpKokuNedan += h[123] * 10;

            TNedan += TUpKokuNedan;

            // 建築物の階数による加算
            int TIndex3 = 0;

            // Floor bonus from BillItemKaisu, growing more slowly as floors rise: 8 per floor up
            // to 2, 6 per floor up to 4, 4 per floor up to 6, 2 per floor up to 9 (reaching 42),
            // then a flat 50 up to 20 floors and 75 above. Example: 5 floors give 28 + (5 - 4) * 4
            // = 32. This check has no edge margin, so it applies even where the scan was skipped.
            if (MapIndex[TX][TY] == 3)
            {
                if (BillItemKaisu[MapData[TX][TY]] <= 2)
                    TIndex3 = BillItemKaisu[MapData[TX][TY]] * 8;
                else if (BillItemKaisu[MapData[TX][TY]] <= 4)
                    TIndex3 = 16 + (BillItemKaisu[MapData[TX][TY]] - 2) * 6;
                else if (BillItemKaisu[MapData[TX][TY]] <= 6)
                    TIndex3 = 28 + (BillItemKaisu[MapData[TX][TY]] - 4) * 4;
                else if (BillItemKaisu[MapData[TX][TY]] <= 9)
                    TIndex3 = 36 + (BillItemKaisu[MapData[TX][TY]] - 6) * 2;
                else if (BillItemKaisu[MapData[TX][TY]] <= 20)
                    TIndex3 = 50;
                else
                    TIndex3 = 75;
            }

            TNedan += TIndex3;

            // 周辺の商売の建物数による加算
            if (e == 1)
                TNedan += 5;
            else if (e >= 2 && e <= 3)
                TNedan += 6 * e;
            else if (e >= 4 && e <= 5)
                TNedan += 10 * e;
            else if (e >= 6)
                TNedan += 70;

            // Before this scaling, the commercial count e has added 5 for one building, 6 each for
            // 2 or 3, 10 each for 4 or 5, and a flat 70 for 6 or more, e.g. e = 3 adds 18. Integer
            // scaling truncates: TNedan 120 with TUpMap 115 gives 13800 / 100 = 138.
            TNedan = TNedan * TUpMap / 100;

            // 地価影響 10%
            if (TaikaiZikkoIndex >= 0 && TaikaiPoint[TaikaiZikkoIndex] == 5)
                TNedan = TNedan * 110 / 100;

            // The event bonus above applies only while TaikaiZikkoIndex is non-negative and that
            // entry's TaikaiPoint is 5, multiplying by 1.1 with truncation, so 138 becomes 151.
            // DebugNedan is added after both scalings and shifts the result by exactly its value.
            TNedan += DebugNedan;

            return TNedan;
        }

        /*
         * 高さシュミレーション
         */
        public void SimTakasa(int TX, int TY, int TMode, int TSaiki)
        {
            // Raises (TMode 0) or lowers (TMode 1) one cell in the working grid TTakasa, then,
            // after a successful raise, recursively raises lower neighbours picked by the checks
            // below. External callers pass TSaiki 0; the method passes 1 to itself so that setup
            // and write-back happen once. Cells up to two steps away are read, so the cell and any
            // cell the recursion reaches need a two-cell margin in the arrays.
            int i, j;

            // At the top level only, ground tiles with MapData 0 are set to 1 in the real map, and
            // this change stays even when the height edit is later discarded. MapTakasa is copied
            // into TTakasa, and TTakaOK is reset.
            if (TSaiki == 0)
            {
                // 一時的なマップデータ
                for (i = 0; i < MapMaxY; i++)
                {
                    for (j = 0; j < MapMaxX; j++)
                    {
                        if (MapIndex[j][i] == 0 && MapData[j][i] == 0)
                            MapData[j][i] = 1;
                        TTakasa[j][i] = MapTakasa[j][i];
                    }
                }
                // システム安定用
                TTakaOK = 0;

            }

            // c records the outcome: 0 for a lowering, 1 for a raise that needs neighbour checks,
            // 2 for a refused raise. TTakaOK counts failures across the whole recursion and is
            // reset only at the top level, so any failure at any depth blocks the write-back.
            int c = 0;

            if (TMode == 1)
            {
                // Lowering drops one level and keeps the slope code, so 47 (level 2, code 7)
                // becomes 27; a cell already at level 0 is flattened, so 15 becomes 0. A top-level
                // lowering never touches TTakaOK, so it is always written back, and it runs no
                // neighbour checks.
                if (!(TTakasa[TX][TY] / 20 * 20 < 20))
                {
                    TTakasa[TX][TY] -= 20;
                }
                else
                {
                    TTakasa[TX][TY] = 0;
                }
            }

            // 他に面する面を上げる
            if (TMode == 0 && TakasaSyuui(TX, TY) >= 9 && TTakasa[TX][TY] / 20 <= 2)
            {
                // 自分の高さを上げる
                TTakasa[TX][TY] = (int)((TTakasa[TX][TY] / 20 + 1) * 20);

                // 上
                if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 1] / 20)
                    TTakasa[TX][TY + 1] = (int)(TTakasa[TX][TY + 1] / 20 * 20 + 1);
                // 右上
                if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY + 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 2] / 20 &&
                 TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY + 1] / 20)
                    TTakasa[TX][TY + 1] = (int)(TTakasa[TX][TY + 1] / 20 * 20 + 6);
                // 左上
                if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY + 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 2] / 20 &&
                 TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY + 1] / 20)
                    TTakasa[TX][TY + 1] = (int)(TTakasa[TX][TY + 1] / 20 * 20 + 10);

                // 右
                if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY] / 20)
                    TTakasa[TX + 1][TY] = (int)(TTakasa[TX + 1][TY] / 20 * 20 + 2);
                // 上
                if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY + 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX + 2][TY] / 20 &&
                 TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY - 1] / 20)
                    TTakasa[TX + 1][TY] = (int)(TTakasa[TX + 1][TY] / 20 * 20 + 6);
                // 下
                if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY - 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX + 2][TY] / 20 &&
                 TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY + 1] / 20)
                    TTakasa[TX + 1][TY] = (int)(TTakasa[TX + 1][TY] / 20 * 20 + 9);

                // 下
                if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY - 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY - 1] / 20)
                    TTakasa[TX][TY - 1] = (int)(TTakasa[TX][TY - 1] / 20 * 20 + 3);
                // 右下
                if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY - 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 2] / 20 &&
                 TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY - 1] / 20)
                    TTakasa[TX][TY - 1] = (int)(TTakasa[TX][TY - 1] / 20 * 20 + 11);
                // 左下
                if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY - 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 2] / 20 &&
                 TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY - 1] / 20)
                    TTakasa[TX][TY - 1] = (int)(TTakasa[TX][TY - 1] / 20 * 20 + 9);

                // 左
                if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY - 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY + 1] / 20)
                    TTakasa[TX - 1][TY] = (int)(TTakasa[TX - 1][TY] / 20 * 20 + 4);
                // 上
                if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY - 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX - 2][TY] / 20 &&
                 TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY + 1] / 20)
                    TTakasa[TX - 1][TY] = (int)(TTakasa[TX - 1][TY] / 20 * 20 + 11);
                // 下
                if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY + 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX - 2][TY] / 20 &&
                 TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY - 1] / 20)
                    TTakasa[TX - 1][TY] = (int)(TTakasa[TX - 1][TY] / 20 * 20 + 10);

                // 左上
                if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY + 1] / 20)
                    TTakasa[TX + 1][TY + 1] = (int)(TTakasa[TX + 1][TY + 1] / 20 * 20 + 5);
                // 右上
                if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY - 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 1] / 20)
                    TTakasa[TX + 1][TY - 1] = (int)(TTakasa[TX + 1][TY - 1] / 20 * 20 + 7);
                // 左下
                if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY + 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 1] / 20)
                    TTakasa[TX - 1][TY + 1] = (int)(TTakasa[TX - 1][TY + 1] / 20 * 20 + 8);
                // 右下
                if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY - 1] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY] / 20 &&
                 TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 1] / 20)
                    TTakasa[TX - 1][TY - 1] = (int)(TTakasa[TX - 1][TY - 1] / 20 * 20 + 12);

                // Reaching here means the raise succeeded. It needed TakasaSyuui of at least 9 and
                // a level of 2 or less, so levels stop at 3, and it cleared the cell's own slope
                // code, e.g. 45 became 60. Each neighbour write keeps that neighbour's level and
                // replaces only its slope code (1 to 12 by side and corner). The level comparisons
                // are therefore unaffected by earlier writes, and where several conditions hit the
                // same neighbour, the last write sets its code.
                c = 1;
            }
            else if (TMode == 0)
            {
                // A raise refused by TakasaSyuui or by the level limit counts as a failure, and at
                // any depth that cancels the top-level write-back.
                c = 2;
                // システム安定用
                TTakaOK++;
            }

            // 周囲の高さ調整
            if (c == 1)
            {
                //右方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX + 2][TY] / 20) == false)
                {
                    // Orthogonal gap filling: when the cell two steps away is at least as high as
                    // this one and the cell between is lower, the middle cell is raised by
                    // recursion; levels 2, 1, 2 along x raise the middle cell to 2. Each recursive
                    // call either raises a cell by one level or counts a failure, and levels stop
                    // at 3, so the recursion ends.
                    if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY] / 20 && TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY] / 20)
                        SimTakasa(TX + 1, TY, 0, 1);
                }
                //左方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX - 2][TY] / 20) == false)
                {
                    if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY] / 20 && TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY] / 20)
                        SimTakasa(TX - 1, TY, 0, 1);
                }
                //上方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 2] / 20) == false)
                {
                    if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 1] / 20 && TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 1] / 20)
                        SimTakasa(TX, TY + 1, 0, 1);
                }
                //下方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 2] / 20) == false)
                {
                    if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 1] / 20 && TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 1] / 20)
                        SimTakasa(TX, TY - 1, 0, 1);
                }
                //左下方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX - 2][TY - 1] / 20) == false)
                {
                    // Knight-offset checks, here for (-2, -1) with the in-between cells (-1, 0)
                    // and (-1, -1). Nothing happens if either in-between cell shares this level.
                    // Otherwise the first in-between cell that is lower and has TakasaSyuui of at
                    // least 9 is raised, and if neither qualifies TTakaOK is increased. Example:
                    // this cell at 2, (-2, -1) at 2 and both in-between cells at 1 raise (-1, 0).
                    if (TTakasa[TX][TY] / 20 == TTakasa[TX - 1][TY] / 20 || TTakasa[TX][TY] / 20 == TTakasa[TX - 1][TY - 1] / 20)
                    {
                    }
                    else
                    {
                        if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY] / 20 &&
                         TakasaSyuui(TX - 1, TY) >= 9)
                        {
                            SimTakasa(TX - 1, TY, 0, 1);
                        }
                        else if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY - 1] / 20
                         && TakasaSyuui(TX - 1, TY - 1) >= 9)
                        {
                            SimTakasa(TX - 1, TY - 1, 0, 1);
                        }
                        else
                            // システム安定用
                            TTakaOK++;
                    }

                }
                //左下方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY - 2] / 20) == false)
                {
                    // Same rule for offset (-1, -2), using the in-between cells (0, -1) and (-1,
                    // -1).
                    if (TTakasa[TX][TY] / 20 == TTakasa[TX][TY - 1] / 20 || TTakasa[TX][TY] / 20 == TTakasa[TX - 1][TY - 1] / 20)
                    {
                    }
                    else
                    {
                        if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 1] / 20 &&
                         TakasaSyuui(TX, TY - 1) >= 9)
                        {
                            SimTakasa(TX, TY - 1, 0, 1);
                        }
                        else if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY - 1] / 20
                         && TakasaSyuui(TX - 1, TY - 1) >= 9)
                        {
                            SimTakasa(TX - 1, TY - 1, 0, 1);
                        }
                        else
                            // システム安定用
                            TTakaOK++;
                    }
                }
                //左上方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY + 2] / 20) == false)
                {
                    // Same rule for (-1, +2) with (0, +1) and (-1, +1); the following blocks cover
                    // (+1, +2), (+2, +1), (+2, -1), (+1, -2) and (-2, +1) in the same way.
                    if (TTakasa[TX][TY] / 20 == TTakasa[TX][TY + 1] / 20 || TTakasa[TX][TY] / 20 == TTakasa[TX - 1][TY + 1] / 20)
                    {
                    }
                    else
                    {
                        if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 1] / 20 && TakasaSyuui(TX, TY + 1) >= 9)
                            SimTakasa(TX, TY + 1, 0, 1);
                        else if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY + 1] / 20 &&
                         TakasaSyuui(TX - 1, TY + 1) >= 9)
                            SimTakasa(TX - 1, TY + 1, 0, 1);
                        else
                            // システム安定用
                            TTakaOK++;
                    }
                }
                //右上方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY + 2] / 20) == false)
                {
                    if (TTakasa[TX][TY] / 20 == TTakasa[TX][TY + 1] / 20 || TTakasa[TX][TY] / 20 == TTakasa[TX + 1][TY + 1] / 20)
                    {
                    }
                    else
                    {
                        if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY + 1] / 20 && TakasaSyuui(TX, TY + 1) >= 9)
                            SimTakasa(TX, TY + 1, 0, 1);
                        else if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY + 1] / 20 &&
                         TakasaSyuui(TX + 1, TY + 1) >= 9)
                            SimTakasa(TX + 1, TY + 1, 0, 1);
                        else
                            // システム安定用
                            TTakaOK++;
                    }
                }
                //右上方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX + 2][TY + 1] / 20) == false)
                {
                    if (TTakasa[TX][TY] / 20 == TTakasa[TX + 1][TY] / 20 || TTakasa[TX][TY] / 20 == TTakasa[TX + 1][TY + 1] / 20)
                    {
                    }
                    else
                    {
                        if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY] / 20 && TakasaSyuui(TX + 1, TY) >= 9) SimTakasa(TX + 1, TY, 0, 1);
                        else if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY + 1] / 20 && TakasaSyuui(TX + 1, TY + 1) >= 9) SimTakasa(TX + 1, TY + 1, 0, 1);
                        else
                            // システム安定用
                            TTakaOK++;
                    }
                }
                //右下方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX + 2][TY - 1] / 20) == false)
                {
                    if (TTakasa[TX][TY] / 20 == TTakasa[TX + 1][TY] / 20 || TTakasa[TX][TY] / 20 == TTakasa[TX + 1][TY - 1] / 20)
                    {
                    }
                    else
                    {
                        if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY] / 20 && TakasaSyuui(TX + 1, TY) >= 9) SimTakasa(TX + 1, TY, 0, 1);
                        else if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY - 1] / 20 && TakasaSyuui(TX + 1, TY - 1) >= 9) SimTakasa(TX + 1, TY - 1, 0, 1);
                        else
                            // システム安定用
                            TTakaOK++;
                    }
                }
                //右下方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY - 2] / 20) == false)
                {
                    if (TTakasa[TX][TY] / 20 == TTakasa[TX][TY - 1] / 20 || TTakasa[TX][TY] / 20 == TTakasa[TX + 1][TY - 1] / 20)
                    {
                    }
                    else
                    {
                        if (TTakasa[TX][TY] / 20 > TTakasa[TX][TY - 1] / 20 && TakasaSyuui(TX, TY - 1) >= 9) SimTakasa(TX, TY - 1, 0, 1);
                        else if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY - 1] / 20 && TakasaSyuui(TX + 1, TY - 1) >= 9) SimTakasa(TX + 1, TY - 1, 0, 1);
                        else
                            // システム安定用
                            TTakaOK++;
                    }
                }
                //左上方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX - 2][TY + 1] / 20) == false)
                {
                    if (TTakasa[TX][TY] / 20 == TTakasa[TX - 1][TY] / 20 || TTakasa[TX][TY] / 20 == TTakasa[TX - 1][TY + 1] / 20)
                    {
                    }
                    else
                    {
                        if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY] / 20 && TakasaSyuui(TX - 1, TY) >= 9) SimTakasa(TX - 1, TY, 0, 1);
                        else if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY + 1] / 20 && TakasaSyuui(TX - 1, TY + 1) >= 9) SimTakasa(TX - 1, TY + 1, 0, 1);
                        else
                            // システム安定用
                            TTakaOK++;
                    }
                }
                //右下方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX + 2][TY - 2] / 20) == false)
                {
                    // Two-step diagonal checks: nothing happens when either L-shaped path to the
                    // far corner stays level with this cell, or when the diagonal cell between is
                    // already at least this high. Otherwise that diagonal cell is raised if its
                    // TakasaSyuui is at least 9; if not, the failure counter blocks the
                    // write-back.
                    if ((TTakasa[TX][TY] / 20 == TTakasa[TX][TY - 1] / 20 && TTakasa[TX][TY] / 20 == TTakasa[TX + 1][TY - 2] / 20) || (TTakasa[TX][TY] / 20 == TTakasa[TX + 1][TY] / 20 && TTakasa[TX][TY] / 20 == TTakasa[TX + 2][TY - 1] / 20) || (TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY - 1] / 20))
                    {
                    }
                    else if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY - 1] / 20 && TakasaSyuui(TX + 1, TY - 1) >= 9)
                        SimTakasa(TX + 1, TY - 1, 0, 1);
                    else
                        // システム安定用
                        TTakaOK++;
                }
                //左上方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX - 2][TY + 2] / 20) == false)
                {
                    if ((TTakasa[TX][TY] / 20 == TTakasa[TX - 1][TY] / 20 && TTakasa[TX][TY] / 20 == TTakasa[TX - 2][TY + 1] / 20) || (TTakasa[TX][TY] / 20 == TTakasa[TX][TY + 1] / 20 && TTakasa[TX][TY] / 20 == TTakasa[TX - 1][TY + 2] / 20) || (TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY + 1] / 20))
                    {
                    }
                    else if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY + 1] / 20 && TakasaSyuui(TX - 1, TY + 1) >= 9)
                        SimTakasa(TX - 1, TY + 1, 0, 1);
                    else
                        // システム安定用
                        TTakaOK++;
                }
                //右上方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX + 2][TY + 2] / 20) == false)
                {
                    if ((TTakasa[TX][TY] / 20 == TTakasa[TX + 1][TY] / 20 && TTakasa[TX][TY] / 20 == TTakasa[TX + 2][TY + 1] / 20) || (TTakasa[TX][TY] / 20 == TTakasa[TX][TY + 1] / 20 && TTakasa[TX][TY] / 20 == TTakasa[TX + 1][TY + 2] / 20) || (TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY + 1] / 20))
                    {
                    }
                    else if (TTakasa[TX][TY] / 20 > TTakasa[TX + 1][TY + 1] / 20 && TakasaSyuui(TX + 1, TY + 1) >= 9)
                        SimTakasa(TX + 1, TY + 1, 0, 1);
                    else
                        // システム安定用
                        TTakaOK++;
                }
                //左下方向の段差確認
                if ((TTakasa[TX][TY] / 20 > TTakasa[TX - 2][TY - 2] / 20) == false)
                {
                    if ((TTakasa[TX][TY] / 20 == TTakasa[TX - 1][TY] / 20 && TTakasa[TX][TY] / 20 == TTakasa[TX - 2][TY - 1] / 20) || (TTakasa[TX][TY] / 20 == TTakasa[TX][TY - 1] / 20 && TTakasa[TX][TY] / 20 == TTakasa[TX - 1][TY - 2] / 20) || (TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY - 1] / 20))
                    {
                    }
                    else if (TTakasa[TX][TY] / 20 > TTakasa[TX - 1][TY - 1] / 20 && TakasaSyuui(TX - 1, TY - 1) >= 9)
                        SimTakasa(TX - 1, TY - 1, 0, 1);
                    else
                        // システム安定用
                        TTakaOK++;
                }
            }

            // システム安定用
            if (TSaiki == 0 && TTakaOK == 0)
            {
                // Write-back happens only from the top-level call and only when nothing in the
                // recursion failed; otherwise MapTakasa is left as it was, and TTakasa keeps the
                // rejected changes until the next top-level call copies over it. Every value here
                // is either a MapTakasa value that was lowered or left alone, or is built from a
                // level of at most 3 plus a code of at most 12, so the sbyte cast fits.
                for (i = 0; i < MapMaxY; i++)
                {
                    for (j = 0; j < MapMaxX; j++)
                    {
                        MapTakasa[j][i] = (sbyte)TTakasa[j][i];
                    }
                }
            }

            // フェンスシュミレーション
            for (i = -2; i <= 2; i++)
            {
                // SimFence runs over the 5 by 5 block around the cell at every call, including
                // when the write-back is refused. Recursive calls run theirs before the top-level
                // call writes back to MapTakasa.
                for (j = -2; j <= 2; j++)
                {
                    SimFence(TX + i, TY + j, 0, 0);
                }
            }
        }

        /*
         * フェンスがあるか
         */
        public static int FenceOn(int TX, int TY)
        {
            // Returns a fence code by tile kind; the conditions exclude one another. Road bands by
            // MapData / 20 give 8 for band 0, 2 for band 2, 9 for band 3 and 3 for band 4. A
            // no-entry line gives 1, a building whose KentikuPoint is 22 gives 6, and anything
            // else, road bands 1 and 5 included, gives 0. C# division truncates toward zero, so
            // road MapData from -1 to -19 also falls in band 0.
            int TValue = 0;

            //道路（進入禁止ラインわかりづらい進入禁止フェンスは進入禁止へ）
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] / 20 == 0)
            {
                TValue = 8;
            }
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] / 20 == 2)
            {
                TValue = 2;
            }
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] / 20 == 3)
            {
                TValue = 9;
            }
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] / 20 == 4)
            {
                TValue = 3;
            }

            //進入禁止ライン
            if (MapIndex[TX][TY] == 2)
            {
                TValue = 1;
            }

            // 建築物
            if (MapIndex[TX][TY] == 3 && KentikuPoint[BillKentiku[MapData[TX][TY]]] == 22)
            {
                TValue = 6;
            }

            return TValue;
        }

        /*
         * 道路か
         */
        public int MountRoad(int TX, int TY)
        {
            // Maps the road bands 0 to 19, 40 to 59, 60 to 79 and 80 to 99 to 1 to 4, the same
            // bands MapNedan weighs. The 20 to 39 band, negative or larger values, and every
            // non-road tile give 0.
            int TValue = 0;

            //道路　ここでは進入禁止ラインを除く
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] >= 0 && MapData[TX][TY] < 20)
            {
                TValue = 1;
            }
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] >= 40 && MapData[TX][TY] < 60)
            {
                TValue = 2;
            }
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] >= 60 && MapData[TX][TY] < 80)
            {
                TValue = 3;
            }
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] >= 80 && MapData[TX][TY] < 100)
            {
                TValue = 4;
            }

            return TValue;
        }

        /*
         * フェンスか
         */
        public static int MountFence(int TX, int TY)
        {
            // Same bands as MountRoad, except that a no-entry line also returns 1, so callers
            // cannot tell it apart from the first road band.
            int TValue = 0;

            //道路
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] >= 0 && MapData[TX][TY] < 20)
            {
                TValue = 1;
            }
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] >= 40 && MapData[TX][TY] < 60)
            {
                TValue = 2;
            }
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] >= 60 && MapData[TX][TY] < 80)
            {
                TValue = 3;
            }
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] >= 80 && MapData[TX][TY] < 100)
            {
                TValue = 4;
            }

            //進入禁止ライン
            if (MapIndex[TX][TY] == 2)
            {
                TValue = 1;
            }

            return TValue;
        }


        /*
         * フェンスのある建築物
         */
        public static int FenceBill(int TX, int TY)
        {
            // Returns 1 for a building whose KentikuMode is 5, the same mode MapNedan counts as
            // commercial in e, and 0 otherwise. The MapIndex test runs first, so BillKentiku is
            // only indexed for building tiles.
            int TValue = 0;

            if (MapIndex[TX][TY] == 3 && KentikuMode[BillKentiku[MapData[TX][TY]]] == 5)
            {
                TValue = 1;
            }
            return TValue;

        }


        /*
         * フェンスがあるかどうか確認検索
         */
        public static int[] SerchFence(int TX, int TY)
        {
            // Returns one flag per direction d, with the neighbour offsets taken from SerchAroundX
            // and SerchAroundY. All four flags stay 0 when FenceOn gives no fence code for the
            // tile.
            int[] TValue = new int[4];

            // フェンスの確認から
            if (FenceOn(TX, TY) > 0)
            {
                // 四方確認

                for (var d = 0; d < 4; d++)
                {
                    // 高さの向きに合わない面のみ確認
                    if (!(((d == 0 || d == 2) && MapTakasa[TX][TY] % 20 != 1 && MapTakasa[TX][TY] % 20 != 3) ||
                        ((d == 1 || d == 3) && MapTakasa[TX][TY] % 20 != 2 && MapTakasa[TX][TY] % 20 != 4)))
                    {
                        // Even d is examined only when the slope code MapTakasa % 20 is neither 1
                        // nor 3, and odd d only when it is neither 2 nor 4. Code 1 skips d 0 and 2
                        // and checks 1 and 3, while a flat cell with code 0 checks all four.
                        continue;
                    }


                    // 地面にはフェンスあり
                    if (MapIndex[TX + SerchAroundX[d]][TY + SerchAroundY[d]] == 0)
                    {
                        // A ground neighbour always gets a fence on that side, before any rule
                        // about this tile's own kind.
                        TValue[d] = 1;
                        continue;
                    }


                    // フェンスのある建築物
                    if (MapIndex[TX + SerchAroundX[d]][TY + SerchAroundY[d]] == 3 && FenceBill(TX + SerchAroundX[d], TY + SerchAroundY[d]) == 1)
                    {
                        // A commercial building, as FenceBill defines it, also gets a fence on
                        // that side, whatever this tile is.
                        TValue[d] = 1;
                        continue;
                    }




                    // 自己が道路だった場合
                    if (MapIndex[TX][TY] == 1 && MapData[TX][TY] / 20 == 5)
                    {
                        if (MapIndex[TX + SerchAroundX[d]][TY + SerchAroundY[d]] == 2)
                        {
                            TValue[d] = 1;
                        }

                        continue;
                    }

                    // 自己が進入禁止ラインだった場合
                    if (MapIndex[TX][TY] == 2)
                    {
                        // A no-entry line gets a fence toward any road neighbour outside band 5
                        // and none toward other neighbours. Tiles that match none of these
                        // own-kind rules, such as other roads or KentikuPoint-22 buildings, are
                        // fenced only by the two neighbour rules above.
                        if (MapIndex[TX + SerchAroundX[d]][TY + SerchAroundY[d]] == 1 &&
                        MapData[TX + SerchAroundX[d]][TY + SerchAroundY[d]] / 20 != 5)
                        {
                            TValue[d] = 1;
                        }

                        continue;
                    }

                }
            }

            return TValue;
        }
    }
}
