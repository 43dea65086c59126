using System;
using java.util;
using kairo.unity.ui;
using kairo.unity.form;
using fukuya.main;

namespace form
{
	// The town's table fillers, queues (events, talks, news, messages), object and resident
	// slots, the start of a new town and the small drawing helpers of _draw2.
	public partial class GameForm : MyFormBase
	{
		public GameForm() : base(2)
		{
		}

		static GameForm()
		{
			JobMem = 70;
			JobPoint = new int[JobMem];
			JobPointMax = new int[JobMem];
			JobEnabled = new sbyte[JobMem];
			JobHakkenNew = new sbyte[JobMem];
			JobName = new string[JobMem];
			JobIndexPoint = new int[JobMem];
			JobKyuyo = new int[JobMem];
			JobByte = JTool.MakeArray<int[][]>(new int[] { JobMem, 4 });
			JobMasterKenkyu = JTool.MakeArray<int[][]>(new int[] { JobMem, 4 });
			JobMasterHuman = new int[JobMem];
			JobBill = new short[JobMem];
			JobSkill = new sbyte[JobMem];
			NewsTitle = new string[NewsMem];
			NewsMode = new sbyte[NewsMem];
			TaikaiEnabled = new int[TaikaiMem];
			TaikaiHakkenNew = new sbyte[TaikaiMem];
			ItemEnabled = new sbyte[ItemMem];
			ItemHakkenNew = new sbyte[ItemMem];
			ItemLevel = new sbyte[ItemMem];
			SenmonEnabled = new sbyte[SenmonMem];
			SenmonHakkenNew = new sbyte[SenmonMem];
			KentikuEnabled = new sbyte[KentikuMem];
			KentikuHakkutuNew = new sbyte[KentikuMem];
			KentikuHakkenNew = new sbyte[KentikuMem];
			KentikuMode = new int[KentikuMem];
			ZyuminJobIndex = new sbyte[ZyuminMem];
			HumanEnabled = new int[HumanMem];
			HumanZyumin = new short[HumanMem];
			HumanKigae = new sbyte[HumanMem];
			List = new int[ZyuminMem + KentikuMem];
			BillKentiku = new short[BillMem];
			ObjecEnabled = new sbyte[ObjecMem];
			ObjecSyurui = new sbyte[ObjecMem];
			ObjecKentiku = new short[ObjecMem];
			ObjecBill = new short[ObjecMem];
			ObjecX = new int[ObjecMem];
			ObjecY = new int[ObjecMem];
			ObjecCX = new short[ObjecMem];
			ObjecCY = new short[ObjecMem];
			ObjecTX = new short[ObjecMem];
			ObjecTY = new short[ObjecMem];
			ObjecWX = new short[ObjecMem];
			ObjecWY = new short[ObjecMem];
			ObjecSY = new short[ObjecMem];
			ObjecVisible = new sbyte[ObjecMem];
			// atan(y/x) in 4096ths of a turn.
			for (int y = 0; y < 16; y++)
			{
				for (int x = 0; x < 16; x++)
				{
					atantbl[y][x] = (int)(System.Math.Atan2(y, x) * 4096 / (2 * System.Math.PI));
				}
			}
		}

		/*---------------------テーブル---------------------*/
		public static void AddFuki(int TColor, string TText, int TX, int TY, int TW)
		{
			FukiColor[FukiMax] = TColor;
			FukiText[FukiMax] = TText;
			FukiX[FukiMax] = TX;
			FukiY[FukiMax] = TY;
			FukiW[FukiMax] = TW;
			FukiMax++;
		}

		// TEnabled: 3 buildable from the start, 1 found by research later, 0 never.
		public static void AddKentiku(int TPoint, string TName, int THiyou, int TEnabled, int TAisyo, int TKouziTime, int TKazari, int TFormX, int TMode, int TGraph, int TGraphFile, int THX, int THY, int TKatati, int TShihon, int TShort0, int TShort1, int TShort2, int TShort3)
		{
			int t = KentikuMax;
			KentikuPoint[t] = TPoint;
			KentikuPointIndex[TPoint] = (short)t;
			KentikuName[t] = TName;
			KentikuHiyou[t] = THiyou;
			KentikuEnabled[t] = (sbyte)TEnabled;
			KentikuAisyo[t] = TAisyo;
			KentikuKouziTime[t] = TKouziTime;
			KentikuKazari[t] = TKazari;
			KentikuFormX[t] = TFormX;
			KentikuMode[t] = TMode;
			KentikuGraph[t] = TGraph;
			KentikuGraphFile[t] = TGraphFile;
			KentikuHX[t] = THX;
			KentikuHY[t] = THY;
			KentikuKatati[t] = TKatati;
			KentikuShihon[t] = TShihon;
			KentikuShort[t][0] = (short)TShort0;
			KentikuShort[t][1] = (short)TShort1;
			KentikuShort[t][2] = (short)TShort2;
			KentikuShort[t][3] = (short)TShort3;
			// A negative limit is no limit; what research opens starts at 0 and gets 1 (DoEvent).
			KentikuBillMax[t] = (sbyte)(TEnabled >= 3 ? -1 : 0);
			KentikuParaMax[t] = 0;
			KentikuMax++;
		}

		// One row per level, from level 0 up; a row also holds for the levels above it until the
		// next row of the same building.
		public static void AddKenPara(int TPoint, int TLevelP, int TSei0, int TSei1, int TSei2, int TSei3, int TSei4, int TKen0, int TKen1, int TKen2, int TKen3)
		{
			int t = KentikuPointIndex[TPoint];
			for (int lv = KentikuParaMax[t]; lv < LevelMem; lv++)
			{
				KentikuLevelP[t][lv] = TLevelP;
				KentikuSeikaku[t][0][lv] = TSei0;
				KentikuSeikaku[t][1][lv] = TSei1;
				KentikuSeikaku[t][2][lv] = TSei2;
				KentikuSeikaku[t][3][lv] = TSei3;
				KentikuSeikaku[t][4][lv] = TSei4;
				KentikuKenkyu[t][0][lv] = TKen0;
				KentikuKenkyu[t][1][lv] = TKen1;
				KentikuKenkyu[t][2][lv] = TKen2;
				KentikuKenkyu[t][3][lv] = TKen3;
			}
			if (KentikuParaMax[t] < LevelMem)
			{
				KentikuParaMax[t]++;
			}
		}

		public static void AddSenmon(int TPoint, string TName, int TUpMap, int TUpHanbai, int TKentiku0, int TKentiku1, int TKentiku2, int TKentiku3)
		{
			SenmonPoint[SenmonMax] = TPoint;
			SenmonIndexPoint[TPoint] = SenmonMax;
			SenmonName[SenmonMax] = TName;
			SenmonUpMap[SenmonMax] = TUpMap;
			SenmonUpHanbai[SenmonMax] = TUpHanbai;
			SenmonKentikuP[SenmonMax][0] = TKentiku0;
			SenmonKentikuP[SenmonMax][1] = TKentiku1;
			SenmonKentikuP[SenmonMax][2] = TKentiku2;
			SenmonKentikuP[SenmonMax][3] = TKentiku3;
			SenmonMax++;
		}

		// TByte: the four abilities the job asks for; TMaster: research points of a master.
		public static void AddJob(int TPoint, string TName, int TKyuyo, int TByte0, int TByte1, int TByte2, int TByte3, int TMaster0, int TMaster1, int TMaster2, int TMaster3)
		{
			JobPoint[JobMax] = TPoint;
			JobIndexPoint[TPoint] = JobMax;
			JobName[JobMax] = TName;
			JobKyuyo[JobMax] = TKyuyo;
			JobByte[JobMax][0] = TByte0;
			JobByte[JobMax][1] = TByte1;
			JobByte[JobMax][2] = TByte2;
			JobByte[JobMax][3] = TByte3;
			JobMasterKenkyu[JobMax][0] = TMaster0;
			JobMasterKenkyu[JobMax][1] = TMaster1;
			JobMasterKenkyu[JobMax][2] = TMaster2;
			JobMasterKenkyu[JobMax][3] = TMaster3;
			JobMax++;
		}

		// Rank 7 are the special residents; every resident waits to move in (ZyuminEnabled 2).
		public static void AddZyumin(int TPoint, string TName, int TSeibetu, int TFace, int TBody, int TRank, int TWalkLong, int TPara0, int TPara1, int TPara2, int TPara3)
		{
			int z = ZyuminMax;
			ZyuminPointIndex[TPoint] = z;
			ZyuminName[z] = TName;
			ZyuminSeibetu[z] = TSeibetu;
			ZyuminFace[z] = (short)TFace;
			ZyuminBody[z] = (short)TBody;
			ZyuminRank[z] = TRank;
			ZyuminWalkLong[z] = (sbyte)TWalkLong;
			ZyuminParaNow_[z][0] = ZyuminParaMoto[z][0] = (short)TPara0;
			ZyuminParaNow_[z][1] = ZyuminParaMoto[z][1] = (short)TPara1;
			ZyuminParaNow_[z][2] = ZyuminParaMoto[z][2] = (short)TPara2;
			ZyuminParaNow_[z][3] = ZyuminParaMoto[z][3] = (short)TPara3;
			ZyuminEnabled[z] = 2;
			ZyuminHuman[z] = -1;
			ZyuminJobIndex[z] = 0;
			ZyuminMax++;
		}

		// TLong: how much farther its owner walks (999 is no limit).
		public static void AddCar(int TPoint, string TName, int TSyurui, int TSpeed, int TLong)
		{
			CarPoint[CarMax] = TPoint;
			CarIndexPoint[TPoint] = CarMax;
			CarName[CarMax] = TName;
			CarSyurui[CarMax] = TSyurui;
			CarSpeed[CarMax] = TSpeed;
			CarLong[CarMax] = TLong;
			CarMax++;
		}

		public static void AddPet(int TPoint, string TName, int TGraph, int TSei0, int TSei1, int TSei2, int TSei3)
		{
			PetName[TPoint] = TName;
			PetGraph[TPoint] = TGraph;
			PetSeikaku[TPoint][0] = TSei0;
			PetSeikaku[TPoint][1] = TSei1;
			PetSeikaku[TPoint][2] = TSei2;
			PetSeikaku[TPoint][3] = TSei3;
			PetMax++;
		}

		// TTaisyo: 0 for residents, 1 for companies, 2 for both.
		public static void AddItem(int TPoint, int TEnabled, string TName, int TLevel, int TGraph, int TTaisyo, int TKakaku, int TKen0, int TKen1, int TKen2, int TKen3, string TSetumei)
		{
			ItemPoint[ItemMax] = TPoint;
			ItemIndexPoint[TPoint] = ItemMax;
			ItemName[ItemMax] = TName;
			ItemEnabled[ItemMax] = (sbyte)TEnabled;
			ItemLevel[ItemMax] = (sbyte)TLevel;
			ItemGraph[ItemMax] = TGraph;
			ItemTaisyo[ItemMax] = TTaisyo;
			ItemKakaku[ItemMax] = TKakaku;
			ItemKenkyu[ItemMax][0] = TKen0;
			ItemKenkyu[ItemMax][1] = TKen1;
			ItemKenkyu[ItemMax][2] = TKen2;
			ItemKenkyu[ItemMax][3] = TKen3;
			ItemSetumei[ItemMax] = TSetumei;
			ItemMax++;
		}

		// TEnabled: 2 known from the start, 1 found by SerchNewTaikai.
		public static void AddTaikai(int TPoint, int TEnabled, string TName, int THiyou, int TKikan, int TFace, int TBody, int TKizyun0, int TKizyun1, int TKizyun2, int TKizyun3, int TKouka0, int TKouka1, int TKouka2, int TKouka3, string TSetumei, string TSetumei2)
		{
			int t = TaikaiMax;
			TaikaiPoint[t] = TPoint;
			TaikaiPointIndex[TPoint] = t;
			TaikaiEnabled[t] = TEnabled;
			TaikaiName[t] = TName;
			TaikaiHiyou[t] = THiyou;
			TaikaiKikan[t] = TKikan;
			TaikaiFace[t] = TFace;
			TaikaiBody[t] = TBody;
			TaikaiKizyun[t][0] = TKizyun0;
			TaikaiKizyun[t][1] = TKizyun1;
			TaikaiKizyun[t][2] = TKizyun2;
			TaikaiKizyun[t][3] = TKizyun3;
			TaikaiKouka[t][0] = TKouka0;
			TaikaiKouka[t][1] = TKouka1;
			TaikaiKouka[t][2] = TKouka2;
			TaikaiKouka[t][3] = TKouka3;
			TaikaiSetumei[t] = TSetumei;
			TaikaiSetumei2[t] = TSetumei2;
			TaikaiMax++;
		}

		// One frame of a resident: body offset and rectangle, face offset and rectangle, and the
		// sheet it is cut from.
		public static void AddBodyFace(int TDX, int TDY, int TBU, int TBV, int TBW, int TBH, int TFX, int TFY, int TFU, int TFV, int TFW, int TFH, int THanten, int TMuki, int TSheet)
		{
			BodyFace[BodyFaceMax] = new int[] { TDX, TDY, TBU, TBV, TBW, TBH, TFX, TFY, TFU, TFV, TFW, TFH, THanten, TMuki, TSheet };
			BodyFaceMax++;
		}

		/*---------------------イベント・会話---------------------*/
		public static void AddEvent(int TMode, int TSuzi, int TSuzi2)
		{
			for (int i = 0; i < EventMode.Length; i++)
			{
				if (EventMode[i] == 0)
				{
					EventMode[i] = TMode;
					EventTemp[i] = TSuzi;
					EventTemp2[i] = TSuzi2;
					EventMax++;
					return;
				}
			}
		}

		public static void AddKaiwa(string TText)
		{
			AddKaiwa(TText, 0);
		}

		public static void AddKaiwa(string TText, int TNextMode)
		{
			AddKaiwa(TText, TNextMode, 0, 0, 0);
		}

		public static void AddKaiwa(string TText, int TNextMode, int TMode, int TFukiType, int TFaceType)
		{
			AddKaiwa(TText, TNextMode, TMode, TFukiType, TFaceType, null, -1, -1);
		}

		// A talk, shown page by page ("/"); ModeForm becomes TNextMode after it. TName, TFace and
		// TBody name and show the speaker (TMode 1).
		public static void AddKaiwa(string TText, int TNextMode, int TMode, int TFukiType, int TFaceType, string TName, int TFace, int TBody)
		{
			if (KaiwaMax >= KaiwaMem)
			{
				return;
			}
			KaiwaText[KaiwaMax] = LT(TText);
			KaiwaNextMode[KaiwaMax] = TNextMode;
			KaiwaMode[KaiwaMax] = TMode;
			KaiwaFukiType[KaiwaMax] = TFukiType;
			KaiwaFaceType[KaiwaMax] = TFaceType;
			KaiwaName[KaiwaMax] = TName;
			KaiwaFace[KaiwaMax] = TFace;
			KaiwaBody[KaiwaMax] = TBody;
			KaiwaMax++;
		}

		public static void AddNews(string TTitle, string THonbun)
		{
			AddNews(TTitle, THonbun, 0);
		}

		// The newest issue is number 0; older ones move down and the oldest drops off.
		public static void AddNews(string TTitle, string THonbun, int TMode)
		{
			for (int i = NewsMem - 1; i > 0; i--)
			{
				NewsTitle[i] = NewsTitle[i - 1];
				NewsHonbun[i] = NewsHonbun[i - 1];
				NewsDay[i] = NewsDay[i - 1];
				NewsMode[i] = NewsMode[i - 1];
			}
			NewsTitle[0] = TTitle;
			NewsHonbun[0] = THonbun;
			NewsDay[0] = TimeDay;
			NewsMode[0] = (sbyte)TMode;
			if (NewsMax < NewsMem)
			{
				NewsMax++;
			}
		}

		// A line of the message ticker; the oldest drops off when it is full.
		public static void AddMessage(int TType, int TObjec, string TText)
		{
			if (MessageMax >= MessageMem)
			{
				for (int i = 1; i < MessageMem; i++)
				{
					MessageType[i - 1] = MessageType[i];
					MessageObjec[i - 1] = MessageObjec[i];
					MessageText[i - 1] = MessageText[i];
				}
				MessageMax = MessageMem - 1;
			}
			MessageType[MessageMax] = TType;
			MessageObjec[MessageMax] = TObjec;
			MessageText[MessageMax] = LT(TText);
			MessageMax++;
		}

		public static void EventGChange(int TIndex, int TGraph)
		{
			GraphSet[TIndex] = TGraph;
		}

		// Starts balloon slot TSlot of an object; nothing starts while its text balloon (slot 0)
		// is still showing.
		public static void CallFuki(int TSlot, int TIndex, int TPlus, int TTime, int TObjec)
		{
			if (TObjec < 0 || ObjecFukidasiTime[TObjec][0] > 0)
			{
				return;
			}
			ObjecFukidasiIndex[TObjec][TSlot] = (short)TIndex;
			ObjecFukidasiPlus[TObjec][TSlot] = TPlus;
			ObjecFukidasiEndTime[TObjec][TSlot] = (short)TTime;
			ObjecFukidasiNow[TObjec][TSlot] = 0;
			ObjecFukidasiTime[TObjec][TSlot] = 1;
		}

		public static void SoftKeyChange()
		{
			if (apdat_.frmGame_ == null)
			{
				return;
			}
			if (ModeForm == (int)MODE_FORM.MODE_0_None)
			{
				apdat_.frmGame_.SetSoftLabel(AppData.softLabels_[0], null);
			}
			else
			{
				apdat_.frmGame_.SetSoftLabel(null, AppData.softLabels_[SoftKey.INDEX_BACK]);
			}
		}

		/*---------------------研究---------------------*/
		// Raises a building's four abilities (up to 100), its goods price (up to 30) and its four
		// research powers (up to 5); negative values lower them.
		public static void AddKenPower(int TSei0, int TSei1, int TSei2, int TSei3, int THanbai, int TKen0, int TKen1, int TKen2, int TKen3, int TKentikuIndex)
		{
			int[] sei = { TSei0, TSei1, TSei2, TSei3 };
			int[] ken = { TKen0, TKen1, TKen2, TKen3 };
			for (int k = 0; k < 4; k++)
			{
				KentikuUpSeikaku[TKentikuIndex][k] = (sbyte)JMathClamp(KentikuUpSeikaku[TKentikuIndex][k] + sei[k], 100);
				KentikuUpKenkyu[TKentikuIndex][k] = (sbyte)JMathClamp(KentikuUpKenkyu[TKentikuIndex][k] + ken[k], 5);
			}
			KentikuUpHanbai[TKentikuIndex] = (sbyte)JMathClamp(KentikuUpHanbai[TKentikuIndex] + THanbai, 30);
		}

		// Raises the research powers of the building TPoint.
		public static void AddKenP(int TPoint, int TPlus)
		{
			AddKenPower(0, 0, 0, 0, 0, TPlus, TPlus, TPlus, TPlus, KentikuPointIndex[TPoint]);
		}

		// A master's research points widen the research gauges.
		public static void AddKenkyuMax(int THuman, int TKen0, int TKen1, int TKen2, int TKen3)
		{
			KenkyuPointMax[0] += TKen0;
			KenkyuPointMax[1] += TKen1;
			KenkyuPointMax[2] += TKen2;
			KenkyuPointMax[3] += TKen3;
		}

		private static int JMathClamp(int v, int max)
		{
			return v > max ? max : v;
		}

		/*---------------------街---------------------*/
		// A new town on map TTownIndex: flat ground, starting funds, no buildings or residents,
		// the first resident waiting for a house and the guide's talk pending.
		public static void NewGameStart(int TTownIndex)
		{
			int i;
			int j;
			TownIndex = TTownIndex;
			MapMaxX = MapSize;
			MapMaxY = MapSize;
			MapIndex = JTool.MakeArray<sbyte[][]>(new int[] { MapMaxX + 1, MapMaxY + 1 });
			MapData = JTool.MakeArray<short[][]>(new int[] { MapMaxX + 1, MapMaxY + 1 });
			MapTakasa = JTool.MakeArray<sbyte[][]>(new int[] { MapMaxX + 1, MapMaxY + 1 });
			TTakasa = JTool.MakeArray<int[][]>(new int[] { MapMaxX + 1, MapMaxY + 1 });
			for (i = 0; i <= MapMaxX; i++)
			{
				for (j = 0; j <= MapMaxY; j++)
				{
					MapData[i][j] = 1;
				}
			}
			Array.Clear(BillEnabled, 0, BillEnabled.Length);
			Array.Clear(ObjecEnabled, 0, ObjecEnabled.Length);
			Array.Clear(HumanEnabled, 0, HumanEnabled.Length);
			Array.Clear(EventMode, 0, EventMode.Length);
			Array.Clear(KaishaPListMax, 0, KaishaPListMax.Length);
			Array.Clear(KentikuNumber, 0, KentikuNumber.Length);
			for (i = 0; i < ZyuminMax; i++)
			{
				ZyuminHuman[i] = -1;
				if (ZyuminEnabled[i] == 3)
				{
					ZyuminEnabled[i] = 2;
				}
			}
			BillMax = 0;
			ObjecMax = 0;
			HumanMax = 0;
			EventMax = 0;
			NewsMax = 0;
			KaiwaMax = 0;
			MessageMax = 0;
			Shikin = 3000;
			TimeDay = 0;
			TownScale = 0;
			ZyuminNewPoint = 1;
			TaikaiZikkoIndex = -1;
			ModeForm = (int)MODE_FORM.MODE_0_None;
			CameraX = -DisplayX / 2 + 30;
			CameraY = MapMaxX * 15 - DisplayY / 2;
			SeadonChange();
			SoundPlay(0, -1);
			AddEvent(3, 0, 0);
		}

		// Rebuilds the list of buildings of each kind (KaishaPList by building id).
		public static void CheckTown()
		{
			Array.Clear(KaishaPListMax, 0, KaishaPListMax.Length);
			for (int b = 0; b < BillMax; b++)
			{
				if (BillEnabled[b] == 1)
				{
					int p = KentikuPoint[BillKentiku[b]];
					KaishaPList[p][KaishaPListMax[p]++] = b;
				}
			}
		}

		// A free object slot, or -1; its balloons start empty.
		public static int NewObjec()
		{
			for (int i = 0; i < ObjecMem; i++)
			{
				if (ObjecEnabled[i] == 0)
				{
					for (int j = 0; j < FukiSlotMem; j++)
					{
						ObjecFukidasiTime[i][j] = 0;
						ObjecFukidasiIndex[i][j] = 0;
						ObjecFukidasiNow[i][j] = 0;
						ObjecFukidasiPlus[i][j] = 0;
					}
					return i;
				}
			}
			return -1;
		}

		public static int AddObjec(int TX, int TY, int TCX, int TCY, int TWX, int TWY, int TSY, int TKentiku, int TSyurui, int TTX, int TTY, int TVisible)
		{
			int i = NewObjec();
			if (i < 0)
			{
				return i;
			}
			ObjecEnabled[i] = 1;
			ObjecVisible[i] = (sbyte)TVisible;
			ObjecX[i] = TX;
			ObjecY[i] = TY;
			ObjecCX[i] = (short)TCX;
			ObjecCY[i] = (short)TCY;
			ObjecWX[i] = (short)TWX;
			ObjecWY[i] = (short)TWY;
			ObjecSY[i] = (short)TSY;
			ObjecKentiku[i] = (short)TKentiku;
			ObjecSyurui[i] = (sbyte)TSyurui;
			ObjecTX[i] = (short)TTX;
			ObjecTY[i] = (short)TTY;
			ObjecBill[i] = 0;
			if (ObjecMax <= i)
			{
				ObjecMax = i + 1;
			}
			ObjecRefresh = 1;
			return i;
		}

		// Resident TZyumin moves into house TBill; returns the person's slot, or -1.
		public static int AddHuman(int TZyumin, int TBill)
		{
			int t = -1;
			for (int i = 0; i < HumanMem; i++)
			{
				if (HumanEnabled[i] == 0)
				{
					t = i;
					break;
				}
			}
			int o = NewObjec();
			if (t < 0 || o < 0)
			{
				return -1;
			}
			HumanEnabled[t] = 1;
			HumanZyumin[t] = (short)TZyumin;
			HumanHome[t] = (short)TBill;
			HumanBill[t] = -1;
			HumanHavePet[t] = -1;
			HumanKigae[t] = 0;
			HumanChokin[t] = 0;
			HumanWalkPItem[t] = 0;
			Array.Clear(HumanHaveCar[t], 0, CarMem);
			HumanX[t] = (BillPointX[TBill] * 30) - (BillPointY[TBill] * 30) + 30;
			HumanY[t] = (BillPointX[TBill] * 15) + (BillPointY[TBill] * 15) + 15;
			HumanObjec[t] = (short)o;
			ObjecEnabled[o] = 1;
			ObjecVisible[o] = 1;
			ObjecSyurui[o] = 0;
			ObjecHuman[o] = (short)t;
			ObjecBill[o] = (short)TBill;
			ObjecX[o] = HumanX[t];
			ObjecY[o] = HumanY[t];
			ObjecWX[o] = 16;
			ObjecWY[o] = 24;
			if (ObjecMax <= o)
			{
				ObjecMax = o + 1;
			}
			ZyuminHuman[TZyumin] = (sbyte)t;
			ZyuminEnabled[TZyumin] = 3;
			if (HumanMax <= t)
			{
				HumanMax = t + 1;
			}
			AddEvent(2, t, 0);
			return t;
		}

		// The person leaves the town; the resident waits to move in again.
		public static void DelHuman(int t)
		{
			HumanEnabled[t] = 0;
			ObjecEnabled[HumanObjec[t]] = 0;
			ZyuminHuman[HumanZyumin[t]] = -1;
			ZyuminEnabled[HumanZyumin[t]] = 2;
		}

		// The building on the tile belongs to specialty TPoint.
		public static void SubInputSenmon(int TX, int TY, int TPoint)
		{
			BillSenmon[MapData[TX][TY]][SenmonIndexPoint[TPoint]] = 1;
		}

		/*---------------------描画---------------------*/
		// A number; TColor picks the digit colour (0 white, 1 up, 2 down).
		public static void DrawYen(Graphics g, int TX, int TY, int TNum, int TKeta, int TRight, int TColor)
		{
			string s = "" + TNum;
			if (TRight == 1)
			{
				TX -= g.GetFont(null).StringWidth(s);
			}
			g.DrawString(s, TX, TY);
		}

		public static int DrawMoney(Graphics g, int TX, int TY, int TMoney, int TMode, int TColor, bool TDollar)
		{
			return DrawMoney(g, TX, TY, TMoney, TMode, TColor, TDollar, false, 0);
		}

		// An amount in 万円 (TDollar: in dollars, 1万円 = $100); returns the width drawn.
		public static int DrawMoney(Graphics g, int TX, int TY, int TMoney, int TMode, int TColor, bool TDollar, bool TSmall, int TSpace)
		{
			string s = TDollar ? "$" + JG(TMoney * 100L) : YEN("万円", TMoney);
			if ((TMode & DRAWMONEY_MODE_PLUS) != 0 && TMoney >= 0)
			{
				s = "+" + s;
			}
			int w = g.GetFont(null).StringWidth(s) + TSpace;
			if ((TMode & DRAWMONEY_MODE_CENTER) != 0)
			{
				TX -= w / 2;
			}
			g.DrawString(s, TX, TY);
			return w;
		}

		// Text balloon TIndex (AddFuki) centred on x.
		public static void DrawFuki2(Graphics g, int TX, int TY, int TIndex)
		{
			g.DrawImage(imgDataIcon, TX - FukiW[TIndex] / 2, TY, FukiX[TIndex], FukiY[TIndex], FukiW[TIndex], 10);
			g.DrawString(FukiText[TIndex], TX - FukiW[TIndex] / 2, TY);
		}

		// The name of ability TIndex (balloons 1 to 8).
		public static void DrawFukiParam(Graphics g, int TX, int TY, int TIndex, bool TRight, bool TSmall)
		{
			g.DrawImage(imgDataIcon, TX, TY, FukiX[1 + TIndex], FukiY[1 + TIndex], FukiW[1 + TIndex], 10);
			g.DrawString(FukiText[1 + TIndex], TX, TY);
		}

		// Title TIndex, from the twelve title balloons after the abilities.
		public static void DrawFukiTitle(Graphics g, int TIndex, int TX, int TY)
		{
			g.DrawImage(imgDataIcon, TX, TY, FukiX[9 + TIndex], FukiY[9 + TIndex], FukiW[9 + TIndex], 10);
		}

		public static void DrawGET(Graphics g, int TX, int TY, bool TCenter)
		{
			g.DrawString("GET", TCenter ? TX - g.GetFont(null).StringWidth("GET") / 2 : TX, TY);
		}

		// Fireworks, one frame every 3 ticks, TSize 1 to 3.
		public static void DrawHanabi(Graphics g, int TX, int TY, int TTime, int TSize)
		{
			int w = 16 * TSize;
			g.DrawImage(imgEffect[0], TX - w / 2, TY - w / 2, 0, (TTime / 3 % 4) * w, w, w);
		}

		// The building TKentikuIndex as its sprite, standing on the tile at (TX, TY).
		public static void DrawBillSample(Graphics g, int TX, int TY, int TKentikuIndex, int TMode)
		{
			int file = KentikuGraphFile[TKentikuIndex];
			int graph = KentikuGraph[TKentikuIndex];
			if (file < 0 || file >= imgBill.Length || graph < 0)
			{
				return;
			}
			g.DrawImage(imgBill[file], TX + 30 - KentikuHX[TKentikuIndex] / 2, TY + 29 - KentikuHY[TKentikuIndex], graph % 4 * 60, graph / 4 % 4 * 64, KentikuHX[TKentikuIndex], KentikuHY[TKentikuIndex]);
		}
	}
}
