/*
 * Gathers GameForm helpers of three kinds: number-to-text formatting (zero padding, comma
 * grouping, splitting), integer geometry on the tile grid (table-based angle, integer square root,
 * distances), and game-rule calculations on shared static arrays. Most rule methods follow one
 * index chain: a Bill index selects Bill* entries, BillKentiku maps it to a Kentiku* type, a Human
 * index reaches Zyumin* data through HumanZyumin, and tile coordinates index Map* arrays, where
 * MapIndex 3 means MapData holds a Bill index. Several methods write shared state: SeadonChange
 * sets GameSeason and SeasonGraph, Calcu updates SyusiList and Shikin, SerchMawari replaces
 * MawariList and KaishaPMawari, and BillNinki stores BillZenkaiNiki.
 */
namespace form
{

	using java.lang;
	using java.util;
	using kairo.unity.util;
	using kairo.unity;
	public partial class GameForm : MyFormBase
	{
		/// <summary> 指定文字列を0で埋めた文字列に変換する。 0埋めサンプル</summary>
		/// <returns> 右詰文字列
		/// 
		/// </returns>
		public virtual string AddZero(long TNum, int TKeta)
		{
			// Pads on the left only; a value already TKeta digits or longer comes back unchanged,
			// e.g. AddZero(42, 5) gives "00042" and AddZero(123456, 3) gives "123456".
			System.String RNum = System.Convert.ToString(TNum);
			if (RNum.Length < TKeta)
			{
				int i;
				int D = TKeta - RNum.Length;
				for (i = 0; i < D; i++)
				{
					RNum = "0" + RNum;
				}
			}
			return RNum;
		}
		/// <summary> Atan2</summary>
		public virtual int Atan2(int tx1, int ty1, int tx2, int ty2)
		{
			// Screen y grows downward, so it is negated to make "up" positive before the angle is
			// taken.
			int x = - tx1 + tx2;
			int y = - (- ty1 + ty2);
			int Sakusen = 0;
			// Coincident points have no direction and return 0.
			if (x == 0 && y == 0)
			{
				return Sakusen;
			}
			int x1 = x;
			int y1 = y;
			if (x1 < 0)
			{
				x1 = - x1;
			}
			if (y1 < 0)
			{
				y1 = - y1;
			}
			// Scales the longer axis to exactly 15 so both components fall in -15..15 and can
			// index the 16x16 atantbl; C# division truncates toward zero, e.g. x=3, y=-7 becomes
			// x=6, y=-15.
			if (x1 >= y1)
			{
				x = x * 15 / x1;
				y = y * 15 / x1;
			}
			else
			{
				x = x * 15 / y1;
				y = y * 15 / y1;
			}
			if (x >= 0 && y >= 0)
			{
				// Table entries are in units of 4096 per full turn, hence *360/4096 to get
				// degrees; the other quadrants mirror the first-quadrant value as 180-a, 180+a and
				// 360-a.
				Sakusen = (atantbl[y][x]) * 360 / 4096;
			}
			else if (x < 0 && y >= 0)
			{
				Sakusen = (- atantbl[y][- x]) * 360 / 4096 + 180;
			}
			else if (x < 0 && y < 0)
			{
				Sakusen = (atantbl[- y][- x]) * 360 / 4096 + 180;
			}
			else  if (x >= 0 && y < 0)
			{
				Sakusen = (- atantbl[- y][x]) * 360 / 4096 + 360;
			}
			// Folds the 360 produced by the fourth-quadrant branch for a zero table value back to
			// 0, keeping the result in 0..359.
			Sakusen %= 360;
			return Sakusen;
		}
		/// <summary>
		/// Integer square root by Newton's method, rounded down; zero and negative input give 0.
		/// </summary>
		internal virtual int MyISqrt(int x)
		{
			if (x <= 0) return 0;
			int y = 1;
			int y1 = x;
			// Doubles y and halves y1 until they meet, giving a starting guess near the root, e.g.
			// x=10 stops at y=4.
			while (y < y1)
			{
				y <<= 1;
				y1 >>= 1;
			}
			for (; ; )
			{
				y1 = y;
				// Newton step; once the estimate stops falling the previous value is the floor
				// root, e.g. 10 goes 4 -> 3 -> 3 and returns 3.
				y = ((x / y) + y) >> 1;
				if (y >= y1) return y1;
			}
		}
		public virtual int BalloonDistan(int tx1, int ty1, int tx2, int ty2)
		{
			// Euclidean distance divided by 80 with a floor of 20, so any distance under 1680
			// returns 20; dx=3000, dy=4000 gives 5000/80 = 62.
			int Brd = MyISqrt((tx1 - tx2) * (tx1 - tx2) + (ty1 - ty2) * (ty1 - ty2));
			Brd /= 80;
			if (Brd <= 20)
			{
				Brd = 20;
			}
			return Brd;
		}
		/// <summary> 距離</summary>
		public virtual int Distan(int tx1, int ty1, int tx2, int ty2)
		{
			int Brd = 0;
			int x = - tx1 + tx2;
			int y = - (- ty1 + ty2);
			if (x == 0 && y == 0)
			{
				return Brd;
			}
			int x1 = x;
			int y1 = y;
			if (x1 < 0)
			{
				x1 = - x1;
			}
			if (y1 < 0)
			{
				y1 = - y1;
			}
			// Weighted city-block distance in which vertical steps count 1.5 times, e.g. dx=-4,
			// dy=10 gives 4 + 15 = 19.
			Brd = x1 + ((y1 * 150) / 100);
			return Brd;
		}
		/// <summary> 数値を3桁ごとにカンマを挿入した文字列に変換する</summary>
		/// <returns> カンマ挿入文字列
		/// 
		/// </returns>
		public static System.String JG(long iJG)
		{
			System.Text.StringBuilder JG = new System.Text.StringBuilder(System.Convert.ToString(iJG));
			System.Text.StringBuilder JG2;
			int x;
			if (iJG >= 0)
			{
				// Length/4 is re-read after each insert, so the loop count grows with the commas:
				// "1234567" gets a comma at 4, then length 8 allows one more at 1, giving
				// "1,234,567".
				for (x = 0; x < JG.Length / 4; x++)
				{
					JG.Insert(JG.Length - 3 * (x + 1) - x, ",");
				}
				return ((System.Object) JG).ToString();
			}
			else
			{
				// Negative values are grouped as their magnitude and the minus sign is put back in
				// front, so it never gets a comma after it.
				JG2 = new System.Text.StringBuilder(System.Convert.ToString(- iJG));
				for (x = 0; x < JG2.Length / 4; x++)
				{
					JG2.Insert(JG2.Length - 3 * (x + 1) - x, ",");
				}
				return "-" + ((System.Object) JG2).ToString();
			}
		}
		/// <summary> 乱数（nは1からの数。1なら0のみ）</summary>
		/// <returns> 乱数
		/// 
		/// </returns>
		public static int Rndm(int n)
		{
			// The remainder has magnitude below n, so the absolute value lies in 0..n-1; n must be
			// at least 1, since integer modulo by zero throws.
			return java.lang.JMath.Abs(Rnd.NextInt() % n);
		}
		public static void SeadonChange()
		{
			int TimeMonth = 0;
			// Treats 4 TimeDay units as a month and 48 as a year, producing 1..12 for non-negative
			// TimeDay, e.g. TimeDay 50 gives 12 - 12 + 1 = 1.
			TimeMonth = TimeDay / 4 - TimeDay / 48 * 12 + 1;
			// Months 12, 1 and 2 map to 3, 3-5 to 0, 6-8 to 1 and 9-11 to 2.
			if (TimeMonth <= 2 || TimeMonth >= 12)
			{
				GameSeason = 3;
			}
			else if (TimeMonth >= 3 && TimeMonth <= 5)
			{
				GameSeason = 0;
			}
			else if (TimeMonth >= 6 && TimeMonth <= 8)
			{
				GameSeason = 1;
			}
			else if (TimeMonth >= 9 && TimeMonth <= 11)
			{
				GameSeason = 2;
			}
			// SeasonGraph caches the last value passed to EventGChange(3, ...), so that call
			// happens only when GameSeason changes; the later EventGChange calls run on every
			// call.
			if (SeasonGraph != GameSeason)
			{
				kairo.unity.util.Log.Info("画像読み替え　" + GameSeason, null);
				EventGChange(3, GameSeason);
				kairo.unity.util.Log.Info("画像読み替えend　" + GameSeason, null);
				SeasonGraph = GameSeason;
			}
			if (GameSeason == 2)
			{
				EventGChange(5, 2);
			}
			else if (GameSeason == 3)
			{
				EventGChange(5, 1);
			}
			else
			{
				EventGChange(5, 0);
			}
			if (GameSeason == 3)
			{
				EventGChange(7, 1);
				EventGChange(6, 4);
				// 雪玉はこのにゃんこ★★★
				EventGChange(8, 6); // 椅子
			}
			else
			{
				EventGChange(7, 0);
				EventGChange(6, 3);
				// 雪玉はこのにゃんこ★★★
				EventGChange(8, 5); // 椅子
			}
		}
		/// <summary>
		/// Sets the sprite of a Bill entry's main object for its BillKouzi stage and then lines up
		/// its BillPlusObjec extras; stages other than 1-4, 10 and 11 leave the main object as it
		/// was.
		/// </summary>
		public static void  SetBillKouzi(int TBillIndex)
		{
			// ビルクラス
			int TTmpObj3;
			int TTmpObj1 = BillObjec[TBillIndex];
			int TTmpObj2 = BillPointX[TBillIndex];
			int TTmpObj3x = BillPointY[TBillIndex];
			//■■■構築セット
			if (BillKouzi[TBillIndex] == 1)
			{
				//骨組み初期Type
				ObjecVisible[TTmpObj1] = 1;
				// Isometric placement: each grid step moves 30 pixels across and 15 down, and
				// every 20 MapTakasa units raise the sprite 15 pixels, e.g. point (5,3) at height
				// 40 in stage 1 gives X = 60 and Y = 120 - 24 - 30 = 66.
				ObjecX[TTmpObj1] = (short)((TTmpObj2 * 30) - (TTmpObj3x * 30));
				ObjecY[TTmpObj1] = (short)((TTmpObj2 * 15) + (TTmpObj3x * 15) - 24 - (MapTakasa[TTmpObj2][TTmpObj3x] / 20 * 15));
				ObjecCY[TTmpObj1] = 144;
				ObjecWX[TTmpObj1] = 60;
				ObjecWY[TTmpObj1] = 53;
				ObjecCX[TTmpObj1] = 0;
				ObjecSY[TTmpObj1] = 35;
				if (KentikuKatati[BillKentiku[TBillIndex]] == 3)
				{
					// KentikuKatati 3 uses a double-width sprite, so it is shifted half a tile
					// left and up and given larger size values.
					ObjecX[TTmpObj1] -= 30;
					ObjecY[TTmpObj1] -= 30;
					ObjecWX[TTmpObj1] = 120;
					ObjecWY[TTmpObj1] = 83;
					ObjecSY[TTmpObj1] = 62;
				}
			}
			else if (BillKouzi[TBillIndex] == 2)
			{
				//骨組み初期Type
				ObjecVisible[TTmpObj1] = 1;
				ObjecX[TTmpObj1] = (short)((TTmpObj2 * 30) - (TTmpObj3x * 30));
				ObjecY[TTmpObj1] = (short)((TTmpObj2 * 15) + (TTmpObj3x * 15) - 26 - (MapTakasa[TTmpObj2][TTmpObj3x] / 20 * 15));
				ObjecCY[TTmpObj1] = 88;
				ObjecWX[TTmpObj1] = 60;
				ObjecWY[TTmpObj1] = 55;
				ObjecCX[TTmpObj1] = 0;
				ObjecSY[TTmpObj1] = 37;
				if (KentikuKatati[BillKentiku[TBillIndex]] == 3)
				{
					ObjecX[TTmpObj1] -= 30;
					ObjecY[TTmpObj1] -= 30;
					ObjecWX[TTmpObj1] = 120;
					ObjecWY[TTmpObj1] = 85;
					ObjecSY[TTmpObj1] = 64;
				}
			}
			else if (BillKouzi[TBillIndex] == 3)
			{
				//骨組み初期Type
				ObjecVisible[TTmpObj1] = 1;
				ObjecX[TTmpObj1] = (short)((TTmpObj2 * 30) - (TTmpObj3x * 30));
				ObjecY[TTmpObj1] = (short)((TTmpObj2 * 15) + (TTmpObj3x * 15) - 18 - (MapTakasa[TTmpObj2][TTmpObj3x] / 20 * 15));
				ObjecCY[TTmpObj1] = 41;
				ObjecWX[TTmpObj1] = 60;
				ObjecWY[TTmpObj1] = 47;
				ObjecCX[TTmpObj1] = 0;
				ObjecSY[TTmpObj1] = 33;
				ObjecSyurui[TTmpObj1] = 2;
				if (KentikuKatati[BillKentiku[TBillIndex]] == 3)
				{
					ObjecX[TTmpObj1] -= 30;
					ObjecY[TTmpObj1] -= 30;
					ObjecWX[TTmpObj1] = 120;
					ObjecWY[TTmpObj1] = 77;
					ObjecSY[TTmpObj1] = 57;
				}
			}
			else if (BillKouzi[TBillIndex] == 4)
			{
				//骨組み初期Type
				ObjecVisible[TTmpObj1] = 1;
				ObjecX[TTmpObj1] = (short)((TTmpObj2 * 30) - (TTmpObj3x * 30));
				ObjecY[TTmpObj1] = (short)((TTmpObj2 * 15) + (TTmpObj3x * 15) - 12 - (MapTakasa[TTmpObj2][TTmpObj3x] / 20 * 15));
				ObjecCX[TTmpObj1] = 0;
				ObjecCY[TTmpObj1] = 0;
				ObjecWX[TTmpObj1] = 60;
				ObjecWY[TTmpObj1] = 41;
				ObjecSY[TTmpObj1] = 22;
				ObjecSyurui[TTmpObj1] = 2;
				if (KentikuKatati[BillKentiku[TBillIndex]] == 3)
				{
					ObjecX[TTmpObj1] -= 30;
					ObjecY[TTmpObj1] -= 30;
					ObjecWX[TTmpObj1] = 120;
					ObjecWY[TTmpObj1] = 71;
					ObjecSY[TTmpObj1] = 49;
				}
			}
			else if (BillKouzi[TBillIndex] == 10 || BillKouzi[TBillIndex] == 11)
			{
				//骨組み初期Type
				ObjecVisible[TTmpObj1] = 1;
				ObjecX[TTmpObj1] = (short)((TTmpObj2 * 30) - (TTmpObj3x * 30));
				ObjecY[TTmpObj1] = (short)((TTmpObj2 * 15) + (TTmpObj3x * 15) - 16 - (MapTakasa[TTmpObj2][TTmpObj3x] / 20 * 15));
				ObjecCX[TTmpObj1] = 0;
				ObjecCY[TTmpObj1] = 143;
				ObjecWX[TTmpObj1] = 60;
				ObjecWY[TTmpObj1] = 45;
				ObjecSY[TTmpObj1] = 22;
				ObjecSyurui[TTmpObj1] = 2;
				if (KentikuKatati[BillKentiku[TBillIndex]] == 3)
				{
					ObjecX[TTmpObj1] -= 30;
					ObjecY[TTmpObj1] -= 30;
					ObjecWX[TTmpObj1] = 120;
					ObjecWY[TTmpObj1] = 71;
					ObjecSY[TTmpObj1] = 52;
				}
			}
			// Only the first extra object is made visible here, and only for KentikuKatati 1 and
			// 2.
			if (KentikuKatati[BillKentiku[TBillIndex]] == 1 || KentikuKatati[BillKentiku[TBillIndex]] == 2)
			{
				ObjecVisible[BillPlusObjec[TBillIndex][0]] = 1;
				ObjecSyurui[BillPlusObjec[TBillIndex][0]] = 2;
			}
			// 間口柱用
			for (TTmpObj3 = 0; TTmpObj3 < BillPlusObjecMax[TBillIndex]; TTmpObj3++)
			{
				// Extras sit one tile over, at x-1 for KentikuKatati 1 or y-1 for 2, using that
				// tile's height and lifted by the main sprite's height minus 29; for other
				// KentikuKatati values only the source rectangle is copied.
				if (KentikuKatati[BillKentiku[TBillIndex]] == 1)
				{
					ObjecX[BillPlusObjec[TBillIndex][TTmpObj3]] = (short)(((TTmpObj2 - 1) * 30) - (TTmpObj3x * 30));
					ObjecY[BillPlusObjec[TBillIndex][TTmpObj3]] = (short)(((TTmpObj2 - 1) * 15) + (TTmpObj3x * 15) - (ObjecWY[TTmpObj1] - 29) - (MapTakasa[TTmpObj2 - 1][TTmpObj3x] / 20 * 15));
				}
				if (KentikuKatati[BillKentiku[TBillIndex]] == 2)
				{
					ObjecX[BillPlusObjec[TBillIndex][TTmpObj3]] = (short)((TTmpObj2 * 30) - ((TTmpObj3x - 1) * 30));
					ObjecY[BillPlusObjec[TBillIndex][TTmpObj3]] = (short)((TTmpObj2 * 15) + ((TTmpObj3x - 1) * 15) - (ObjecWY[TTmpObj1] - 29) - (MapTakasa[TTmpObj2][TTmpObj3x - 1] / 20 * 15));
				}
				ObjecCX[BillPlusObjec[TBillIndex][TTmpObj3]] = ObjecCX[TTmpObj1];
				ObjecCY[BillPlusObjec[TBillIndex][TTmpObj3]] = ObjecCY[TTmpObj1];
				ObjecWX[BillPlusObjec[TBillIndex][TTmpObj3]] = ObjecWX[TTmpObj1];
				ObjecWY[BillPlusObjec[TBillIndex][TTmpObj3]] = ObjecWY[TTmpObj1];
				ObjecSY[BillPlusObjec[TBillIndex][TTmpObj3]] = ObjecSY[TTmpObj1];
			}
		}
		/// <summary>
		/// Splits on every occurrence of sep, trims each piece and drops empty ones, e.g. Split(" a
		/// ,, b ", ",") returns {"a", "b"}.
		/// </summary>
		public static System.String[] Split(System.String text, System.String sep)
		{
			System.String[] result;
			System.Collections.ArrayList sepArrayList = new System.Collections.ArrayList();
			int index = 0;
			System.String aux = "";
			int found;

            while (true)
            {
                found = text.IndexOf(sep, index);
                // Without a further separator the rest of the text becomes the last piece and the
                // loop ends after it is stored.
                if (found == -1)
                {
                    aux += text.Substring(index); //gets the string to the end
                }
                else
                {
                    aux += text.Substring(index, found - index); //gets the string up to sep
                    index = found + sep.Length; //set the new text index in case the sep is repeated
                }
                aux = aux.Trim(); //remove white space at the beginning and the end
                if (aux.Length > 0)
                {
                    sepArrayList.Add((System.Object)aux);
                }
                aux = "";
                if (found == -1) break;
            }

            result = new System.String[sepArrayList.Count];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = (System.String)sepArrayList[i];
			}
			return result;
		}
		/// <summary>
		/// Counts 0..9: the tile itself when its MapIndex is 0, plus each of the eight neighbours
		/// whose MapIndex is 0 and whose TTakasa level (value / 20) is not below the centre's; TX
		/// and TY must be at least one tile inside the arrays.
		/// </summary>
		public virtual int TakasaSyuui(int TX, int TY)
		{
			int TRec = 0;
			if (MapIndex[TX][TY] == 0)
				TRec++;
			if (MapIndex[TX + 1][TY] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY] / 20)
				TRec++;
			if (MapIndex[TX + 1][TY + 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY + 1] / 20)
				TRec++;
			if (MapIndex[TX][TY + 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX][TY + 1] / 20)
				TRec++;
			if (MapIndex[TX - 1][TY + 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY + 1] / 20)
				TRec++;
			if (MapIndex[TX - 1][TY] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY] / 20)
				TRec++;
			if (MapIndex[TX - 1][TY - 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY - 1] / 20)
				TRec++;
			if (MapIndex[TX][TY - 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX][TY - 1] / 20)
				TRec++;
			if (MapIndex[TX + 1][TY - 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY - 1] / 20)
				TRec++;
			return TRec;
		}
		public static int TaikaiCost(int TIndex)
		{
			int Brd = 0;
			if (TaikaiHiyou[TIndex] > 0)
			{
				// Multiplies TaikaiHiyou by the TaikaiKako bracket (x1 up to 4, x1.5 up to 10, x3
				// up to 20, x5 beyond) and caps at 10000, e.g. 3000 with 15 gives 9000, with 25
				// gives 10000.
				if (TaikaiKako[TIndex] <= 4)
				{
					Brd = TaikaiHiyou[TIndex];
				}
				else if (TaikaiKako[TIndex] <= 10)
				{
					Brd = TaikaiHiyou[TIndex] * 15 / 10;
				}
				else if (TaikaiKako[TIndex] <= 20)
				{
					Brd = TaikaiHiyou[TIndex] * 30 / 10;
				}
				else
				{
					Brd = TaikaiHiyou[TIndex] * 50 / 10;
				}
				if (Brd >= 10000)
				{
					Brd = 10000;
				}
			}
			return Brd;
		}
		public virtual int HakaiCost(int TX, int TY)
		{
			int TRec = 0;
			TRec = 0;
			// MapIndex 1 costs 10, 2 costs 350, 3 depends on the Bill entry's type, and any other
			// value costs 0.
			if (MapIndex[TX][TY] == 1)
			{
				TRec = 10;
			}
			else if (MapIndex[TX][TY] == 2)
			{
				TRec = 350;
			}
			else if (MapIndex[TX][TY] == 3)
			{
				int person = MapData[TX][TY];
				if (KentikuMode[BillKentiku[person]] == 1)
				{
					// KentikuMode 1 scales with the tile's MapNedan value, four times it.
					TRec = MapNedan(TX, TY) * 4;
				}
				else if (KentikuPoint[BillKentiku[person]] == 10)
				{
					TRec = 10;
				}
				else
				{
					TRec = 80;
				}
			}
			return TRec;
		}
		public static void  BalanceKenkyu(int TMode, int TIndex, int TPlus)
		{
			// TPlus is truncated to short before the add, and only the first slot of the outer
			// dimension is updated.
			BalanceKenkyuPlus[0][TMode][TIndex] += (short) TPlus;
		}
		public virtual void  BalanceShikin(int TIndex, int TPlus)
		{
		}
		public static void  Calcu(long TMoney, int TMode)
		{
			/* 収支集計 */
			// 増加
			if (TMoney >= 0)
			{
				SyusiList[TMode][0][0] += (int) TMoney; //今週
				SyusiList[TMode][0][1] += (int) TMoney; //今月
				SyusiList[TMode][0][2] += (int) TMoney; //累計
			}
			else
			/* 減少 */
			{
				SyusiList[TMode][1][0] += - (int) TMoney; //今週
				SyusiList[TMode][1][1] += - (int) TMoney; //今月
				SyusiList[TMode][1][2] += - (int) TMoney; //累計
			}
			// Shikin always moves by the signed amount, whichever row was updated.
			Shikin += (int) TMoney;
		}
		public virtual void  SerchMawari(int mx, int my, int TMode)
		{
			// The counters are replaced on every call, so results describe only the latest survey.
			MawariList = new int[16];
			KaishaPMawari = new int[KentikuMem];
			int[] BPflag = new int[BillMax];
			int ix = mx;
			int iy = my;
			int ix2 = 3;
			int iy2 = 3;
			// 見に行った奴のチェック
			int TTBill = - 1;
			if (MapIndex[mx][my] == 3)
			{
				TTBill = MapData[mx][my];
			}
			// For a Bill tile the window starts from the entry's footprint (extra row or column at
			// x-1, y-1 or both for KentikuKatati 1, 2, 3); other tiles use (mx, my) with a 3x3
			// window.
			if (TTBill >= 0)
			{
				if (KentikuKatati[BillKentiku[TTBill]] == 0)
				{
				}
				else if (KentikuKatati[BillKentiku[TTBill]] == 1)
				{
					ix = BillPointX[TTBill] - 1;
					iy = BillPointY[TTBill];
					ix2++;
				}
				else if (KentikuKatati[BillKentiku[TTBill]] == 2)
				{
					ix = BillPointX[TTBill];
					iy = BillPointY[TTBill] - 1;
					iy2++;
				}
				else if (KentikuKatati[BillKentiku[TTBill]] == 3)
				{
					ix = BillPointX[TTBill] - 1;
					iy = BillPointY[TTBill] - 1;
					ix2++;
					iy2++;
				}
			}
			// Mode 2 widens the window by one tile on every side, e.g. KentikuKatati 3 at (10,10)
			// scans x and y 8..11 normally and 7..12 in mode 2.
			if (TMode == 2)
			{
				ix--;
				iy--;
				ix2 += 2;
				iy2 += 2;
			}
			// 見ました
			for (int x = ix - 1; x < ix + ix2 - 1; x++)
			{
				for (int y = iy - 1; y < iy + iy2 - 1; y++)
				{
					// Tiles within two cells of the map edge are never counted.
					if (x >= 2 && y >= 2 && x < MapMaxX - 2 && y < MapMaxY - 2)
					{
						if (MapIndex[x][y] == 3)
						{
							int m = MapData[x][y];
							if (BillEnabled[m] == 1)
							{
								if (BillKouzi[m] == 0)
								{
									// BPflag makes a Bill entry covering several tiles count once;
									// only enabled entries with BillKouzi 0 are counted.
									if (BPflag[m] == 0)
									{
										BPflag[m] = 1;
										if (KentikuMode[BillKentiku[m]] == 2)
										{
											MawariList[0]++;
										}
										if (KentikuMode[BillKentiku[m]] == 1)
										{
											MawariList[1]++;
										}
										if (KentikuMode[BillKentiku[m]] == 5)
										{
											MawariList[2]++;
										}
										if (KentikuMode[BillKentiku[m]] == 4)
										{
											MawariList[5]++;
										}
										if (KentikuMode[BillKentiku[m]] == 3)
										{
											MawariList[6]++;
										}
										// KaishaPMawari is indexed by KentikuPoint, so every
										// KentikuPoint value must be below KentikuMem.
										KaishaPMawari[KentikuPoint[BillKentiku[m]]]++;
									}
								}
							}
						}
						else if (MapIndex[x][y] == 2)
						{
							MawariList[3]++;
						}
						else if (MapIndex[x][y] == 1)
						{
							MawariList[7]++;
							int m = MapData[x][y];
							// MapData of a MapIndex 1 tile is bucketed by ranges of 20; values
							// 20-39 and 100 or more count only in slot 7.
							if (m < 20)
							{
								MawariList[9]++;
							}
							if (m >= 40 && m < 60)
							{
								MawariList[8]++;
							}
							if (m >= 60 && m < 80)
							{
								MawariList[10]++;
							}
							if (m >= 80 && m < 100)
							{
								MawariList[11]++;
							}
						}
						// Slot 4 counts tiles whose MapTakasa is not a whole multiple of 20.
						if (MapTakasa[x][y] % 20 != 0)
						{
							MawariList[4]++;
						}
					}
				}
			}
		}
		public static int SubKenkyuWidth(int TPoint)
		{
			int Brd = 100;
			// Piecewise linear: 0..199 maps to 0..59, 200..599 to 60..89, then about one step per
			// 33 points, e.g. 400 gives 75; there is no upper cap, so 1000 gives 102.
			if (TPoint < 200)
			{
				Brd = TPoint * 60 / 200;
			}
			else if (TPoint < 600)
			{
				Brd = 60 + (TPoint - 200) * 30 / 400;
			}
			else
			{
				Brd = 90 + ((TPoint - 600) * 10 / 333);
			}
			return Brd;
		}
		public static void  SubHumanPower(int T0, int T1, int T2, int T3, int T4, int T5, int T6, int T7, int t)
		{
			/* 人権ステータス */
			if (HumanEnabled[t] == 1)
			{
				// Changes apply to the resident-type row of HumanZyumin[t], so every Human sharing
				// that row sees them; values are capped at 100 but not floored.
				ZyuminParaNow_[HumanZyumin[t]][0] += (short) T0; //労働力
				ZyuminParaNow_[HumanZyumin[t]][1] += (short) T1; //資金力
				ZyuminParaNow_[HumanZyumin[t]][2] += (short) T2; //組織力
				ZyuminParaNow_[HumanZyumin[t]][3] += (short) T3; //企業価値
				ZyuminParaMoto[HumanZyumin[t]][0] += (short) T4; //労働力
				ZyuminParaMoto[HumanZyumin[t]][1] += (short) T5; //資金力
				ZyuminParaMoto[HumanZyumin[t]][2] += (short) T6; //組織力
				ZyuminParaMoto[HumanZyumin[t]][3] += (short) T7; //企業価値
				for (int i = 0; i < 4; i++)
				{
					if (ZyuminParaNow_[HumanZyumin[t]][i] > 100)
					{
						ZyuminParaNow_[HumanZyumin[t]][i] = 100;
					}
					if (ZyuminParaMoto[HumanZyumin[t]][i] > 100)
					{
						ZyuminParaMoto[HumanZyumin[t]][i] = 100;
					}
				}
			}
		}
		public static int BillNinki(int TBill)
		{
			// Popularity starts at 20; for TBill below 0 the window lies at -1..1, which the edge
			// check rejects, so the result is 20.
			int TRec = 20;
			int[] BPflag = new int[BillMax];
			int[] KP = new int[KentikuEnabled.Length];
			int[] KMO = new int[KentikuEnabled.Length];
			int ix = 0;
			int iy = 0;
			int ix2 = 3;
			int iy2 = 3;
			if (TBill >= 0)
			{
				if (KentikuKatati[BillKentiku[TBill]] == 0)
				{
					ix = BillPointX[TBill];
					iy = BillPointY[TBill];
				}
				else if (KentikuKatati[BillKentiku[TBill]] == 1)
				{
					ix = BillPointX[TBill] - 1;
					iy = BillPointY[TBill];
					ix2++;
				}
				else if (KentikuKatati[BillKentiku[TBill]] == 2)
				{
					ix = BillPointX[TBill];
					iy = BillPointY[TBill] - 1;
					iy2++;
				}
				else if (KentikuKatati[BillKentiku[TBill]] == 3)
				{
					ix = BillPointX[TBill] - 1;
					iy = BillPointY[TBill] - 1;
					ix2++;
					iy2++;
				}
			}
			int ss = 0;
			for (int x = ix - 1; x < ix + ix2 - 1; x++)
			{
				for (int y = iy - 1; y < iy + iy2 - 1; y++)
				{
					if (x >= 2 && y >= 2 && x < MapMaxX - 2 && y < MapMaxY - 2)
					{
						if (MapIndex[x][y] == 3)
						{
							int m = MapData[x][y];
							if (BillEnabled[m] == 1)
							{
								if (BillKouzi[m] == 0)
								{
									if (KentikuMode[BillKentiku[m]] == 5)
									{
										// Each other finished KentikuMode 5 entry nearby adds
										// KentikuSeikaku[..][2][0], added twice when its [0][0]
										// equals GameSeason, e.g. values 5 and 5 with one in
										// season give 20 + 5 + 10 = 35.
										if (BPflag[m] == 0 && m != TBill)
										{
											BPflag[m] = 1;
											KP[KentikuPoint[BillKentiku[m]]]++;
											KMO[KentikuMode[BillKentiku[m]]]++;
											ss += KentikuSeikaku[BillKentiku[m]][2][0];
											if (KentikuSeikaku[BillKentiku[m]][0][0] == GameSeason)
											{
												ss += KentikuSeikaku[BillKentiku[m]][2][0];
											}
										}
									}
								}
							}
						}
					}
				}
			}
			TRec += ss;
			if (TBill >= 0)
			{
				BillZenkaiNiki[TBill] = (short) TRec;
			}
			return TRec;
		}
		public static int ZyuminParaNow(int TZyuminIndex, int TIndex)
		{
			int TRec = 0;
			// Adds the resident value, the town bonus and, when the resident has a Human who has a
			// pet, the pet bonus, before any scaling.
			TRec += ZyuminParaNow_[TZyuminIndex][TIndex];
			TRec += TownPlusPara[TIndex];
			if (ZyuminHuman[TZyuminIndex] >= 0)
			{
				if (HumanHavePet[ZyuminHuman[TZyuminIndex]] >= 0)
				{
					TRec += PetSeikaku[HumanHavePet[ZyuminHuman[TZyuminIndex]]][TIndex];
				}
			}
			if (TaikaiZikkoIndex >= 0)
			{
				// While the running event has TaikaiPoint 8 the sum gets 15 percent more, e.g. 75
				// becomes 86, then the 100 cap applies.
				if (TaikaiPoint[TaikaiZikkoIndex] == 8)
				{
					TRec = TRec * 115 / 100;
				}
			}
			if (TRec > 100)
			{
				TRec = 100;
			}
			return TRec;
		}
		public static int SubKentikuPara(int t, int TMode)
		{
			int TRec = 0;
			int TX = 0;
			TX = KentikuLevel[t];
			if (TMode >= 0 && TMode <= 3)
			{
				// Clamping writes back into KentikuUpSeikaku, so the stored bonus itself is
				// limited to 100 by this read.
				if (KentikuUpSeikaku[t][TMode] > 100)
				{
					KentikuUpSeikaku[t][TMode] = 100;
				}
				TRec = KentikuUpSeikaku[t][TMode] + KentikuSeikaku[t][TMode][TX];
				if (TRec > 100)
				{
					TRec = 100;
				}
			}
			// Modes 4..7 select KentikuKenkyu column TMode-4 and are capped at 5; modes outside
			// 0..7 return 0.
			if (TMode >= 4 && TMode <= 7)
			{
				TRec = KentikuKenkyu[t][TMode - 4][TX];
				TRec += KentikuUpKenkyu[t][TMode - 4];
				if (TRec > 5)
				{
					TRec = 5;
				}
			}
			return TRec;
		}
		public static System.String CallPlusWalk(int TCarIndex)
		{
			System.String Brd = "";
			// 999 is the cap SubHumanWalk applies, so a capped range is shown as infinity.
			if (CarLong[TCarIndex] >= 999)
			{
				Brd = "∞";
			}
			else
			{
				Brd = "+" + CarLong[TCarIndex];
			}
			return Brd;
		}
		public static int SubHumanWalk(int THumanIndex, int t2)
		{
			int TRec = 0;
			TRec = ZyuminWalkLong[HumanZyumin[THumanIndex]];
			// A positive t2 selects a car; a Human without that car gets 0 at once and skips every
			// later bonus.
			if (t2 > 0)
			{
				if (HumanHaveCar[THumanIndex][t2] > 0)
				{
					TRec += CarLong[t2];
				}
				else
				{
					TRec = 0;
					return TRec;
				}
			}
			int TTP = 0;
			// HumanWalkPItem bonus: 1 gives 2, 2..4 give 3..5, 5..10 give 6, above 10 give 8, e.g.
			// base 10 + car 20 + item 3 gives 34.
			if (HumanWalkPItem[THumanIndex] <= 0)
			{
			}
			else if (HumanWalkPItem[THumanIndex] == 1)
			{
				TTP = 2;
			}
			else if (HumanWalkPItem[THumanIndex] <= 4)
			{
				TTP = 2 + (HumanWalkPItem[THumanIndex] - 1);
			}
			else if (HumanWalkPItem[THumanIndex] <= 10)
			{
				TTP = 6;
			}
			else
			{
				TTP = 8;
			}
			if (TRec > 0)
			{
				TRec += TTP;
			}
			if (TaikaiZikkoIndex >= 0)
			{
				// The TaikaiPoint 0 event bonus of 10 is added even when the range was 0.
				if (TaikaiPoint[TaikaiZikkoIndex] == 0)
				{
					TRec += 10;
				}
			}
			if (TRec > 999)
			{
				TRec = 999;
			}
			return TRec;
		}
		public static int SubEikyoGraph(int TPoint)
		{
			int Brd = 0;
			// Maps a 0..100 score to steps -5..+10; scores above 100 match no branch and return 0,
			// and negative scores give -5.
			if (TPoint <= 10)
			{
				Brd = - 5;
			}
			else if (TPoint <= 15)
			{
				Brd = - 4;
			}
			else if (TPoint <= 20)
			{
				Brd = - 3;
			}
			else if (TPoint <= 28)
			{
				Brd = - 2;
			}
			else if (TPoint <= 35)
			{
				Brd = - 1;
			}
			else if (TPoint <= 44)
			{
				Brd = 0;
			}
			else if (TPoint <= 52)
			{
				Brd = 1;
			}
			else if (TPoint <= 55)
			{
				Brd = 2;
			}
			else if (TPoint <= 60)
			{
				Brd = 3;
			}
			else if (TPoint <= 72)
			{
				Brd = 4;
			}
			else if (TPoint <= 87)
			{
				Brd = 5;
			}
			else if (TPoint <= 91)
			{
				Brd = 6;
			}
			else if (TPoint <= 93)
			{
				Brd = 7;
			}
			else if (TPoint <= 95)
			{
				Brd = 8;
			}
			else if (TPoint <= 98)
			{
				Brd = 9;
			}
			else if (TPoint <= 100)
			{
				Brd = 10;
			}
			return Brd;
		}
		public static int HumanFace(int t)
		{
			int Brd = 0;
			Brd = ZyuminFace[HumanZyumin[t]];
			// While ItemKigaeTimeDay is positive every Human gets the same ItemKigaeFace.
			if (ItemKigaeTimeDay > 0)
			{
				Brd = ItemKigaeFace;
			}
			return Brd;
		}
		public static int HumanBody(int t)
		{
			int Brd = 0;
			int[] TCloset = new int[2];
			Brd = ZyuminBody[HumanZyumin[t]];
			// Body overrides apply only when the home Bill entry's KentikuMode is 1; the item
			// override below beats all of them.
			if (KentikuMode[BillKentiku[HumanHome[t]]] == 1)
			{
				if (ZyuminSeibetu[HumanZyumin[t]] == 2)
				{
					Brd = 26;
				}
				else if (ZyuminSeibetu[HumanZyumin[t]] == 3)
				{
					Brd = 44;
				}
				else
				{
					if (HumanKigae[t] == 1 || HumanKigae[t] == 2)
					{
						if (ZyuminRank[HumanZyumin[t]] == 7)
						{
							Brd = ZyuminBody[HumanZyumin[t]];
						}
						else
						{
							TCloset[0] = 52;
							TCloset[1] = 53;
							// Only ZyuminSeibetu 0 or 1 picks from TCloset, giving 52 or 53; other
							// values keep the resident's own body.
							if (ZyuminSeibetu[HumanZyumin[t]] <= 1)
							{
								Brd = TCloset[ZyuminSeibetu[HumanZyumin[t]] % 2];
							}
						}
					}
				}
			}
			if (ItemKigaeTimeDay > 0)
			{
				Brd = ItemKigaeBody;
			}
			return Brd;
		}
		public static int NedanColor(int TNedan)
		{
			// 0は赤
			// 1は黄
			// 2は白
			// 3は緑
			// 4は橙
			if (TNedan < 80)
			{
				TNedan = 0;
			}
			else if (TNedan < 150)
			{
				TNedan = 1;
			}
			else
			{
				TNedan = 3;
			}
			return TNedan;
		}
	}
}
//------EOF-------
