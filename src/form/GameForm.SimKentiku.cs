/*
 * Edits a tile grid held in shared arrays, along with the slot tables for buildings, objects and
 * humans behind it. SimMizu sets a tile to or from index code 2, then re-derives a neighbour-shape
 * code in MapData for every code-2 tile in the surrounding 3x3 block. SimKentiku claims free bill,
 * object and human slots to place a building (mode 0), only checks that they are free (mode 2), or
 * releases them and restores the footprint tiles (mode 1). It then refreshes fences around the
 * footprint and flags objects for refresh. SimChange swaps the type of a placed building, and
 * JobChangeSeiko scores a resident's four parameters against a job's requirements as a clamped
 * percentage.
 */
using System.Collections.Generic;


namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Mode 0 turns a code-0 tile into code 2 only when its MapTakasa value is a multiple of
		/// 20. Mode 1 resets the tile to code 0 with MapData 1 whatever it held. Any other mode
		/// only recomputes shapes.
		/// </summary>
		public void  SimMizu(int TX, int TY, int TMode)
		{
			if (TMode == 0)
			{
				if (MapIndex [TX] [TY] == 0 && MapTakasa [TX] [TY] % 20 == 0)
				{
					MapIndex [TX] [TY] = 2;
					MapData [TX] [TY] = 0;
				}
			}
			else if (TMode == 1)
			{
				MapIndex [TX] [TY] = 0;
				MapData [TX] [TY] = 1;
			}
			// When the tile sits two cells in from an edge, the border cell beyond it is also set
			// to code 2, so the edge strip follows its inner neighbour; this runs in every mode,
			// mode 1 included.
			if (TX == 2)
			{
				MapIndex [TX - 1] [TY] = 2;
			}
			if (TY == 2)
			{
				MapIndex [TX] [TY - 1] = 2;
			}
			if (TX == MapMaxX - 3)
			{
				MapIndex [TX + 1] [TY] = 2;
			}
			if (TY == MapMaxY - 3)
			{
				MapIndex [TX] [TY + 1] = 2;
			}
			for (int I = - 1; I <= 1; I++)
			{
				for (int J = - 1; J <= 1; J++)
				{
					// Each of the nine cells is reshaped only if it lies within 0..MapMax-2 on
					// both axes, so the last row and column are never reshaped here.
					if (TX + I >= 0 && TY + J >= 0 && TX + I < MapMaxX - 1 && TY + J < MapMaxY - 1)
					{
						if (MapIndex [TX + I] [TY + J] == 2)
						{
							// The shape code starts at 0 and at most one test below matches,
							// chosen by which neighbours are also code 2 (up is TY-1, down is
							// TY+1): none gives 1, up+down 2, left+right 3, right 4, left 5, down
							// 6, up 7, left+down 8, right+up 9, right+down the
							// FUKITYPE_TITLE_GOUKAU constant, left+up 11, all but left 12, all but
							// up 13, all but down 14, all but right 15; all four leave 0.
							MapData [TX + I] [TY + J] = 0;
							if (MapIndex [TX + I - 1] [TY + J] != 2 && MapIndex [TX + I + 1] [TY + J] != 2 && MapIndex [TX + I] [TY + J - 1] != 2 && MapIndex [TX + I] [TY + J + 1] != 2)
							{
								MapData [TX + I] [TY + J] = 1;
							}
							if (MapIndex [TX + I - 1] [TY + J] != 2 && MapIndex [TX + I + 1] [TY + J] != 2 && MapIndex [TX + I] [TY + J - 1] == 2 && MapIndex [TX + I] [TY + J + 1] == 2)
							{
								MapData [TX + I] [TY + J] = 2;
							}
							if (MapIndex [TX + I - 1] [TY + J] == 2 && MapIndex [TX + I + 1] [TY + J] == 2 && MapIndex [TX + I] [TY + J - 1] != 2 && MapIndex [TX + I] [TY + J + 1] != 2)
							{
								MapData [TX + I] [TY + J] = 3;
							}
							if (MapIndex [TX + I - 1] [TY + J] != 2 && MapIndex [TX + I + 1] [TY + J] == 2 && MapIndex [TX + I] [TY + J - 1] != 2 && MapIndex [TX + I] [TY + J + 1] != 2)
							{
								MapData [TX + I] [TY + J] = 4;
							}
							if (MapIndex [TX + I - 1] [TY + J] == 2 && MapIndex [TX + I + 1] [TY + J] != 2 && MapIndex [TX + I] [TY + J - 1] != 2 && MapIndex [TX + I] [TY + J + 1] != 2)
							{
								MapData [TX + I] [TY + J] = 5;
							}
							if (MapIndex [TX + I - 1] [TY + J] != 2 && MapIndex [TX + I + 1] [TY + J] != 2 && MapIndex [TX + I] [TY + J - 1] != 2 && MapIndex [TX + I] [TY + J + 1] == 2)
							{
								MapData [TX + I] [TY + J] = 6;
							}
							if (MapIndex [TX + I - 1] [TY + J] != 2 && MapIndex [TX + I + 1] [TY + J] != 2 && MapIndex [TX + I] [TY + J - 1] == 2 && MapIndex [TX + I] [TY + J + 1] != 2)
							{
								MapData [TX + I] [TY + J] = 7;
							}
							if (MapIndex [TX + I - 1] [TY + J] == 2 && MapIndex [TX + I + 1] [TY + J] != 2 && MapIndex [TX + I] [TY + J - 1] != 2 && MapIndex [TX + I] [TY + J + 1] == 2)
							{
								MapData [TX + I] [TY + J] = 8;
							}
							if (MapIndex [TX + I - 1] [TY + J] != 2 && MapIndex [TX + I + 1] [TY + J] == 2 && MapIndex [TX + I] [TY + J - 1] == 2 && MapIndex [TX + I] [TY + J + 1] != 2)
							{
								MapData [TX + I] [TY + J] = 9;
							}
							if (MapIndex [TX + I - 1] [TY + J] != 2 && MapIndex [TX + I + 1] [TY + J] == 2 && MapIndex [TX + I] [TY + J - 1] != 2 && MapIndex [TX + I] [TY + J + 1] == 2)
							{
								MapData [TX + I] [TY + J] = FUKITYPE_TITLE_GOUKAU;
							}
							if (MapIndex [TX + I - 1] [TY + J] == 2 && MapIndex [TX + I + 1] [TY + J] != 2 && MapIndex [TX + I] [TY + J - 1] == 2 && MapIndex [TX + I] [TY + J + 1] != 2)
							{
								MapData [TX + I] [TY + J] = 11;
							}
							if (MapIndex [TX + I - 1] [TY + J] != 2 && MapIndex [TX + I + 1] [TY + J] == 2 && MapIndex [TX + I] [TY + J - 1] == 2 && MapIndex [TX + I] [TY + J + 1] == 2)
							{
								MapData [TX + I] [TY + J] = 12;
							}
							if (MapIndex [TX + I - 1] [TY + J] == 2 && MapIndex [TX + I + 1] [TY + J] == 2 && MapIndex [TX + I] [TY + J - 1] != 2 && MapIndex [TX + I] [TY + J + 1] == 2)
							{
								MapData [TX + I] [TY + J] = 13;
							}
							if (MapIndex [TX + I - 1] [TY + J] == 2 && MapIndex [TX + I + 1] [TY + J] == 2 && MapIndex [TX + I] [TY + J - 1] == 2 && MapIndex [TX + I] [TY + J + 1] != 2)
							{
								MapData [TX + I] [TY + J] = 14;
							}
							if (MapIndex [TX + I - 1] [TY + J] == 2 && MapIndex [TX + I + 1] [TY + J] != 2 && MapIndex [TX + I] [TY + J - 1] == 2 && MapIndex [TX + I] [TY + J + 1] == 2)
							{
								MapData [TX + I] [TY + J] = 15;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Passes the text to kairo.unity.util.Log.Info with null as the second argument.
		/// </summary>
		public static void  Print(string str)
		{
			kairo.unity.util.Log.Info(str, null);
		}

		/// <summary>
		/// Returns the new bill slot on a successful mode 0 build, -1 on a failed build or failed
		/// mode 2 check, and 0 on a passing mode 2 check or in mode 1. TKansei 1 skips construction
		/// time and the fence pass. THanten is copied into ObjecHanten of the main and extra
		/// objects.
		/// </summary>
		public static int SimKentiku(int TPoint, int TX, int TY, int TMode, int TKansei, int THanten)
		{
			
			int flrtn = 0;
			int I;
			int J;
			// TSX, TSY and KTH default to the given tile with shape 0, so when nothing is built or
			// removed, the fence pass below still runs on that one tile.
			int TSX = TX;
			int TSY = TY;
			int KTH = 0;
			//建物建設
			if (TMode == 0 || TMode == 2)
			{
                // While the first resident from the Sys* setup is pending, the requested building
                // point is replaced by the one stored for it.
                if (SysZyuminOn == 1 && ZyuminNewPoint == 1)
                {
					Print("第一転入者を追加");
                    TPoint = SysZyuminKentikuPoint;
                }

				// KENORE is how many object slots the building needs: one, plus one per
				// KenPlusPoint entry equal to TPoint among the first KenPlusMax. Shapes 1 and 2
				// need at least two. Example: shape 1 with no entries gives 2; with two entries it
				// gives 3.
				int KENORE = 1;
				int[] OBJECNM = new int[BillPlusObjec[0].Length];
				int OBJNMSU = 0;
				int TJUNIN = 0;
				// KentikuMode 1 marks a type that also needs a free human slot and a resident.
				if (KentikuMode[KentikuPointIndex[TPoint]] == 1)
				{
					TJUNIN = 1;
				}
				
				for (I = 0; I < OBJECNM.Length; I++)
				{
					OBJECNM[I] = -1;
				}
				for (I = 0; I < KenPlusMax; I++)
				{
					if (TPoint == KenPlusPoint[I])
					{
						KENORE++;
					}
				}
				if (KentikuKatati[KentikuPointIndex[TPoint]] == 1 || KentikuKatati[KentikuPointIndex[TPoint]] == 2)
				{
					if (KENORE <= 1)
					{
						KENORE = 2;
					}
				}
				// BillIndex and HumanIndex are shared fields, so they keep the found slots, or -1,
				// even when the build fails or mode 2 is only checking.
				BillIndex = - 1;

				for (I = 0; I < BillEnabled.Length; I++)
				{
					if (BillEnabled [I] == 0)
					{
						BillIndex = I;
						break;
					}
				}
				HumanIndex = - 1;
				if (TJUNIN == 1)
				{
					
					for (I = 0; I < HumanTime.Length; I++)
					{
						if (HumanEnabled[I] == 0)
						{
							HumanIndex = I;
							break;
						}
					}
				}
				// Reservation runs on a copy of ObjecEnabled, so picking KENORE distinct free
				// slots changes nothing if the build fails. OBJECNM[0] becomes the main object and
				// the rest become extras.
				int[] TOBJECENA = new int[ObjecMem];
				for (I = 0; I < ObjecEnabled.Length; I++)
				{
					TOBJECENA [I] = ObjecEnabled[I];
				}

				for (J = 0; J < KENORE; J++)
				{
					for (I = 0; I < ObjecEnabled.Length; I++)
					{
						if (TOBJECENA [I] == 0)
						{
							TOBJECENA [I] = 1;
							OBJECNM [OBJNMSU] = I;
							OBJNMSU++;
							break;
						}
					}
				}
                // Mode 2 never enters this branch, so it claims no slots.
                if (BillIndex >= 0 && OBJNMSU >= KENORE && (TJUNIN == 0 || (TJUNIN == 1 && HumanIndex >= 0)) && TMode == 0)
				{
					ObjecIndex = OBJECNM [0];
					flrtn = BillIndex;
					BillEnabled [BillIndex] = 1;
					BillPointX [BillIndex] = (short) TX;
					BillPointY [BillIndex] = (short) TY;
					BillKentiku [BillIndex] = KentikuPointIndex[TPoint];
					TSX = BillPointX [BillIndex];
					TSY = BillPointY [BillIndex];
					KTH = KentikuKatati[BillKentiku[BillIndex]];
					if (KentikuMode[BillKentiku[BillIndex]] == 2)
					{
						// The number is the type's counter plus one, read before the increment:
						// with KentikuNumber 0, the building gets 1 and the counter becomes 1.
						// KentikuMode 2 uses the first format string; other modes use the second.
						BillName[BillIndex] = form.GameForm.LT("<0>号店", KentikuNumber[BillKentiku[BillIndex]] + 1);
					}
					else
					{
						BillName[BillIndex] = form.GameForm.LT("その<0>", KentikuNumber[BillKentiku[BillIndex]] + 1);
					}
					BillTimeDay[BillIndex] = TimeDay;
					KentikuNumber[BillKentiku[BillIndex]]++;
					BillObjec [BillIndex] = (short) ObjecIndex;
					BillGraph [BillIndex] = (short) KentikuGraph[KentikuPointIndex[TPoint]];
					BillHuman [BillIndex] = (short) HumanIndex;
					for (I = 0; I < ObjecFukidasiTime[ObjecIndex].Length; I++)
					{
						ObjecFukidasiTime[ObjecIndex][I] = 0;
						ObjecFukidasiIndex[ObjecIndex][I] = 0;
						ObjecFukidasiNow[ObjecIndex][I] = 0;
						ObjecFukidasiPlus[ObjecIndex][I] = 0;
					}
					BillRieki [BillIndex] = 0;
					BillUriage [BillIndex] = 0;
					BillRaikyaku [BillIndex] = 0;
					BillBonus [BillIndex] = 0;
					BillWaitMax [BillIndex] = 0;
					BillMeet [BillIndex] = 0;
					BillItemKaisu [BillIndex] = 0;
					BillTime [BillIndex] = 0;
					BillInNow [BillIndex] = 0;
					BillInMax [BillIndex] = KentikuInMax[KentikuPointIndex[TPoint]];
					// A type with zero KouziTime, or a TKansei call, starts at BillKouzi 1 with
					// BillTime 250. Otherwise the bill starts at BillKouzi 4 with BillTime 0.
					if (KentikuKouziTime[KentikuPointIndex[TPoint]] == 0 || TKansei == 1)
					{
						BillKouzi [BillIndex] = 1;
						BillTime [BillIndex] = 250;
					}
					else
					{
						BillKouzi [BillIndex] = 4;
						BillTime [BillIndex] = 0;
					}
					ObjecEnabled [ObjecIndex] = 1;
					ObjecVisible [ObjecIndex] = 1;
					ObjecTakasa [ObjecIndex] = 0;
					ObjecBill [ObjecIndex] = (short) BillIndex;
					ObjecHanten [ObjecIndex] = (sbyte) THanten;
					ObjecKentiku [ObjecIndex] = KentikuPointIndex[TPoint];
					ObjecSyurui [ObjecIndex] = 2;
					int TAA = 0;

					BillPlusObjecMax [BillIndex] = 0;
					// Shapes 1 and 2 take OBJECNM[1] as their first extra, hidden and with
					// ObjecSyurui 2 like the main object. TAA is BillPlusObjecMax+1 because
					// OBJECNM[0] is the main object.
					if (KentikuKatati[KentikuPointIndex[TPoint]] == 1 || KentikuKatati[KentikuPointIndex[TPoint]] == 2)
					{
						TAA = BillPlusObjecMax[BillIndex] + 1;
						BillPlusObjec [BillIndex] [BillPlusObjecMax [BillIndex]] = (short) OBJECNM [TAA];
						BillPlusObjecMax [BillIndex]++;
						ObjecEnabled [OBJECNM [TAA]] = 1;
						ObjecHanten [OBJECNM [TAA]] = ObjecHanten [ObjecIndex];
						ObjecVisible [OBJECNM [TAA]] = 0;
						ObjecKentiku [OBJECNM [TAA]] = (sbyte) KentikuPointIndex[TPoint];
						ObjecSyurui [OBJECNM [TAA]] = 2;
						ObjecBill [OBJECNM [TAA]] = (short) BillIndex;
					}
					SetBillKouzi(BillIndex);
					// Remaining extras fill up to KENORE-1 entries with ObjecSyurui 1. Example:
					// shape 1 with KENORE 3 adds OBJECNM[1] above, then this loop runs once (I=1)
					// to add OBJECNM[2]. Shape 0 with KENORE 2 starts at 0 and adds OBJECNM[1].
					if (KENORE > 1)
					{
						for (I = BillPlusObjecMax[BillIndex]; I < KENORE - 1; I++)
						{
							TAA = BillPlusObjecMax[BillIndex] + 1;
							BillPlusObjec[BillIndex][BillPlusObjecMax[BillIndex]] = (short)OBJECNM[TAA];
							BillPlusObjecMax[BillIndex]++;
							ObjecEnabled[OBJECNM[TAA]] = 1;
							ObjecHanten[OBJECNM[TAA]] = ObjecHanten[ObjecIndex];
							ObjecVisible[OBJECNM[TAA]] = 0;
							ObjecKentiku[OBJECNM[TAA]] = (sbyte)KentikuPointIndex[TPoint];
							ObjecSyurui[OBJECNM[TAA]] = 1;
							ObjecBill[OBJECNM[TAA]] = (short)BillIndex;
						}
					}

					// ObjecMax becomes one past the highest enabled object slot, so it covers the
					// slots just claimed.
					for (I = 0; I < ObjecEnabled.Length; I++)
					{
						if (ObjecEnabled [I] > 0)
						{
							ObjecMax = I + 1;
						}
					}
					if ((BillIndex + 1) > BillMax)
					{
						BillMax = BillIndex + 1;
					}
					// Candidates are residents in state 2 with rank at most 5 that sit within 20
					// of resident 0 on all four current parameters. If resident 0 has 50 in a
					// parameter, a candidate needs 30 to 70 there.
					if (TJUNIN == 1)
					{
						ListMax = 0;
						for (I = 0; I < ZyuminMax; I++)
						{
							if (ZyuminEnabled[I] == 2 && ZyuminRank[I] <= 5)
							{
								if (ZyuminParaNow_[I][0] >= ZyuminParaNow_[0][0] - 20 && ZyuminParaNow_[I][0] <= ZyuminParaNow_[0][0] + 20 && ZyuminParaNow_[I][1] >= ZyuminParaNow_[0][1] - 20 && ZyuminParaNow_[I][1] <= ZyuminParaNow_[0][1] + 20 && ZyuminParaNow_[I][2] >= ZyuminParaNow_[0][2] - 20 && ZyuminParaNow_[I][2] <= ZyuminParaNow_[0][2] + 20 && ZyuminParaNow_[I][3] >= ZyuminParaNow_[0][3] - 20 && ZyuminParaNow_[I][3] <= ZyuminParaNow_[0][3] + 20)
								{
									List[ListMax++] = I;
								}
							}
						}
                        // With no close match, or whenever Rndm(10) returns 0, the list is rebuilt
                        // from every eligible resident regardless of parameters.
                        if (ListMax == 0 || Rndm(10) == 0)
						{
							ListMax = 0;
							for (I = 0; I < ZyuminMax; I++)
							{
								if (ZyuminEnabled[I] == 2 && ZyuminRank[I] <= 5)
								{
									List[ListMax++] = I;
								}
							}
						}
						// A pending first resident bypasses the list and is taken from
						// ZyuminPointIndex. AddHuman's result is the human slot used for the
						// overrides below.
						if (ListMax > 0 || ZyuminNewPoint >= 1)
						{
							int k = 0;
							if (ZyuminNewPoint == 0)  //普通の住民の追加
							{
								k = List[Rndm(ListMax)];
							}
							else if (ZyuminNewPoint > 0) //第一住民はこちらの方法で文法的に仕方なく。
							{
								k = ZyuminPointIndex[ZyuminNewPoint];
							}
							int AddResult = AddHuman(k, BillIndex);
							if (k == 0) //第一住民の場合
							{
								// Resident 0's name, face, body, job, walk length and parameters,
								// and the new human's walk item and cars, are overwritten from the
								// Sys* setup. That job is enabled, and JobHakkenNew is set to 1
								// unless it is already 2 or more.
								if (SysZyuminOn == 1) //第一住民の作成を読み込んでいる場合
								{
									ZyuminName[0] = SysZyuminName;
									ZyuminFace[0] = (short)SysZyuminFace;
									ZyuminBody[0] = (short)SysZyuminBody;
									ZyuminJobIndex[0] = (sbyte)SysZyuminJob;
									HumanWalkPItem[AddResult] = (sbyte)SysZyuminWalkItem;
									ZyuminWalkLong[0] = (sbyte)SysZyuminWalkLong;
									for (I = 0; I < SysZyuminHaveCar.Length; I++)
									{
										HumanHaveCar[AddResult][I] = (sbyte)SysZyuminHaveCar[I];
									}
									for (I = 0; I < 4; I++)
									{
										ZyuminParaNow_[0][I] = (sbyte)SysZyuminPara[I];
										ZyuminParaMoto[0][I] = (sbyte)SysZyuminKizyunPara[I];
									}
									JobEnabled[ZyuminJobIndex[0]] = 1;
									if (JobHakkenNew[ZyuminJobIndex[0]] < 2)
									{
										JobHakkenNew[ZyuminJobIndex[0]] = 1;
									}
								}
							}
						}
						else
						{
							Print("住民追加のｴﾗｰでござる");
						}
						// The pending-first-resident flag is cleared only on builds that needed a
						// resident.
						ZyuminNewPoint = 0;
					}
					// Footprint tiles get code 3 with the bill slot in MapData, so removal can
					// find the bill from any of them. Shape 1 adds TX-1, shape 2 adds TY-1, and
					// shape 3 fills the 2x2 block toward lower X and Y.
					MapIndex[TX][TY] = 3;
					MapData[TX][TY] = (short)BillIndex;
					if (KentikuKatati[BillKentiku[BillIndex]] == 1)
					{
						MapIndex[TX - 1][TY] = 3;
						MapData[TX - 1][TY] = (short)BillIndex;
					}
					else if (KentikuKatati[BillKentiku[BillIndex]] == 2)
					{
						MapIndex[TX][TY - 1] = 3;
						MapData[TX][TY - 1] = (short)BillIndex;
					}
					else if (KentikuKatati[BillKentiku[BillIndex]] == 3)
					{
						MapIndex[TX - 1][TY] = 3;
						MapData[TX - 1][TY] = (short)BillIndex;
						MapIndex[TX][TY - 1] = 3;
						MapData[TX][TY - 1] = (short)BillIndex;
						MapIndex[TX - 1][TY - 1] = 3;
						MapData[TX - 1][TY - 1] = (short)BillIndex;
					}
				}
				else
				{
					// Mode 0 failures report the first missing resource in this order; a missing
					// human slot falls under the generic message.
					if (TMode == 0)
					{
						if (BillIndex < 0)
						{
							AddMessage(1, - 1, "これ以上建物を追加できません");
						}
						else if (OBJNMSU < KENORE)
						{
							AddMessage(1, - 1, "ｵﾌﾞｼﾞｪｸﾄ数の限界です");
						}
						else
						{
							AddMessage(1, - 1, "建築失敗");
						}
					}
					flrtn = - 1;
					// A failed mode 2 check reports success (0) whenever a bill and enough objects
					// are free, plus a human slot when the building needs a resident.
					if (TMode == 2 && BillIndex >= 0 && OBJNMSU >= KENORE && (TJUNIN == 0 || HumanIndex >= 0))
					{
						flrtn = 0;
					}
				}
			}
			else if (TMode == 1)
			{
				// Any footprint tile holds its bill slot, and clearing uses the stored
				// BillPointX/Y anchor rather than TX,TY. A tile not coded 3 removes nothing.
				if (MapIndex[TX][TY] == 3)
				{
					BillIndex = MapData[TX][TY];
					// The extras count is capped at 1 for shapes 1 and 2 and at 3 for shape 3
					// before those objects are released below.
					if (KentikuKatati[BillKentiku[BillIndex]] == 1 || KentikuKatati[BillKentiku[BillIndex]] == 2)
					{
						if (BillPlusObjecMax[BillIndex] > 1)
						{
							BillPlusObjecMax[BillIndex] = 1;
						}
					}
					else if (KentikuKatati[BillKentiku[BillIndex]] == 3)
					{
						if (BillPlusObjecMax[BillIndex] > 3)
						{
							BillPlusObjecMax[BillIndex] = 3;
						}
					}
					TSX = BillPointX[BillIndex];
					TSY = BillPointY[BillIndex];
					KTH = KentikuKatati[BillKentiku[BillIndex]];
					// Jobs pointing at this bill are detached by setting them to -1.
					for (I = 0; I < JobBill.Length; I++)
					{
						if (JobBill[I] == BillIndex)
						{
							JobBill[I] = - 1;
						}
					}
					if (BillPlusObjecMax[BillIndex] > 0)
					{
						for (I = 0; I < BillPlusObjecMax[BillIndex]; I++)
						{
							ObjecEnabled[BillPlusObjec[BillIndex][I]] = 0;
							for (J = 0; J < ObjecFukidasiTime[BillPlusObjec[BillIndex][I]].Length; J++)
							{
								ObjecFukidasiTime[BillPlusObjec[BillIndex][I]][J] = 0;
								ObjecFukidasiIndex[BillPlusObjec[BillIndex][I]][J] = 0;
								ObjecFukidasiNow[BillPlusObjec[BillIndex][I]][J] = 0;
								ObjecFukidasiPlus[BillPlusObjec[BillIndex][I]][J] = 0;
							}
						}
					}
					BillPlusObjecMax[BillIndex] = 0;
					for (I = 0; I < ObjecFukidasiTime[BillObjec[BillIndex]].Length; I++)
					{
						ObjecFukidasiTime[BillObjec[BillIndex]][I] = 0;
						ObjecFukidasiIndex[BillObjec[BillIndex]][I] = 0;
						ObjecFukidasiNow[BillObjec[BillIndex]][I] = 0;
						ObjecFukidasiPlus[BillObjec[BillIndex]][I] = 0;
					}
					// Cleared tiles return to code 0 with MapData 1, the same values SimMizu mode
					// 1 writes.
					MapIndex[BillPointX[BillIndex]][BillPointY[BillIndex]] = 0;
					MapData[BillPointX[BillIndex]][BillPointY[BillIndex]] = 1;
					if (KentikuKatati[BillKentiku[BillIndex]] == 1)
					{
						MapIndex[BillPointX[BillIndex] - 1][BillPointY[BillIndex]] = 0;
						MapData[BillPointX[BillIndex] - 1][BillPointY[BillIndex]] = 1;
					}
					else if (KentikuKatati[BillKentiku[BillIndex]] == 2)
					{
						MapIndex[BillPointX[BillIndex]][BillPointY[BillIndex] - 1] = 0;
						MapData[BillPointX[BillIndex]][BillPointY[BillIndex] - 1] = 1;
					}
					else if (KentikuKatati[BillKentiku[BillIndex]] == 3)
					{
						MapIndex[BillPointX[BillIndex] - 1][BillPointY[BillIndex]] = 0;
						MapData[BillPointX[BillIndex] - 1][BillPointY[BillIndex]] = 1;
						MapIndex[BillPointX[BillIndex]][BillPointY[BillIndex] - 1] = 0;
						MapData[BillPointX[BillIndex]][BillPointY[BillIndex] - 1] = 1;
						MapIndex[BillPointX[BillIndex] - 1][BillPointY[BillIndex] - 1] = 0;
						MapData[BillPointX[BillIndex] - 1][BillPointY[BillIndex] - 1] = 1;
					}
					BillEnabled[BillIndex] = 0;
					ObjecEnabled[BillObjec[BillIndex]] = 0;
					ObjecHanten[BillObjec[BillIndex]] = 0;
					// Every enabled human whose home is this bill is deleted.
					for (I = 0; I < HumanMax; I++)
					{
						if (HumanEnabled[I] > 0 && HumanHome[I] == BillIndex)
						{
							DelHuman(I);
						}
					}
					if (BillPlusObjecMax[BillIndex] > 0)
					{
						for (I = 0; I < BillPlusObjecMax[BillIndex]; I++)
						{
							ObjecEnabled[BillPlusObjec[BillIndex][I]] = 0;
						}
					}
					BillPlusObjecMax[BillIndex] = 0;
				}
			}
			// Fences are refreshed on the anchor and the shape's footprint after builds, failed
			// builds and removals, but not in mode 2 or on a TKansei call.
			if (TMode != 2 && TKansei == 0)
			{
				SimFence(TSX, TSY, 0, 0);
				if (KTH == 1)
				{
					SimFence(TSX - 1, TSY, 0, 0);
				}
				else if (KTH == 2)
				{
					SimFence(TSX, TSY - 1, 0, 0);
				}
				else if (KTH == 3)
				{
					SimFence(TSX - 1, TSY, 0, 0);
					SimFence(TSX, TSY - 1, 0, 0);
					SimFence(TSX - 1, TSY - 1, 0, 0);
				}
			}
			ObjecRefresh = 1;

			return flrtn;
		}

		/// <summary>
		/// Switches a placed bill to another type and restarts it at BillKouzi 4 with BillTime 0,
		/// then calls SetBillKouzi and CallFuki on the bill's main object. Footprint and object
		/// slots are left unchanged.
		/// </summary>
		public void SimChange(int TBillIndex, int TKentikuIndex)
		{
			
			BillKentiku [TBillIndex] = (short) TKentikuIndex;
			BillKouzi [TBillIndex] = 4;
			BillTime [TBillIndex] = 0;
			BillGraph [TBillIndex] = (short) KentikuGraph[BillKentiku[TBillIndex]];
			SetBillKouzi(TBillIndex);
			ObjecRefresh = 1;
			CallFuki(0, 23, 0, 50, BillObjec[TBillIndex]);
		}

		//ヒトとジョバンを入れると成功率(%)を返してくれます
		public static int JobChangeSeiko(int THuman, int TJob)
		{
			
			int flrtn = 0;
			int I;
			
			// TZ counts parameters reaching 84% of the job's requirement, using integer division:
			// a requirement of 50 needs 42.
			int TZ = 0;
			
			for (I = 0; I < 4; I++)
			{
				if (ZyuminParaNow(HumanZyumin[THuman], I) >= JobByte[TJob][I] * 84 / 100)
				{
					TZ++;
				}
			}
			
			// Each parameter adds 19 when it is at least 20 above the requirement, 15 at or above
			// it, 7 at 60% or more, and 5 otherwise. With the 3 added after, the sum lies between
			// 23 and 79.
			for (I = 0; I < 4; I++)
			{
				if (ZyuminParaNow(HumanZyumin[THuman], I) >= JobByte[TJob][I] + 20)
				{
					flrtn += 19;
				}
				else if (ZyuminParaNow(HumanZyumin[THuman], I) >= JobByte[TJob][I])
				{
					flrtn += 15;
				}
				else if (ZyuminParaNow(HumanZyumin[THuman], I) >= JobByte[TJob][I] * 60 / 100)
				{
					flrtn += 7;
				}
				else
				{
					flrtn += 5;
				}
			}
			
			flrtn += 3;
			// The summed score is kept only when all four parameters reach 84%; fewer give fixed
			// values, and TZ 2 uses the FUKITYPE_TITLE_GOUKAU constant. Example: a requirement of
			// 50 with parameters 70, 55, 45 and 43 passes 42 four times and scores 19+15+7+7+3 =
			// 51.
			if (TZ == 0)
			{
				flrtn = 0;
			}
			else if (TZ == 1)
			{
				flrtn = 5;
				
			}
			else if (TZ == 2)
			{
				flrtn = FUKITYPE_TITLE_GOUKAU;
				
			}
			else if (TZ == 3)
			{
				flrtn = 15;
				
			}
			
			// The clamp lifts the TZ 0 result from 0 to 5, so every result lies in 5..95.
			if (flrtn < 5)
			{
				flrtn = 5;
			}
			if (flrtn > 95)
			{
				flrtn = 95;
			}
			
			return flrtn;
		}
	}
}
