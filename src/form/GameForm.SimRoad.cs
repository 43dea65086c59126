/*
 * Keeps the tile map and the decoration objects drawn on it in step when roads and fences change.
 * SimMyRoad checks, places or removes a road tile in MapIndex and MapData. It then re-picks the
 * MapData variant of every road tile in the same band across the surrounding 3x3, using MapSame
 * for each neighbour test. SimFence works on the same 3x3: it first disables every enabled kind 4
 * or kind 5 object standing there, then rebuilds fence pieces, posts, corner pieces and stair
 * pieces from FenceOn, SerchFence, MountFence, MapSame and the MapTakasa values. Objects live in
 * the shared parallel Objec arrays, one slot per index; ObjecMax is raised to cover each slot
 * handed out by NewObjec, and ObjecRefresh is set for it. Both public methods reject centres
 * within two tiles of any map edge, so that neighbour reads one tile away stay inside the map.
 */
using System;



namespace form
{
	public partial class GameForm : MyFormBase
	{
        /// <summary>
        /// In this file this value only serves as the MapData threshold in SimMyRoad's removal
        /// branch: a road tile can be removed when its MapData is at or above 40, or below 20.
        /// </summary>
        public const int PINCH_SACLE_PADDING = 40;
        /// <summary>
        /// In this file the value 10 has two roles inside SimFence: it is the ObjecWY given to the
        /// lower slope fence pieces, and it is one of the MapTakasa remainders that adds a narrow
        /// stair piece.
        /// </summary>
        public const int FUKITYPE_TITLE_GOUKAU = 10;
        
        /// <summary>
        /// SimFence's paving check indexes this with a tile's MapData value. The short it returns
        /// is then used as an index into KentikuMode, and an entry of 5 there lets a MapIndex 3
        /// tile take corner pieces like open ground.
        /// </summary>
        internal static short[] BillKentiku;
        
        internal static int ObjecMax;         //looping bound
        /// <summary>
        /// SimFence sets this to 1 each time it fills a slot obtained from NewObjec; nothing in
        /// this file clears it.
        /// </summary>
        internal static int ObjecRefresh;
        /// <summary>
        /// Shared scratch holding the slot most recently returned by NewObjec. SimFence overwrites
        /// it for every piece it requests, so after a call it holds whatever NewObjec returned
        /// last, which may be negative.
        /// </summary>
        internal static int ObjecIndex;
        /// <summary>
        /// ObjecEnabled and the Objec arrays that follow are parallel, so one object sits at the
        /// same index in each of them. SimFence treats a value above 0 as live and retires an
        /// object by writing 0, leaving the slot's other fields as they were.
        /// </summary>
        internal static sbyte[] ObjecEnabled;
        /// <summary>
        /// Object kind. SimFence creates kind 4 for flat-ground fences and posts, switches fence
        /// pieces to kind 5 when the MapTakasa remainder is not 0, and clears both kinds around a
        /// changed tile.
        /// </summary>
        public static sbyte[] ObjecSyurui;
        internal static short[] ObjecKentiku;
        internal static short[] ObjecBill;
        /// <summary>
        /// SimFence computes screen positions from tile coordinates as an isometric projection. X
        /// is tx*30 - (ty-1)*30 plus a per-piece offset, and Y is tx*15 + (ty-1)*15, minus 15 per
        /// MapTakasa/20 step, plus an offset. The values pass through a short cast before they are
        /// stored in these int arrays.
        /// </summary>
        public static int[] ObjecX;
        public static int[] ObjecY;
        /// <summary>
        /// SimFence derives CX and CY from a piece's direction, tile parity, or the FenceOn or
        /// MountFence value, and sets WX and WY to fixed sizes for each kind of piece.
        /// </summary>
        internal static short[] ObjecCX;
        public static short[] ObjecCY;
        /// <summary>
        /// Tile the object belongs to. SimFence compares these against the 3x3 around a changed
        /// tile to decide which kind 4 and kind 5 objects to disable.
        /// </summary>
        internal static short[] ObjecTX;
        internal static short[] ObjecTY;
        internal static short[] ObjecWX;
        internal static short[] ObjecWY;
        /// <summary>
        /// SimFence sets this alongside ObjecWY for each piece: 26 for flat fences, 21 or 8 for the
        /// two slope variants, and 25 for posts.
        /// </summary>
        internal static short[] ObjecSY;
        internal static sbyte[] ObjecVisible;
        

        /// <summary>
        /// Both public methods accept a centre only when each coordinate is at least 2 and below
        /// MapMaxX-2 or MapMaxY-2, which leaves a two-tile margin for neighbour reads.
        /// </summary>
        internal static int MapMaxX;
        internal static int MapMaxY;
        /// <summary>
        /// Tile arrays indexed [x][y]. MapIndex holds the category, compared against 0, 1 and 3
        /// here. MapData holds a variant, grouped into bands of 20 by MapSame. MapTakasa is read
        /// two ways: value/20 lifts sprites by 15 pixels per step, and value%20 selects flat ground
        /// (0), the slope remainders 1 to 4, and the stair remainders 6, 9, 10 and 11.
        /// </summary>
        internal static sbyte[][] MapIndex;
        internal static short[][] MapData;
        internal static sbyte[][] MapTakasa;

        /// <summary>
        /// Returns 1 when at least one SerchFence direction produced a fence piece, and 0
        /// otherwise; posts, corner pieces and stair pieces never change the result. The clearing
        /// pass runs before the rebuild pass, so a fresh set of objects replaces the old one for
        /// the 3x3.
        /// </summary>
        public static int SimFence(int TX, int TY, int TIndex, int TMode)
        {
            int R_Flag = 0;
            //proceed only if x and y values are valid coords
            if (TX >= 2 && TY >= 2 && TX < MapMaxX - 2 && TY < MapMaxY - 2)
            {
                //disable existing fence objects on the surrounding 9 tiles

                //for all existing objects
                for (int i = 0; i < ObjecEnabled.Length; i++)
                {
                    //if enabled and of type fence or mount_fence
                    if (ObjecEnabled[i] > 0 && (ObjecSyurui[i] == 4 || ObjecSyurui[i] == 5))
                    {
                        // Every enabled kind 4 or 5 object is tested against each of the nine
                        // tiles. The outer loop runs over the whole array length rather than
                        // ObjecMax, so slots at or above ObjecMax are inspected too.
                        for (int j = -1; j <= 1; j++)
                        {
                            for (int k = -1; k <= 1; k++)
                            {
                                if (TX + j >= 0 && TY + k >= 0 && TX + j < MapMaxX - 2 && TY + k < MapMaxY - 2)
                                {
                                    //disable fences standing on this tile
                                    if (ObjecTX[i] == TX + j && ObjecTY[i] == TY + k)
                                    {
                                        // Only the enabled flag is cleared. Because of this
                                        // clearing, pieces that NewObjec supplied to an earlier
                                        // call for these tiles are replaced instead of stacked
                                        // when a neighbour changes.
                                        ObjecEnabled[i] = 0;
                                    }
                                }
                            }
                        }
                    }
                }
                //look through 9-square for valid enclosure (fence)
                for (int j = -1; j <= 1; j++)
                {
                    for (int k = -1; k <= 1; k++)
                    {
                        // In the rebuild pass each neighbour must also keep the two-tile margin,
                        // so a neighbour at 1 or at MapMax-2 is skipped, and every read one step
                        // further out (x±1, y±1) stays inside the map.
                        if (TX + j >= 2 && TY + k >= 2 && TX + j < MapMaxX - 2 && TY + k < MapMaxY - 2)
                        {
                            //创建柵
                            if (FenceOn(TX + j, TY + k) > 0 && MapTakasa[TX + j][TY + k] % 20 <= 4)
                            {
                                // Fences are built only where FenceOn is positive and the
                                // MapTakasa remainder is 0 to 4. SerchFence yields a four-entry
                                // array, and each entry equal to 1 produces one piece, so a tile
                                // can gain up to four.
                                int[] ItemFence = SerchFence(TX + j, TY + k);
                                //write out all 4 directions:
                                for (int l = 0; l < 4; l++)
                                {
                                    if (ItemFence[l] == 1)
                                    {
                                        // If NewObjec returns a negative slot, this piece is
                                        // silently skipped and R_Flag is not set for it.
                                        ObjecIndex = NewObjec();
                                        if (ObjecIndex >= 0)
                                        {
                                            ObjecEnabled[ObjecIndex] = 1;
                                            ObjecVisible[ObjecIndex] = 1;
                                            ObjecKentiku[ObjecIndex] = 0;
                                            ObjecSyurui[ObjecIndex] = 4;
                                            // Direction l picks the offset from the tile base once
                                            // the ±30 and ±15 terms cancel: l 0 is (-1, 0), l 1 is
                                            // (-2, +15), l 2 is (-31, +15) and l 3 is (-32, 0).
                                            if (l == 0)
                                            {
                                                // For tile (5,3) with MapTakasa 40: X = 150 - 60 - 1
                                                // = 89, and Y = 75 + 30 - 8 - 2*15 + 3 = 70.
                                                ObjecX[ObjecIndex] = (short)((TX + j) * 30 - (TY + k - 1) * 30 - 1);
                                                ObjecY[ObjecIndex] = (short)((TX + j) * 15 + (TY + k - 1) * 15 - 8 - MapTakasa[TX + j][TY + k] / 20 * 15 + 3);
                                            }
                                            else if (l == 1)
                                            {
                                                ObjecX[ObjecIndex] = (short)((TX + j) * 30 + 30 - (TY + k - 1) * 30 - 32);
                                                ObjecY[ObjecIndex] = (short)((TX + j) * 15 + 15 + (TY + k - 1) * 15 - 8 - MapTakasa[TX + j][TY + k] / 20 * 15 + 3);
                                            }
                                            else if (l == 2)
                                            {
                                                ObjecX[ObjecIndex] = (short)((TX + j) * 30 - 30 - (TY + k - 1) * 30 - 1);
                                                ObjecY[ObjecIndex] = (short)((TX + j) * 15 + 15 + (TY + k - 1) * 15 - 8 - MapTakasa[TX + j][TY + k] / 20 * 15 + 3);
                                            }
                                            else if (l == 3)
                                            {
                                                ObjecX[ObjecIndex] = (short)((TX + j) * 30 - (TY + k - 1) * 30 - 32);
                                                ObjecY[ObjecIndex] = (short)((TX + j) * 15 + (TY + k - 1) * 15 - 8 - MapTakasa[TX + j][TY + k] / 20 * 15 + 3);
                                            }
                                            ObjecTX[ObjecIndex] = (short)(TX + j);
                                            ObjecTY[ObjecIndex] = (short)(TY + k);
                                            // Every fence piece is 32 wide; its height and the
                                            // other size values depend on the MapTakasa remainder
                                            // below it.
                                            ObjecWX[ObjecIndex] = 32;
                                            //fence on flat ground
                                            if (MapTakasa[TX + j][TY + k] % 20 == 0)
                                            {
                                                // Flat-ground pieces share height 34 and SY 26;
                                                // remainders 1 to 4 go to the kind 5 branch further
                                                // down.
                                                ObjecWY[ObjecIndex] = 34;
                                                ObjecSY[ObjecIndex] = 26;
                                                // On a tile with MapIndex 1 and MapData up to 20,
                                                // the piece ignores FenceOn and uses fixed offsets:
                                                // CX 167 for l 0 and 2, and 135 for l 1 and 3.
                                                if (MapIndex[TX + j][TY + k] == 1 && MapData[TX + j][TY + k] <= 20)
                                                {
                                                    // When both tile coordinates are even, CY is 0 (l 0
                                                    // and 3) or 68 (l 1 and 2); every other tile uses 34
                                                    // or 102, so neighbouring tiles alternate in a
                                                    // checkerboard.
                                                    if ((TX + j) % 2 == 0 && (TY + k) % 2 == 0)
                                                    {
                                                        if (l == 0 || l == 2)
                                                        {
                                                            ObjecCX[ObjecIndex] = 32 + 3 * 45;
                                                        }
                                                        else
                                                        {
                                                            ObjecCX[ObjecIndex] = 135;
                                                        }
                                                        if (l == 0 || l == 3)
                                                        {
                                                            ObjecCY[ObjecIndex] = 0;
                                                        }
                                                        else
                                                        {
                                                            ObjecCY[ObjecIndex] = 68;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (l == 0 || l == 2)
                                                        {
                                                            ObjecCX[ObjecIndex] = 32 + 3 * 45;
                                                        }
                                                        else
                                                        {
                                                            ObjecCX[ObjecIndex] = 135;
                                                        }
                                                        if (l == 0 || l == 3)
                                                        {
                                                            ObjecCY[ObjecIndex] = 34;
                                                        }
                                                        else
                                                        {
                                                            ObjecCY[ObjecIndex] = 102;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Otherwise the FenceOn value v chooses the offsets,
                                                    // seven values per column. For v=9, (9-1)/7 = 1 and
                                                    // (9-1)%7 = 1, giving CX 96 for l 0 and 2, or 64 for
                                                    // l 1 and 3, with CY 34.
                                                    if (l == 0 || l == 2)
                                                    {
                                                        ObjecCX[ObjecIndex] = (short)(32 + (FenceOn(TX + j, TY + k) - 1) / 7 * 64);
                                                    }
                                                    else if (l == 1 || l == 3)
                                                    {
                                                        ObjecCX[ObjecIndex] = (short)((FenceOn(TX + j, TY + k) - 1) / 7 * 64);
                                                    }
                                                    ObjecCY[ObjecIndex] = (short)((FenceOn(TX + j, TY + k) - 1) % 7 * 34);
                                                }
                                            }
                                            else
                                            {
                                                //fence on a slope
                                                ObjecSyurui[ObjecIndex] = 5;
                                                // Each direction handles only two remainders: l 0
                                                // and 2 use 2 or 4, and l 1 and 3 use 1 or 3. For
                                                // any other pair this branch assigns no height, SY,
                                                // CX or CY, so the object keeps its base position
                                                // and kind 5.
                                                if (l == 0)
                                                {
                                                    // Taller variant: raised 4 pixels, height 38, SY 21.
                                                    // CX comes from (m-1)/4*64 and CY from (m-1)%4*48,
                                                    // where m is the MountFence value, and l 0 and 2 add
                                                    // 32 to CX. With m=6: CX = 32 + 64 = 96 and CY = 48.
                                                    if (MapTakasa[TX + j][TY + k] % 20 == 2)
                                                    {
                                                        ObjecY[ObjecIndex] -= 4;
                                                        ObjecWY[ObjecIndex] = 38;
                                                        ObjecSY[ObjecIndex] = 21;
                                                        ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + j, TY + k) - 1) / 4 * 64);
                                                        ObjecCY[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) % 4 * 48);
                                                    }
                                                    else if (MapTakasa[TX + j][TY + k] % 20 == 4)
                                                    {
                                                        // Shorter variant: lowered 9 pixels, height 10, SY
                                                        // 8, and CY taken 38 below the taller variant's CY,
                                                        // so with m=6 CY is 48 + 38 = 86.
                                                        ObjecY[ObjecIndex] += 9;
                                                        ObjecWY[ObjecIndex] = FUKITYPE_TITLE_GOUKAU;
                                                        ObjecSY[ObjecIndex] = 8;
                                                        ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + j, TY + k) - 1) / 4 * 64);
                                                        ObjecCY[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) % 4 * 48 + 38);
                                                    }
                                                }
                                                else if (l == 1)
                                                {
                                                    // Mirror of the l 0 case: remainder 1 gives the
                                                    // taller piece and 3 the shorter, and CX gets no
                                                    // added 32, so m=6 gives CX 64.
                                                    if (MapTakasa[TX + j][TY + k] % 20 == 1)
                                                    {
                                                        ObjecY[ObjecIndex] -= 4;
                                                        ObjecWY[ObjecIndex] = 38;
                                                        ObjecSY[ObjecIndex] = 21;
                                                        ObjecCX[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) / 4 * 64);
                                                        ObjecCY[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) % 4 * 48);
                                                    }
                                                    else if (MapTakasa[TX + j][TY + k] % 20 == 3)
                                                    {
                                                        ObjecY[ObjecIndex] += 9;
                                                        ObjecWY[ObjecIndex] = FUKITYPE_TITLE_GOUKAU;
                                                        ObjecSY[ObjecIndex] = 8;
                                                        ObjecCX[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) / 4 * 64);
                                                        ObjecCY[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) % 4 * 48 + 38);
                                                    }
                                                }
                                                else if (l == 2)
                                                {
                                                    // Same remainder pairing and offsets as l 0; only
                                                    // the base position differs.
                                                    if (MapTakasa[TX + j][TY + k] % 20 == 2)
                                                    {
                                                        ObjecY[ObjecIndex] -= 4;
                                                        ObjecWY[ObjecIndex] = 38;
                                                        ObjecSY[ObjecIndex] = 21;
                                                        ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + j, TY + k) - 1) / 4 * 64);
                                                        ObjecCY[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) % 4 * 48);
                                                    }
                                                    else if (MapTakasa[TX + j][TY + k] % 20 == 4)
                                                    {
                                                        ObjecY[ObjecIndex] += 9;
                                                        ObjecWY[ObjecIndex] = FUKITYPE_TITLE_GOUKAU;
                                                        ObjecSY[ObjecIndex] = 8;
                                                        ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + j, TY + k) - 1) / 4 * 64);
                                                        ObjecCY[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) % 4 * 48 + 38);
                                                    }
                                                }
                                                else if (l == 3)
                                                {
                                                    // Same as l 1, but with the l 3 base position.
                                                    if (MapTakasa[TX + j][TY + k] % 20 == 1)
                                                    {
                                                        ObjecY[ObjecIndex] -= 4;
                                                        ObjecWY[ObjecIndex] = 38;
                                                        ObjecSY[ObjecIndex] = 21;
                                                        ObjecCX[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) / 4 * 64);
                                                        ObjecCY[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) % 4 * 48);
                                                    }
                                                    else if (MapTakasa[TX + j][TY + k] % 20 == 3)
                                                    {
                                                        ObjecY[ObjecIndex] += 9;
                                                        ObjecWY[ObjecIndex] = FUKITYPE_TITLE_GOUKAU;
                                                        ObjecSY[ObjecIndex] = 8;
                                                        ObjecCX[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) / 4 * 64);
                                                        ObjecCY[ObjecIndex] = (short)((MountFence(TX + j, TY + k) - 1) % 4 * 48 + 38);
                                                    }
                                                }
                                            }
                                            ObjecBill[ObjecIndex] = 0;
                                            // Raising ObjecMax to index+1 keeps the new slot
                                            // inside any loop bounded by ObjecMax.
                                            if (ObjecMax <= ObjecIndex)
                                            {
                                                ObjecMax = ObjecIndex + 1;
                                            }
                                            ObjecRefresh = 1;
                                            // Only fence pieces set the return flag.
                                            R_Flag = 1;
                                        }
                                    }
                                }
                            }
                            //Line Top
                            if (MapSame(TX + j, TY + k, 1, 0) == 1 && MapTakasa[TX + j][TY + k] % 20 == 0)
                            {
                                // Post detection runs on a flat tile that matches MapSame against
                                // index 1, band 0 (MapData 0 to 19). LFlag becomes 1 when neither
                                // y-neighbour matches but the whole three-tile column at x+1 or at
                                // x-1 does. LFlag becomes 2 when neither x-neighbour matches but
                                // the whole row at y-1 or at y+1 does. The tests run in order, so
                                // if both shapes match, LFlag ends as 2.
                                int LFlag = -1;
                                if (MapSame(TX + j, TY + k + 1, 1, 0) == 0
                                    && MapSame(TX + j, TY + k - 1, 1, 0) == 0
                                    && MapSame(TX + j + 1, TY + k, 1, 0) == 1
                                    && MapSame(TX + j + 1, TY + k + 1, 1, 0) == 1
                                    && MapSame(TX + j + 1, TY + k - 1, 1, 0) == 1)
                                {
                                    LFlag = 1;
                                }
                                if (MapSame(TX + j, TY + k + 1, 1, 0) == 0
                                    && MapSame(TX + j, TY + k - 1, 1, 0) == 0
                                    && MapSame(TX + j - 1, TY + k, 1, 0) == 1
                                    && MapSame(TX + j - 1, TY + k + 1, 1, 0) == 1
                                    && MapSame(TX + j - 1, TY + k - 1, 1, 0) == 1)
                                {
                                    LFlag = 1;
                                }
                                if (MapSame(TX + j + 1, TY + k, 1, 0) == 0
                                    && MapSame(TX + j - 1, TY + k, 1, 0) == 0
                                    && MapSame(TX + j, TY + k - 1, 1, 0) == 1
                                    && MapSame(TX + j - 1, TY + k - 1, 1, 0) == 1
                                    && MapSame(TX + j + 1, TY + k - 1, 1, 0) == 1)
                                {
                                    LFlag = 2;
                                }
                                if (MapSame(TX + j + 1, TY + k, 1, 0) == 0
                                    && MapSame(TX + j - 1, TY + k, 1, 0) == 0
                                    && MapSame(TX + j, TY + k + 1, 1, 0) == 1
                                    && MapSame(TX + j - 1, TY + k + 1, 1, 0) == 1
                                    && MapSame(TX + j + 1, TY + k + 1, 1, 0) == 1)
                                {
                                    LFlag = 2;
                                }
                                // One post is added per qualifying tile, and it does not affect
                                // the return value.
                                if (LFlag >= 0)
                                {
                                    ObjecIndex = NewObjec();
                                    if (ObjecIndex >= 0)
                                    {
                                        ObjecEnabled[ObjecIndex] = 1;
                                        ObjecVisible[ObjecIndex] = 1;
                                        ObjecKentiku[ObjecIndex] = 0;
                                        ObjecSyurui[ObjecIndex] = 4;
                                        // Relative to the tile base, LFlag 1 sits at (+8, +3) with
                                        // CX 199, and LFlag 2 sits at (-3, -6) with CX 212; both
                                        // orientations share the size values set after this.
                                        if (LFlag == 1)
                                        {
                                            ObjecX[ObjecIndex] = (short)((TX + j) * 30 - 30 - (TY + k - 1) * 30 + 30 + 8);
                                            ObjecY[ObjecIndex] = (short)((TX + j) * 15 + 15 + (TY + k - 1) * 15 - 12 - MapTakasa[TX + j][TY + k] / 20 * 15 + 3);
                                            ObjecCX[ObjecIndex] = 32 + 167;
                                            ObjecCY[ObjecIndex] = 0;
                                        }
                                        else
                                        {
                                            ObjecX[ObjecIndex] = (short)((TX + j) * 30 - 30 - (TY + k - 1) * 30 + 30 - 3);
                                            ObjecY[ObjecIndex] = (short)((TX + j) * 15 + 15 + (TY + k - 1) * 15 - 15 - 6 - MapTakasa[TX + j][TY + k] / 20 * 15 + 3);
                                            ObjecCX[ObjecIndex] = 32 + 180;
                                            ObjecCY[ObjecIndex] = 0;
                                        }
                                        ObjecWX[ObjecIndex] = 13;
                                        ObjecWY[ObjecIndex] = 25;
                                        ObjecSY[ObjecIndex] = 25;
                                        ObjecTX[ObjecIndex] = (short)(TX + j);
                                        ObjecTY[ObjecIndex] = (short)(TY + k);
                                        ObjecBill[ObjecIndex] = 0;
                                        if (ObjecMax <= ObjecIndex)
                                        {
                                            ObjecMax = ObjecIndex + 1;
                                        }
                                        ObjecRefresh = 1;
                                    }
                                }
                            }
                            //舗装:
                            if ((MapIndex[TX + j][TY + k] == 0 || (MapIndex[TX + j][TY + k] == 3 && KentikuMode[BillKentiku[MapData[TX + j][TY + k]]] == 5))
                                && MapTakasa[TX + j][TY + k] % 20 == 0)
                            {
                                //sort out corners
                                if (MapTakasa[TX + j][TY + k - 1] % 20 == 3)
                                {
                                    // Each side neighbour is tested for one specific remainder: 3
                                    // at y-1, 2 at x+1, 1 at y+1 and 4 at x-1. Each match adds one
                                    // piece through AddObjec with its own screen offset. These
                                    // reads stay in range because the tile is at least 2 from
                                    // every edge.
                                    AddObjec((TX + j) * 30 - (TY + k - 1) * 30 - 1, (TX + j) * 15 + (TY + k - 1) * 15 - 8 - MapTakasa[TX + j][TY + k] / 20 * 15 + 3, 
                                        32, 34 * 3, 32, 34, 26, 0, 4, TX + j, TY + k, 1);
                                }
                                if (MapTakasa[TX + j + 1][TY + k] % 20 == 2)
                                {
                                    AddObjec((TX + j) * 30 + 30 - (TY + k - 1) * 30 - 32 + 1, (TX + j) * 15 + 15 + (TY + k - 1) * 15 - 8 - MapTakasa[TX + j][TY + k] / 20 * 15 + 3,
                                        32 * 0, 34 * 3, 32, 34, 26, 0, 4, TX + j, TY + k, 1);
                                }
                                if (MapTakasa[TX + j][TY + k + 1] % 20 == 1)
                                {
                                    AddObjec((TX + j) * 30 - (TY + k - 1) * 30 - 32 + 1, (TX + j) * 15 + (TY + k - 1) * 15 + 7 - 1 - MapTakasa[TX + j][TY + k] / 20 * 15 + 3,
                                        32, 34 * 3, 32, 33, 26, 0, 4, TX + j, TY + k, 1);
                                }
                                if (MapTakasa[TX + j - 1][TY + k] % 20 == 4)
                                {
                                    AddObjec((TX + j) * 30 - (TY + k - 1) * 30 - 32, (TX + j) * 15 + (TY + k - 1) * 15 - 7 - 1 - MapTakasa[TX + j][TY + k] / 20 * 15 + 3,
                                        32 * 0, 34*3, 32, 34, 26, 0, 4, TX + j, TY + k, 1);
                                }
                            }
                            //Set Stair
                            if (MapIndex[TX + j][TY + k] == 0 && MapTakasa[TX + j][TY + k] % 20 == 6)
                            {
                                // Stair pieces are added only on MapIndex 0 tiles. Remainders 6
                                // and 11 pass the same AddObjec arguments except that Y is 4 or 3
                                // pixels below the lifted base.
                                AddObjec((TX + j) * 30 - (TY + k - 1) * 30 - 32, (TX + j) * 15 + (TY + k - 1) * 15 - MapTakasa[TX + j][TY + k] / 20 * 15 + 4,
                                    71, 126, 64, 12, 11, 0, 4, TX + j, TY + k, 1);
                            }
                            if (MapIndex[TX + j][TY + k] == 0 && MapTakasa[TX + j][TY + k] % 20 == 11)
                            {
                                AddObjec((TX + j) * 30 - (TY + k - 1) * 30 - 32, (TX + j) * 15 + (TY + k - 1) * 15 - MapTakasa[TX + j][TY + k] / 20 * 15 + 3,
                                    71, 126, 64, 12, 11, 0, 4, TX + j, TY + k, 1);
                            }
                            // Remainders 9 and 10 (the value of FUKITYPE_TITLE_GOUKAU) share one
                            // set of arguments, 9 pixels above the lifted base, with X offsets of
                            // -4 and -2 respectively.
                            if (MapIndex[TX + j][TY + k] == 0 && MapTakasa[TX + j][TY + k] % 20 == 9)
                            {
                                AddObjec((TX + j) * 30 - (TY + k - 1) * 30 - 4, (TX + j) * 15 + (TY + k - 1) * 15 - MapTakasa[TX + j][TY + k] / 20 * 15 - 8 - 1,
                                    65, 34 * 3, 5, 32 + 4, 16 + 2, 0, 4, TX + j, TY + k, 1);
                            }
                            if (MapIndex[TX + j][TY + k] == 0 && MapTakasa[TX + j][TY + k] % 20 == FUKITYPE_TITLE_GOUKAU)
                            {
                                AddObjec((TX + j) * 30 - (TY + k - 1) * 30 - 2, (TX + j) * 15 + (TY + k - 1) * 15 - MapTakasa[TX + j][TY + k] / 20 * 15 - 8 - 1,
                                    65, 34 * 3, 5, 32 + 4, 16 + 2, 0, 4, TX + j, TY + k, 1);
                            }
                        }
                    }
                }
            }
            // R_Flag stays 0 when the centre is out of range or no SerchFence entry produced a
            // piece.
            return R_Flag;
        }

        /// <summary>
        /// TIndex selects the road band, and TMode the action: 0 places, 1 removes and 2 only
        /// tests. Any other TMode returns 0 and changes nothing. Modes 0 and 1 retile the
        /// neighbours even when the centre itself was left unchanged.
        /// </summary>
        public int SimMyRoad(int TX, int TY, int TIndex, int TMode)
        {
            //returns 1 if a road can be placed (and places it in mode 0),
            //2 if a road was removed (mode 1)

            int R_Flag = 0;
            // For TIndex 0, C=5 lies in band 0, so MapSame treats every MapData value from 0 to 19
            // as the same road. TIndex 1 gives C=40 and band 40 to 59, and TIndex 2 gives C=60 and
            // band 60 to 79.
            int C = 20 + TIndex * 20;
            if (TIndex == 0)
            {
                C = 5;
            }
            //find if x,y within valid game map
            if (TX >= 2 && TY >= 2 && TX < MapMaxX - 2 && TY < MapMaxY - 2)
            {
                //mode 0 places, mode 2 only checks:
                if (TMode == 0 || TMode == 2)
                {
                    //tile is ground or road, and not already the same kind of road
                    if ((MapIndex[TX][TY] == 0 || MapIndex[TX][TY] == 1) && 
                        (TIndex == 0 && MapData[TX][TY] != C || TIndex > 0 && MapData[TX][TY] / 20 != C / 20))
                    {
                        //and height type is not above 4
                        if (MapTakasa[TX][TY] % 20 <= 4)
                        {
                            // The preceding tile test accepts MapIndex 0 or 1. For TIndex 0 it
                            // rejects only MapData exactly 5, so a plain road tile with another
                            // variant in 0 to 19 passes and is reset to 5. For any other TIndex,
                            // MapData already in C's band is rejected. Mode 2 reaches this point
                            // too and returns 1 without writing.
                            if (TMode == 0)
                            {
                                // The tile starts as the base variant (5, or C itself); the
                                // retiling loop below then replaces it according to its
                                // neighbours.
                                MapIndex[TX][TY] = 1;
                                if (TIndex == 0)
                                {
                                    MapData[TX][TY] = 5;
                                }
                                else
                                {
                                    MapData[TX][TY] = (short)C;
                                }
                            }
                            R_Flag = 1;
                        }
                    }
                }
                //if mode is destroy
                else if (TMode == 1)
                {
                    //and tile is road and (mapdata < 20 or >= 40)
                    if (MapIndex[TX][TY] == 1 && (MapData[TX][TY] < 20 || MapData[TX][TY] >= PINCH_SACLE_PADDING))
                    {
                        // Removal returns the tile to MapIndex 0 with MapData 1. Tiles whose
                        // MapData is 20 to 39 fail the test and stay as they are.
                        MapIndex[TX][TY] = 0;
                        MapData[TX][TY] = 1;
                        R_Flag = 2;
                    }
                }
                // Retiling covers the 3x3 around the centre. Because the centre is limited to 2
                // through MapMax-3, the bounds test always passes. Only tiles in C's band are
                // rewritten, so adjacent roads of other bands keep their variant.
                if (TMode == 0 || TMode == 1)
                {
                    //update road tile pieces in the 9-square
                    for (int j = -1; j <= 1; j++)
                    {
                        for (int k = -1; k <= 1; k++)
                        {
                            if (TX + j >= 0 && TY + k >= 0 && TX + j < MapMaxX - 1 && TY + k < MapMaxY - 1)
                            {
                                // After a removal the centre no longer matches (its MapIndex is
                                // now 0), so only its surviving neighbours are updated.
                                if (MapSame(TX + j, TY + k, 1, C) == 1)
                                {
                                    // The tests for variants 16 and 17 look two tiles away,
                                    // reaching index -1 or MapMax at the extremes. Any exception
                                    // raised inside this block is caught and ignored, and the tile
                                    // keeps whatever value had been written before it.
                                    try
                                    {
                                        // Later matches overwrite earlier ones, so test order sets
                                        // the priority: single-axis neighbours give 4 or 5,
                                        // two-way corners 6 to 9, three-way junctions 12 to 15,
                                        // all four sides 10, and the straight-run patterns 16 and
                                        // 17 are applied last. Example: with road only at y-1 and
                                        // x+1, the value is set to 4, then 5, then 6, and 6 stays.
                                        if (TIndex == 0)
                                        {
                                            if (MapSame(TX + j, TY + k + 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 4;
                                            }
                                            if (MapSame(TX + j, TY + k - 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 4;
                                            }
                                            if (MapSame(TX + j + 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 5;
                                            }
                                            if (MapSame(TX + j - 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 5;
                                            }
                                            if (MapSame(TX + j, TY + k - 1, 1, C) == 1 && MapSame(TX + j + 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 6;
                                            }
                                            if (MapSame(TX + j, TY + k + 1, 1, C) == 1 && MapSame(TX + j - 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 7;
                                            }
                                            if (MapSame(TX + j, TY + k + 1, 1, C) == 1 && MapSame(TX + j + 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 8;
                                            }
                                            if (MapSame(TX + j, TY + k - 1, 1, C) == 1 && MapSame(TX + j - 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 9;
                                            }
                                            if (MapSame(TX + j - 1, TY + k, 1, C) == 1 && MapSame(TX + j + 1, TY + k, 1, C) == 1 && MapSame(TX + j, TY + k + 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 12;
                                            }
                                            if (MapSame(TX + j, TY + k - 1, 1, C) == 1 && MapSame(TX + j, TY + k + 1, 1, C) == 1 && MapSame(TX + j + 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 13;
                                            }
                                            if (MapSame(TX + j - 1, TY + k, 1, C) == 1 && MapSame(TX + j, TY + k + 1, 1, C) == 1 && MapSame(TX + j, TY + k - 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 14;
                                            }
                                            if (MapSame(TX + j - 1, TY + k, 1, C) == 1 && MapSame(TX + j + 1, TY + k, 1, C) == 1 && MapSame(TX + j, TY + k - 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 15;
                                            }
                                            if (MapSame(TX + j + 1, TY + k, 1, C) == 1 && MapSame(TX + j - 1, TY + k, 1, C) == 1 && MapSame(TX + j, TY + k - 1, 1, C) == 1 && MapSame(TX + j, TY + k + 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = 10;
                                            }
                                            // Variant 16 is chosen when the tile has no
                                            // y-neighbours but the road continues two tiles along
                                            // x, with the diagonal at y-1 on that side also road,
                                            // checked toward +x and toward -x. Variant 17 is the
                                            // same along y, with the diagonal at x-1.
                                            if (MapSame(TX + j + 1, TY + k, 1, C) == 1 && MapSame(TX + j + 1, TY + k - 1, 1, C) == 1 && MapSame(TX + j + 2, TY + k, 1, C) == 1
                                                && MapSame(TX + j, TY + k - 1, 1, C) != 1 && MapSame(TX + j, TY + k + 1, 1, C) != 1)
                                            {
                                                MapData[TX + j][TY + k] = 16;
                                            }
                                            if (MapSame(TX + j - 1, TY + k, 1, C) == 1 && MapSame(TX + j - 1, TY + k - 1, 1, C) == 1 && MapSame(TX + j - 2, TY + k, 1, C) == 1
                                                && MapSame(TX + j, TY + k - 1, 1, C) != 1 && MapSame(TX + j, TY + k + 1, 1, C) != 1)
                                            {
                                                MapData[TX + j][TY + k] = 16;
                                            }
                                            if (MapSame(TX + j, TY + k + 1, 1, C) == 1 && MapSame(TX + j - 1, TY + k + 1, 1, C) == 1 && MapSame(TX + j, TY + k + 2, 1, C) == 1
                                                && MapSame(TX + j - 1, TY + k, 1, C) != 1 && MapSame(TX + j + 1, TY + k, 1, C) != 1)
                                            {
                                                MapData[TX + j][TY + k] = 17;
                                            }
                                            if (MapSame(TX + j, TY + k - 1, 1, C) == 1 && MapSame(TX + j - 1, TY + k - 1, 1, C) == 1 && MapSame(TX + j, TY + k - 2, 1, C) == 1
                                                && MapSame(TX + j - 1, TY + k, 1, C) != 1 && MapSame(TX + j + 1, TY + k, 1, C) != 1)
                                            {
                                                MapData[TX + j][TY + k] = 17;
                                            }
                                        }
                                        else
                                        {
                                            // Other bands use offsets from C rather than fixed
                                            // numbers, in the same overwrite order: +0 for
                                            // y-neighbours, +1 for x-neighbours, +4, +5, +6 or +12
                                            // for corners, +8, +9, +10 or +13 for three-way
                                            // junctions, and +2 for all four sides. With C=40, a
                                            // tile with road on all four sides ends as 42. Every
                                            // result stays below C+20, so the tile stays in its
                                            // band for MapSame.
                                            if (MapSame(TX + j, TY + k + 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)C;
                                            }
                                            if (MapSame(TX + j, TY + k - 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)C;
                                            }
                                            if (MapSame(TX + j + 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)(1 + C);
                                            }
                                            if (MapSame(TX + j - 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)(1 + C);
                                            }
                                            if (MapSame(TX + j, TY + k - 1, 1, C) == 1 && MapSame(TX + j + 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)(4 + C);
                                            }
                                            if (MapSame(TX + j, TY + k + 1, 1, C) == 1 && MapSame(TX + j - 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)(5 + C);
                                            }
                                            if (MapSame(TX + j, TY + k + 1, 1, C) == 1 && MapSame(TX + j + 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)(6 + C);
                                            }
                                            if (MapSame(TX + j, TY + k - 1, 1, C) == 1 && MapSame(TX + j - 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)(12 + C);
                                            }
                                            if (MapSame(TX + j - 1, TY + k, 1, C) == 1 && MapSame(TX + j + 1, TY + k, 1, C) == 1 && MapSame(TX + j, TY + k + 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)(8 + C);
                                            }
                                            if (MapSame(TX + j, TY + k - 1, 1, C) == 1 && MapSame(TX + j, TY + k + 1, 1, C) == 1 && MapSame(TX + j + 1, TY + k, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)(9 + C);
                                            }
                                            if (MapSame(TX + j - 1, TY + k, 1, C) == 1 && MapSame(TX + j, TY + k + 1, 1, C) == 1 && MapSame(TX + j, TY + k - 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)(10 + C);
                                            }
                                            if (MapSame(TX + j - 1, TY + k, 1, C) == 1 && MapSame(TX + j + 1, TY + k, 1, C) == 1 && MapSame(TX + j, TY + k - 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)(13 + C);
                                            }
                                            if (MapSame(TX + j + 1, TY + k, 1, C) == 1 && MapSame(TX + j - 1, TY + k, 1, C) == 1 && MapSame(TX + j, TY + k - 1, 1, C) == 1 && MapSame(TX + j, TY + k + 1, 1, C) == 1)
                                            {
                                                MapData[TX + j][TY + k] = (short)(2 + C);
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Mode 2 returns 1 or 0 without touching the map; modes 0 and 1 return 1 or 2 only
            // when the centre itself changed.
            return R_Flag;
        }

        /// <summary>
        /// Returns 1 when the tile's MapIndex equals TIndex and its MapData lies in the same
        /// 20-wide band as TData, with both rounded down to a multiple of 20; otherwise it returns
        /// 0. Example: MapData 47 against TData 40 gives 40 = 40, a match, while against TData 60
        /// it gives 40 vs 60, no match. No bounds check is done here, so callers must pass
        /// coordinates inside the arrays.
        /// </summary>
        public static int MapSame(int TX, int TY, int TIndex, int TData)
        {
            int R_Flag = 0;
            if (MapIndex[TX][TY] == TIndex)
            {
                if (MapData[TX][TY] / 20 * 20 == TData / 20 * 20)
                {
                    R_Flag = 1;
                }
            }
            return R_Flag;
        }
    }
}
