
/*
 * Two searches run here, both driven by who lives in the town and what stands on the map.
 * SerchJobChange looks at the tiles around one resident's workplace and counts the specialties and
 * building kinds of finished buildings there. It scores every job against that resident's stats,
 * pay and the town's funds, then keeps the jobs whose neighbourhood rule is met and unlocks one of
 * them at random. If no job qualifies, it walks the first five jobs and may switch the resident to
 * a better-paid one instead. SerchNewTaikai counts residents by job point, moves each qualifying
 * taikai from state 1 to state 2 and announces the first one moved.
 */
namespace form
{
	public partial class GameForm:MyFormBase
	{
		/// <summary>
		/// Reads HumanBill, the map arrays and the resident's stats, and writes JobEnabled,
		/// JobHakkenNew, JobBill, HumanNextFuki and EventCall[28]; the fallback branch can also
		/// rewrite ZyuminJobIndex for the resident.
		/// </summary>
		public void SerchJobChange(int t)
		{
			int newsIndex = 0;
			int i = 0;
			int j = 0;
			// Both tallies are indexed by category values (SenmonPoint and KentikuPoint), not by
			// the raw specialty slot or building index, so the rules below test categories.
			int[] senmonCount = new int[SenmonMem];
			int[] kentikuCount = new int[KentikuMem];
			int areaX = 0;
			int areaY = 0;
			// The starting footprint comes from KentikuKatati: shape 1 adds a column to the left,
			// 2 adds a row above, and 3 adds both.
			int areaWidth = 3;
			int areaHeight = 3;
			// A negative HumanBill means t has no workplace, so the area stays at the 3x3 origin
			// and no rule tests the workplace's own type.
			int billIndex = HumanBill[t];
			if (0 <= billIndex)
			{
				if (KentikuKatati[BillKentiku[billIndex]] == 0)
				{
					areaX = BillPointX[billIndex];
					areaY = BillPointY[billIndex];
				}
				else if (KentikuKatati[BillKentiku[billIndex]] == 1)
				{
					areaX = BillPointX[billIndex] - 1;
					areaY = BillPointY[billIndex];
					areaWidth++;
				}
				else if (KentikuKatati[BillKentiku[billIndex]] == 2)
				{
					areaX = BillPointX[billIndex];
					areaY = BillPointY[billIndex] - 1;
					areaHeight++;
				}
				else if (KentikuKatati[BillKentiku[billIndex]] == 3)
				{
					areaX = BillPointX[billIndex] - 1;
					areaY = BillPointY[billIndex] - 1;
					areaWidth++;
					areaHeight++;
				}
			}
			// Grows the footprint by one tile on every side; with the loop starting at areaX-1, a
			// shape-0 workplace at x=px scans the five columns px-2 to px+2.
			areaX--;
			areaY--;
			areaWidth += 2;
			areaHeight += 2;
			// A workplace whose kind value is 85 gets two more rings, so a shape-0 one at px scans
			// px-4 to px+4; the index guard keeps a resident with no workplace from indexing with
			// -1.
			if (0 <= billIndex && KentikuPoint[BillKentiku[billIndex]] == 85)
			{
				areaX--;
				areaY--;
				areaWidth += 2;
				areaHeight += 2;
				areaX--;
				areaY--;
				areaWidth += 2;
				areaHeight += 2;
			}
			// The loop covers exactly areaWidth by areaHeight tiles offset by one; with no
			// workplace the range is -2..2 on each axis, and the border test then lets only tile
			// (2,2) through.
			int mapX = areaX - 1;
			int mapY, bill;
			for (; mapX < areaX + areaWidth - 1; mapX++)
			{
				mapY = areaY - 1;
				for (; mapY < areaY + areaHeight - 1; mapY++)
				{
					// Skips the two-tile map border, which also keeps MapIndex and MapData reads
					// inside the arrays.
					if (mapX >= 2 && mapY >= 2 && mapX < MapMaxX - 2 && mapY < MapMaxY - 2)
					{
						// Only tiles of type 3 are read, and for them MapData holds a building
						// index.
						if (MapIndex[mapX][mapY] == 3)
						{
							bill = MapData[mapX][mapY];
							// Buildings with a nonzero BillKouzi are left out of both tallies.
							if (BillKouzi[bill] == 0)
							{
								i = 0;
								for (; i < SenmonMax; i++)
								{
									// Each specialty slot with a positive value adds one to its
									// category, so one building can feed several specialty counts.
									if (0 < BillSenmon[bill][i])
									{
										senmonCount[SenmonPoint[i]]++;
									}
								}
								kentikuCount[KentikuPoint[BillKentiku[bill]]]++;
							}
						}
					}
				}
			}
			int candidateCount = 0;
			int[] candidates = new int[KentikuMem];
			i = 0;
			for (; i < JobMax; i++)
			{
				int score = 0;
				j = 0;
				// Each of the four stats passes when the resident's current value is at least 80%
				// of the job's requirement in integer math; a requirement of 50 gives 40, so 40
				// passes and 39 fails.
				for (; j < 4; j++)
				{
					if (!(JobByte[i][j] * 80 / 100 > ZyuminParaNow(HumanZyumin[t], j)))
					{
						score++;
					}
				}
				// Adds a point when the job pays more than 90% of the current job; at a current
				// pay of 200 the cut-off is 180, so a pay of 181 scores. The resident's own job
				// never scores here.
				if (JobKyuyo[ZyuminJobIndex[HumanZyumin[t]]] * 90 / 100 < JobKyuyo[i])
				{
					if (!(ZyuminJobIndex[HumanZyumin[t]] == i))
					{
						score++;
					}
				}
				// A job needs all five points, or a Rndm(40) result of 0. It also needs funds of
				// at least three times its pay, must differ from the current job and must still be
				// locked.
				if ((5 <= score || Rndm(40) == 0) && Shikin >= JobKyuyo[i] * 3 && ZyuminJobIndex[HumanZyumin[t]] != i && JobEnabled[i] == 0)
				{
					// Each rule below ties one JobIndexPoint entry (5 to 68) to a neighbourhood
					// condition, so a job index that matches none of those entries never becomes a
					// candidate in this branch.
					if (i == JobIndexPoint[5] && (0 < kentikuCount[32] || 0 < kentikuCount[31] || 0 < kentikuCount[41] || 0 < kentikuCount[42]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[6] && (0 < kentikuCount[45] || 0 < kentikuCount[26] || 0 < kentikuCount[41]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[7] && (0 < kentikuCount[26] || 0 < kentikuCount[41] || 0 < kentikuCount[36]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[8] && (0 < kentikuCount[47] || 0 < kentikuCount[43] || 0 < kentikuCount[34] || 0 < kentikuCount[42]))
					{
						candidates[candidateCount++] = i;
					}
					// Some rules join a building test and a specialty test with &&, so both kinds
					// of neighbour must be present.
					if (i == JobIndexPoint[9] && (0 < kentikuCount[45] || 0 < kentikuCount[29]) && 0 < senmonCount[4])
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[10] && 0 < kentikuCount[34] && 0 < kentikuCount[29] && 0 < senmonCount[10])
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[11] && (0 < kentikuCount[4] || 0 < kentikuCount[16] || 0 < kentikuCount[18] || 0 < kentikuCount[21] || 0 < kentikuCount[11] || 0 < kentikuCount[17] || 0 < kentikuCount[114]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[12] && (0 < kentikuCount[21] || 0 < kentikuCount[48]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[13] && (0 < kentikuCount[16] || 0 < kentikuCount[21] || 0 < kentikuCount[27] || 0 < kentikuCount[19] || 0 < kentikuCount[112]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[14] && (0 < senmonCount[5] || 0 < senmonCount[7]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[15] && (0 < kentikuCount[11] || 0 < senmonCount[5]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[16] && (0 < kentikuCount[30] || 0 < kentikuCount[43] || 0 < kentikuCount[44] || 0 < kentikuCount[31] || 0 < kentikuCount[103] || 0 < senmonCount[11]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[17] && (0 < kentikuCount[31] || 0 < kentikuCount[29] || 0 < kentikuCount[32] || 0 < kentikuCount[42]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[18] && (0 < kentikuCount[34] || 0 < kentikuCount[8] || 0 < kentikuCount[29] || 0 < kentikuCount[50]) && (0 < senmonCount[4] || 0 < senmonCount[10]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[19] && (0 < kentikuCount[4] || 0 < kentikuCount[19] || 0 < kentikuCount[29] || 0 < kentikuCount[28]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[20] && (0 < kentikuCount[34] || 0 < kentikuCount[41] || 0 < kentikuCount[27] || 0 < kentikuCount[37]) && (0 < senmonCount[4] || 0 < senmonCount[6] || 0 < senmonCount[10]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[21] && (0 < senmonCount[4] || 0 < senmonCount[5] || 0 < senmonCount[10]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[22] && 0 < kentikuCount[37] && (0 < senmonCount[10] && 0 < senmonCount[1]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[23] && (0 < kentikuCount[4] || 0 < kentikuCount[8] || 0 < kentikuCount[32] || 0 < kentikuCount[42] || 0 < kentikuCount[43]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[24] && (0 < kentikuCount[30] || 0 < kentikuCount[45] || 0 < kentikuCount[32] || 0 < senmonCount[0]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[25] && (0 < kentikuCount[32] || 0 < senmonCount[2] || 0 < senmonCount[7]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[26] && 0 < kentikuCount[32])
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[27] && (0 < kentikuCount[32] || 0 < kentikuCount[35] || 0 < kentikuCount[6] || 0 < senmonCount[7]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[28] && (0 < kentikuCount[32] || 0 < kentikuCount[45] || 0 < kentikuCount[42] || 0 < senmonCount[0]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[29] && (0 < kentikuCount[30] || 0 < kentikuCount[13] || 0 < kentikuCount[35] || 0 < kentikuCount[40] || 0 < senmonCount[1]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[30] && (0 < kentikuCount[6] || 0 < kentikuCount[44] || 0 < kentikuCount[31] || 0 < kentikuCount[40] || 0 < kentikuCount[36] || 0 < kentikuCount[46]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[31] && (0 < kentikuCount[34] || 0 < kentikuCount[47] || 0 < kentikuCount[44] || 0 < kentikuCount[36]) && 0 < kentikuCount[46])
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[32] && (0 < kentikuCount[44] || 0 < kentikuCount[17]) && (0 < kentikuCount[8] || 0 < kentikuCount[40]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[33] && (0 < kentikuCount[30] || 0 < kentikuCount[44] || 0 < kentikuCount[19]) && 0 < kentikuCount[40])
					{
						candidates[candidateCount++] = i;
					}
					// These rules also test the kind of t's own workplace (67 or 85); the 0 <=
					// HumanBill[t] check comes first so that a resident without a workplace never
					// indexes BillKentiku with -1.
					if (i == JobIndexPoint[34] && 0 <= HumanBill[t] && KentikuPoint[BillKentiku[HumanBill[t]]] == 67 && (0 < kentikuCount[30] && 0 < kentikuCount[8]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[35] && 0 < senmonCount[0])
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[36] && (0 < senmonCount[13] || 0 < senmonCount[3]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[37] && (0 < senmonCount[8] || 0 < senmonCount[9]))
					{
						candidates[candidateCount++] = i;
					}
					// ZaibatuTikaRank limits work as ceilings: a rank of 40 or lower passes here,
					// and later rules tighten this down to 1.
					if (i == JobIndexPoint[38] && (0 < senmonCount[0] || 0 < senmonCount[8] || 0 < senmonCount[13]) && ZaibatuTikaRank <= 40)
					{
						candidates[candidateCount++] = i;
					}
					// Because && binds tighter than ||, the specialty part reads as (senmon 0 and
					// 7) or senmon 9.
					if (i == JobIndexPoint[39] && 0 <= HumanBill[t] && KentikuPoint[BillKentiku[HumanBill[t]]] == 67 && (0 < senmonCount[0] && 0 < senmonCount[7] || 0 < senmonCount[9]) && ZaibatuTikaRank <= 15)
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[40] && 0 <= HumanBill[t] && KentikuPoint[BillKentiku[HumanBill[t]]] == 67 && (0 < kentikuCount[36] || 0 < kentikuCount[41] || 0 < kentikuCount[48]) && 0 < senmonCount[8] && ZaibatuTikaRank <= 6)
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[41] && (0 < kentikuCount[29] || 0 < kentikuCount[50]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[42] && (0 < kentikuCount[42] || 0 < kentikuCount[32]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[43] && 0 < kentikuCount[74])
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[44] && (0 < kentikuCount[49] && 0 < kentikuCount[40]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[45] && (0 < kentikuCount[63] && 0 < kentikuCount[40]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[46] && (0 < kentikuCount[43] || 0 < kentikuCount[44]) && 0 < senmonCount[16])
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[47] && (0 < kentikuCount[45] && 0 < kentikuCount[32]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[48] && (0 < kentikuCount[41] || 0 < kentikuCount[20]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[49] && (0 < kentikuCount[40] || 0 < kentikuCount[46]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[50] && 0 < kentikuCount[46] && 0 < kentikuCount[50] && 0 < senmonCount[15])
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[51] && (0 < kentikuCount[62] || 0 < kentikuCount[78]) && 0 < senmonCount[18])
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[52] && 0 <= HumanBill[t] && KentikuPoint[BillKentiku[HumanBill[t]]] == 67 && 0 < kentikuCount[41] && 0 < kentikuCount[36] && 0 < kentikuCount[72] && 0 < senmonCount[15])
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[53] && 0 <= HumanBill[t] && KentikuPoint[BillKentiku[HumanBill[t]]] == 67 && 0 < kentikuCount[71] && 0 < kentikuCount[34] && 0 < kentikuCount[32] && 0 < senmonCount[19] && ZaibatuTikaRank <= 1)
					{
						candidates[candidateCount++] = i;
					}
					// A threshold of 2 or 3, as here and below, needs several matching buildings
					// in range rather than one.
					if (i == JobIndexPoint[54] && (0 < kentikuCount[19] || 2 <= kentikuCount[8]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[55] && (0 < kentikuCount[32] || 0 < kentikuCount[83]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[56] && 0 <= HumanBill[t] && KentikuPoint[BillKentiku[HumanBill[t]]] == 85)
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[57] && (0 < kentikuCount[45] || 0 < kentikuCount[42]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[58] && 0 < kentikuCount[86] && 0 < kentikuCount[46] && ZaibatuTikaRank <= 2)
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[59] && (0 < kentikuCount[45] || 2 <= kentikuCount[76]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[60] && (0 < kentikuCount[103] || 0 < kentikuCount[41]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[61] && (0 < kentikuCount[111] || 0 < kentikuCount[115]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[62] && (0 < kentikuCount[102] || 0 < kentikuCount[115]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[63] && 3 <= kentikuCount[108] && 3 <= kentikuCount[70])
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[64] && (0 < kentikuCount[42] && 0 < kentikuCount[111]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[65] && (0 < kentikuCount[107] || 0 < kentikuCount[104]))
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[66] && 0 <= HumanBill[t] && KentikuPoint[BillKentiku[HumanBill[t]]] == 85 && (0 < kentikuCount[29] || 0 < kentikuCount[47]) && ZaibatuTikaRank <= 50)
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[67] && 0 <= HumanBill[t] && KentikuPoint[BillKentiku[HumanBill[t]]] == 85 && 0 < kentikuCount[108] && ZaibatuTikaRank <= 5)
					{
						candidates[candidateCount++] = i;
					}
					if (i == JobIndexPoint[68] && 0 <= HumanBill[t] && KentikuPoint[BillKentiku[HumanBill[t]]] == 85 && 0 < kentikuCount[104] && 0 < kentikuCount[107] && ZaibatuTikaRank <= 1)
					{
						candidates[candidateCount++] = i;
					}
				}
			}
			// Picks one candidate uniformly through Rndm, so a job that was added by more than one
			// rule has a proportionally higher chance.
			if (0 < candidateCount)
			{
				i = candidates[Rndm(candidateCount)];
				if (JobEnabled[i] == 0)
				{
					JobEnabled[i] = 1;
					// A JobHakkenNew value of 2 or more is kept, and only lower values are raised
					// to 1.
					if (JobHakkenNew[i] < 2)
					{
						JobHakkenNew[i] = 1;
					}
					// Records the discoverer's workplace, which is -1 when the resident has none.
					JobBill[i] = HumanBill[t];
					// HelpTalk[1] works as a one-shot flag, so event 7 fires only for the first
					// discovery.
					if (HelpTalk[1] == 0)
					{
						HelpTalk[1] = 1;
						AddEvent(7, t, i);
					}
					// HumanNextFuki is set to 50 after a discovery, compared with 39 in the
					// fallback branch.
					HumanNextFuki[t] = 50;
					// The message is built from the resident's name and the job name, joined by a
					// tab, to fill the two placeholders.
					AddMessage(0, -1, MyFormBase.LT("<0>さん『<1>』を発見!!", ZyuminName[HumanZyumin[t]] + "\t" + MyFormBase.LT(JobName[i])));
					EventCall[28] = 0;
				}
			}
			else
			{
				// The fallback takes the first job among indices 0 to 4 that pays more than the
				// current job and whose first stat requirement is met in full, without the 80%
				// allowance, and then stops.
				i = 0;
				for (; i < 5; i++)
				{
					if (JobKyuyo[ZyuminJobIndex[HumanZyumin[t]]] < JobKyuyo[i])
					{
						if (!(ZyuminParaNow(HumanZyumin[t], 0) < JobByte[i][0]))
						{
							// The job is switched only when the current job index is below 4; from
							// index 2, for example, the resident moves to the new job, but from
							// index 4 or higher the job is unlocked while the resident keeps the
							// old one.
							if (ZyuminJobIndex[HumanZyumin[t]] < 4)
							{
								ZyuminJobIndex[HumanZyumin[t]] = (sbyte)i;
								Print(ZyuminName[HumanZyumin[t]] + " " + JobName[ZyuminJobIndex[HumanZyumin[t]]] + "に自動転職");
							}
							HumanNextFuki[t] = 39;
							// This test runs before JobEnabled[i] is set below, so the
							// announcement appears only when the job was still locked.
							if (JobEnabled[i] == 0)
							{
								AddMessage(0, -1, MyFormBase.LT("職業『<0>』を発見!!", MyFormBase.LT(JobName[i])));
								EventCall[28] = 0;
							}
							newsIndex = 41;
							// News item 41 fires once, and only for a job whose JobPoint is 3.
							if (NewsTalk[newsIndex] == 0 && JobPoint[i] == 3)
							{
								NewsTalk[newsIndex] = 1;
								AddEvent(9, newsIndex, t);
							}
							JobEnabled[i] = 1;
							if (JobHakkenNew[i] < 2)
							{
								JobHakkenNew[i] = 1;
							}
							JobBill[i] = HumanBill[t];
							break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Converts a building point value into its index through KentikuPointIndex and returns
		/// that building's enabled state.
		/// </summary>
		public static int KenEnb(int TPoint)
		{
			return KentikuEnabled[KentikuPointIndex[TPoint]];
		}
		
		public static void SerchNewTaikai()
		{
			int i;
			int taikai = 0;
			// A new array is allocated on each call, so the counts reflect only the residents
			// enabled right now, grouped by the JobPoint of each resident's job.
			JobPointMax = new int[JobMem];
			i = 0;
			for (; i < HumanMax; i++)
			{
				if (HumanEnabled[i] == 1)
				{
					JobPointMax[JobPoint[ZyuminJobIndex[HumanZyumin[i]]]]++;
				}
			}
			int highJobCount = 0;
			i = 0;
			for (; i < JobMax; i++)
			{
				// Counts job entries, not residents, whose point is 5 or higher and which have at
				// least one resident on that point value; two such entries make the condition for
				// taikai 3 true.
				if (0 < JobPointMax[JobPoint[i]] && 5 <= JobPoint[i])
				{
					highJobCount++;
				}
			}
			// TList is rebuilt on each call and holds only the taikai moved from state 1 to 2
			// during this call; a taikai already at 2 is not listed again.
			TListMax = 0;
			taikai = 0;
			if (TaikaiEnabled[TaikaiPointIndex[taikai]] == 1)
			{
				if (TownScale >= 0)
				{
					TaikaiEnabled[TaikaiPointIndex[taikai]] = 2;
					TList[TListMax++] = TaikaiPointIndex[taikai];
				}
			}
			taikai = 1;
			if (TaikaiEnabled[TaikaiPointIndex[taikai]] == 1)
			{
				if (TownScale >= 0)
				{
					TaikaiEnabled[TaikaiPointIndex[taikai]] = 2;
					TList[TListMax++] = TaikaiPointIndex[taikai];
				}
			}
			taikai = 2;
			if (TaikaiEnabled[TaikaiPointIndex[taikai]] == 1)
			{
				if (TownScale >= 0)
				{
					TaikaiEnabled[TaikaiPointIndex[taikai]] = 2;
					TList[TListMax++] = TaikaiPointIndex[taikai];
				}
			}
			taikai = 3;
			if (TaikaiEnabled[TaikaiPointIndex[taikai]] == 1)
			{
				if (TownScale >= 0 && highJobCount >= 2)
				{
					TaikaiEnabled[TaikaiPointIndex[taikai]] = 2;
					TList[TListMax++] = TaikaiPointIndex[taikai];
				}
			}
			// The checks run in the order 0, 1, 2, 3, 6, 4, 5, 7, 8, 9, and TList keeps that
			// order.
			taikai = 6;
			if (TaikaiEnabled[TaikaiPointIndex[taikai]] == 1)
			{
				// The JobPointMax tests below need at least one resident on the given job point;
				// taikai 9 needs five residents on point 66.
				if (TownScale >= 0 && JobPointMax[8] > 0)
				{
					TaikaiEnabled[TaikaiPointIndex[taikai]] = 2;
					TList[TListMax++] = TaikaiPointIndex[taikai];
				}
			}
			taikai = 4;
			if (TaikaiEnabled[TaikaiPointIndex[taikai]] == 1)
			{
				if (TownScale >= 0 && JobPointMax[18] > 0)
				{
					TaikaiEnabled[TaikaiPointIndex[taikai]] = 2;
					TList[TListMax++] = TaikaiPointIndex[taikai];
				}
			}
			taikai = 5;
			if (TaikaiEnabled[TaikaiPointIndex[taikai]] == 1)
			{
				if (TownScale >= 0 && JobPointMax[21] > 0 && JobPointMax[21] > 0 && JobPointMax[38] > 0)
				{
					TaikaiEnabled[TaikaiPointIndex[taikai]] = 2;
					TList[TListMax++] = TaikaiPointIndex[taikai];
				}
			}
			taikai = 7;
			if (TaikaiEnabled[TaikaiPointIndex[taikai]] == 1)
			{
				if (TownScale >= 0 && JobPointMax[16] > 0 && JobPointMax[46] > 0)
				{
					TaikaiEnabled[TaikaiPointIndex[taikai]] = 2;
					TList[TListMax++] = TaikaiPointIndex[taikai];
				}
			}
			taikai = 8;
			if (TaikaiEnabled[TaikaiPointIndex[taikai]] == 1)
			{
				if (TownScale >= 0 && JobPointMax[21] > 0 && JobPointMax[32] > 0)
				{
					TaikaiEnabled[TaikaiPointIndex[taikai]] = 2;
					TList[TListMax++] = TaikaiPointIndex[taikai];
				}
			}
			taikai = 9;
			if (TaikaiEnabled[TaikaiPointIndex[taikai]] == 1)
			{
				if (TownScale >= 0 && JobPointMax[66] >= 5 && JobPointMax[58] > 0 && JobPointMax[55] > 0)
				{
					TaikaiEnabled[TaikaiPointIndex[taikai]] = 2;
					TList[TListMax++] = TaikaiPointIndex[taikai];
				}
			}
			// When several taikai were moved in the same call, only the first one in TList is
			// named in the message.
			if (0 < TListMax)
			{
				AddMessage(0, -1, MyFormBase.LT("町おこし「<0>」を発見", MyFormBase.LT(TaikaiName[TList[0]])));
			}
		}
	}
}
