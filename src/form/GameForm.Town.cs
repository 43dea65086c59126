/*
 * Keeps all of the town's state as static members of the partial GameForm, so every other part of
 * the class reads and writes the same single copy; SoundPlay, for example, uses apdat_ and
 * SoundBGM from here. The size constants come first because the array initializers below use them.
 * Most tables are groups of parallel arrays that share one row index, so BillName[i] and
 * BillPointX[i] describe the same slot i. The arrays are allocated during static initialization,
 * so numbers start at 0 and strings start null. A few fields get no array at all and must be
 * assigned before they are indexed.
 */
using java.util;
using kairo.unity.ui;
using fukuya.main;

namespace form
{
	// The town's tables and state. Types follow Serialize/Deserialize_sys (byte = sbyte, short,
	// int, string); sizes follow how the tables are indexed (building, job, resident, car and
	// item tables by their ids, the rest by slot).
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Fetched once during static initialization, before apdat_ is first read. SoundPlay sends
		/// music to PlayBgm and effects to PlayJingle or PlaySe through this one instance.
		/// </summary>
		internal static AppData apdat_ = AppData.GetInstance();

		/*テーブルの大きさ*/
		internal const int BillMem = 200;
		/// <summary>
		/// The largest table size. Each per-object array has 1500 rows, and each five-slot
		/// ObjecFukidasi table built from it holds 1500 × 5 = 7,500 entries.
		/// </summary>
		internal const int ObjecMem = 1500;
		/// <summary>
		/// The Human and Zyumin tables both have 100 rows, but they are separate arrays with
		/// separate indexes. Row h of a Human array is not row h of a Zyumin array.
		/// </summary>
		internal const int HumanMem = 100;
		/// <summary>
		/// This is the second dimension of HumanPX and HumanPY, giving each human 32 X/Y entries.
		/// Indexes 0 to 31 fit easily in the sbyte HumanPNow and HumanPMax.
		/// </summary>
		internal const int HumanPMem = 32;
		internal const int ZyuminMem = 100;
		/// <summary>
		/// Row count of every per-building table. It also sets the row count of KaishaPList, which
		/// is 124 × BillMem (200) = 24,800 ints allocated up front.
		/// </summary>
		internal const int KentikuMem = 124;
		/// <summary>
		/// This is the last dimension of KentikuSeikaku, KentikuKenkyu and KentikuLevelP, so valid
		/// level indexes run from 0 to 4.
		/// </summary>
		internal const int LevelMem = 5;
		internal const int SenmonMem = 32;
		internal const int CarMem = 15;
		internal const int PetMem = 4;
		internal const int ItemMem = 16;
		internal const int TaikaiMem = 10;
		internal const int FukiMem = 80;
		/// <summary>
		/// Independent of FukiMem. FukiMem sets the 80 rows of the Fuki text and position tables,
		/// while this value gives each object 5 parallel slots in the ObjecFukidasi tables.
		/// </summary>
		internal const int FukiSlotMem = 5;
		/// <summary>
		/// Only the outer length of BodyFace. The 300 inner rows are not allocated by this
		/// constant.
		/// </summary>
		internal const int BodyFaceMem = 300;
		internal const int NewsMem = 20;
		internal const int EventMem = 16;
		internal const int KaiwaMem = 16;
		internal const int MessageMem = 8;
		internal const int MapListMem = 5;
		internal const int MapSize = 40;
		internal const int BirdMem = 8;
		internal const int CloudMem = 8;
		internal const int MeetMem = 10;
		internal const int MeetHumanMem = 8;
		internal const int GyoretuMem = 4;
		internal const int GyoretuHumanMem = 8;
		internal const int KirokuMem = 10;
		internal const int KenPlusMem = 16;
		// Last day of the Lite build (48 days a year).
		internal const int TaikenEnd = 96;

		/*定数*/
		internal const int KPI_5_KONBINI = 5;
		/// <summary>
		/// Each KPI_ value repeats the number in its name. All of them lie below KentikuMem (124),
		/// the largest being 112, so any of them stays inside the Kentiku tables.
		/// </summary>
		internal const int KPI_16_RAMEN = 16;
		internal const int KPI_17_GYUDON = 17;
		internal const int KPI_21_KARDEALER = 21;
		internal const int KPI_27_SYUKUHAKU = 27;
		internal const int KPI_36_TAKARAYA = 36;
		internal const int KPI_42_EIGA = 42;
		internal const int KPI_46_KEIBI = 46;
		internal const int KPI_62_BOKUZYO = 62;
		internal const int KPI_65_IZAKAYA = 65;
		internal const int KPI_73_YAOYA = 73;
		internal const int KPI_75_KEKIYA = 75;
		internal const int KPI_76_HANAYA = 76;
		internal const int KPI_81_MIRINonaruKi = 81;
		internal const int KPI_103_KeitaiShop = 103;
		internal const int KPI_104_PasokonShop = 104;
		internal const int KPI_112_KAPPOU = 112;
		/// <summary>
		/// The IPI_ values also match their names and stay below ItemMem (16), the length of every
		/// Item table.
		/// </summary>
		internal const int IPI_5_CHICHAGE = 5;
		internal const int IPI_6_SPORTSDRINK = 6;
		internal const int IPI_12_COSPUREOUT = 12;
		internal const int GRAPHIC_SCREEN_0 = 0;
		internal const int GRAPHIC_SCREEN_1 = 1;
		internal const int GRAPHIC_SCREEN_2 = 2;
		// DrawMoney flags: a sign in front, centred on x.
		internal const int DRAWMONEY_MODE_PLUS = 1;
		/// <summary>
		/// The two modes are separate bits, 1 and 2, so they can be combined: PLUS | CENTER = 3
		/// asks for both.
		/// </summary>
		internal const int DRAWMONEY_MODE_CENTER = 2;

		/*システム*/
		internal static int SaveVersion;
		internal static int ResourceVersion;
		internal static int KirokuLoad;
		internal static int KidouKaisuu;
		internal static int[] SoundVolume = new int[2];
		/// <summary>
		/// KirokuName, KirokuSuzi and KirokuTouroku share one index over KirokuMem (10) slots.
		/// KirokuName entries are null until filled.
		/// </summary>
		internal static string[] KirokuName = new string[KirokuMem];
		/// <summary>
		/// This field is a long, unlike the int fields around it, so a stored value may go past the
		/// int limit of about 2.1 billion.
		/// </summary>
		internal static long[] KirokuSuzi = new long[KirokuMem];
		internal static sbyte[] KirokuTouroku = new sbyte[KirokuMem];
		internal static sbyte[] ZyuminGraphList = new sbyte[ZyuminMem];
		internal static string SysZyuminName;
		internal static int SysZyuminOn;
		internal static int SysZyuminFace;
		internal static int SysZyuminBody;
		internal static int SysZyuminKentikuPoint;
		internal static int SysZyuminJob;
		internal static int SysZyuminWalkItem;
		internal static int SysZyuminWalkLong;
		/// <summary>
		/// One entry per car id, the same width as each row of HumanHaveCar.
		/// </summary>
		internal static int[] SysZyuminHaveCar = new int[CarMem];
		/// <summary>
		/// It has 4 entries, the same width as the rows of ZyuminParaNow_ and ZyuminParaMoto, as
		/// does SysZyuminKizyunPara.
		/// </summary>
		internal static int[] SysZyuminPara = new int[4];
		internal static int[] SysZyuminKizyunPara = new int[4];
		internal static int SysSpeedLockOff;
		internal static int PointingDevicePower;
		internal static int[] DebugMode = new int[4];
		internal static int DebugCode;
		internal static int DebugCount;
		internal static int DebugNedan;
		internal static int MainMode;
		internal static int GameSpeed;
		internal static int GameBGM;
		/// <summary>
		/// SoundPlay sets this only when it switches tracks with (0, -1) and finds SoundMainBGM()
		/// differs. It starts at 0, so the first switch plays unless SoundMainBGM() also returns 0.
		/// A call SoundPlay(0, n) with n other than -1 plays this stored value, not n.
		/// </summary>
		internal static int SoundBGM;
		internal static int[] KeyDown = new int[8];
		internal static int KeyAnimeT;
		internal static int KeyAnimeMain;
		internal static int TitleMode;
		internal static int TitleTime;
		internal static int[] TitleBakuhaTime = new int[4];
		/// <summary>
		/// A 16 by 16 int table whose entries all start at 0 after allocation.
		/// </summary>
		internal static int[][] atantbl = JTool.MakeArray<int[][]>(new int[] { 16, 16 });
		/// <summary>
		/// A single generator shared by the whole class. Every draw advances the one sequence that
		/// all other callers also read from.
		/// </summary>
		internal static JRandom Rnd = new JRandom();

		/*画像*/
		internal static Image imgMain = Image.CreateImage(256, 256);
		internal static Image imgComTouch_ = Image.CreateImage(256, 128);
		internal static Image imgCursorNo = Image.CreateImage(22, 22);
		internal static Image imgDataIcon = Image.CreateImage(256, 256);
		internal static Image imgDestruct = Image.CreateImage(256, 64);
		internal static Image imgCloud = Image.CreateImage(256, 128);
		internal static Image imgNum = Image.CreateImage(128, 16);
		/// <summary>
		/// Three images, so valid indexes are 0 to 2.
		/// </summary>
		internal static Image[] imgEffect = { Image.CreateImage(64, 256), Image.CreateImage(64, 256), Image.CreateImage(64, 256) };
		/// <summary>
		/// An array of exactly one image, so only index 0 is valid.
		/// </summary>
		internal static Image[] imgInterface = { Image.CreateImage(256, 256) };
		// Building sheets, one per KentikuGraphFile.
		internal static Image[] imgBill = { Image.CreateImage(240, 256), Image.CreateImage(240, 256), Image.CreateImage(240, 256),
			Image.CreateImage(240, 256), Image.CreateImage(240, 256), Image.CreateImage(240, 256) };
		// The sheet variant each graphic slot shows (EventGChange): 3 season, 4 event screen, 5 to 8 map parts.
		internal static int[] GraphSet = new int[9];
		/// <summary>
		/// Starts at -1, not 0. No array here has -1 as a valid index, so it can name neither a
		/// GraphSet slot nor an imgBill sheet.
		/// </summary>
		internal static int SeasonGraph = -1;
		internal static int SetDrawWall = 1;
		internal static int DisplayX = 240;
		internal static int DisplayY = 240;

		/*街*/
		internal static string ZaibatuName = "";
		internal static int TownIndex;
		internal static int TownRocket;
		internal static int TimeDay;
		internal static int GameSeason;
		internal static int Shikin;
		/// <summary>
		/// Shaped 7 × 2 × 3, which is 42 ints, and addressed as SyusiList[a][b][c] with a &lt; 7, b
		/// &lt; 2 and c &lt; 3.
		/// </summary>
		internal static int[][][] SyusiList = JTool.MakeArray<int[][][]>(new int[] { 7, 2, 3 });
		internal static int YTime;
		internal static int YTemp;
		internal static int YatinMax;
		internal static int YatinKyonenMax;
		internal static int[] TownPlusPara = new int[4];
		/// <summary>
		/// TownKakoKokudaka and TownKakoUriage each keep 20 entries. That length is written here
		/// directly rather than taken from a size constant.
		/// </summary>
		internal static int[] TownKakoKokudaka = new int[20];
		internal static int[] TownKakoUriage = new int[20];
		internal static int ZaibatuTikaRank;
		internal static int ZaibatuZenkaiTikaRank;
		internal static int ZaibatuZenkaiTikaNedan;
		internal static int ZaibatuKonkaiRank;
		internal static int ZaibatuKonkaiTikaNedan;
		internal static int ZaibatuKenMax;
		internal static int ZaibatuClear;
		internal static int[] ClearPoint = new int[9];
		internal static int MapListMax;
		/// <summary>
		/// MapName and MapMemo share the 5-slot MapListMem index. Both start with null entries.
		/// </summary>
		internal static string[] MapName = new string[MapListMem];
		internal static string[] MapMemo = new string[MapListMem];
		internal static string[] ScaleName = new string[5];
		/// <summary>
		/// It is declared without an array, so it stays null until assigned, and indexing it before
		/// then throws NullReferenceException.
		/// </summary>
		internal static int[][] TTakasa;
		internal static int TTakaOK;
		/// <summary>
		/// Index k of SerchAroundX and SerchAroundY together gives one of four orthogonal steps:
		/// k=0 is (0,-1), 1 is (1,0), 2 is (0,1) and 3 is (-1,0). Adding each pair to a cell visits
		/// its four neighbours with no diagonals.
		/// </summary>
		internal static int[] SerchAroundX = { 0, 1, 0, -1 };
		internal static int[] SerchAroundY = { -1, 0, 1, 0 };
		internal static int[] MawariList = new int[16];
		internal static int IzyuNow;
		internal static int IzyuMax;
		internal static int IzyuTime;
		/// <summary>
		/// Holds 32 sbyte entries, so each stored value must stay within -128 to 127.
		/// </summary>
		internal static sbyte[] IzyuList = new sbyte[32];

		/*カメラ・ポインタ*/
		internal static int CameraX;
		internal static int CameraY;
		internal static int CameraZenkaiX;
		internal static int CameraZenkaiY;
		internal static int PointX;
		internal static int PointY;
		internal static int PointerIndex;
		internal static int PointerMode;
		internal static int PointerTime;
		internal static int PointerX;
		internal static int PointerY;
		internal static int PointerZenkaiX;
		internal static int PointerZenkaiY;
		internal static int PointerTimeHuman;
		internal static int BombTime;
		internal static int BombX;
		internal static int BombY;
		internal static int BombKatati;

		/*画面*/
		internal static int ModeMenu;
		internal static int ModeFormZenkai;
		internal static int PanelMode;
		internal static int ZenkaiFormTime;
		internal static int FormX;
		internal static int FormTime;
		internal static int MenuSubY;
		internal static int MenuSubTime;
		internal static int YesNoX;
		internal static int EventYesNo;
		internal static int TListMax;
		/// <summary>
		/// Holds 200 entries (2 × HumanMem), a fixed length that does not follow TListMax.
		/// </summary>
		internal static int[] TList = new int[HumanMem * 2];

		/*建築*/
		internal static int KentikuIndex;
		internal static int KentikuStep;
		internal static int KentikuHanten;
		internal static int KentikuX;
		internal static int KentikuY;
		internal static int KentikuX2;
		internal static int KentikuY2;
		internal static string[] KentikuName = new string[KentikuMem];
		internal static int[] KentikuPoint = new int[KentikuMem];
		internal static short[] KentikuPointIndex = new short[KentikuMem];
		internal static int[] KentikuHiyou = new int[KentikuMem];
		internal static int[] KentikuAisyo = new int[KentikuMem];
		internal static int[] KentikuKouziTime = new int[KentikuMem];
		internal static int[] KentikuKazari = new int[KentikuMem];
		internal static int[] KentikuFormX = new int[KentikuMem];
		internal static int[] KentikuGraph = new int[KentikuMem];
		internal static int[] KentikuGraphFile = new int[KentikuMem];
		internal static int[] KentikuHX = new int[KentikuMem];
		internal static int[] KentikuHY = new int[KentikuMem];
		internal static int[] KentikuZX = new int[KentikuMem];
		internal static int[] KentikuZY = new int[KentikuMem];
		internal static int[] KentikuKatati = new int[KentikuMem];
		internal static short[][] KentikuShort = JTool.MakeArray<short[][]>(new int[] { KentikuMem, 4 });
		/// <summary>
		/// KentikuMem × 5 × LevelMem = 124 × 5 × 5 = 3,100 ints. The middle dimension is 5 here,
		/// but 4 in KentikuKenkyu and the KentikuUp tables, so indexes valid in one are not all
		/// valid in the others.
		/// </summary>
		internal static int[][][] KentikuSeikaku = JTool.MakeArray<int[][][]>(new int[] { KentikuMem, 5, LevelMem });
		internal static int[][][] KentikuKenkyu = JTool.MakeArray<int[][][]>(new int[] { KentikuMem, 4, LevelMem });
		internal static int[][] KentikuLevelP = JTool.MakeArray<int[][]>(new int[] { KentikuMem, LevelMem });
		internal static int[] KentikuParaMax = new int[KentikuMem];
		/// <summary>
		/// KentikuBillMax, KentikuInMax, KentikuLevel and KentikuItemMax are sbyte per building, so
		/// each value must fit in -128 to 127.
		/// </summary>
		internal static sbyte[] KentikuBillMax = new sbyte[KentikuMem];
		internal static sbyte[] KentikuInMax = new sbyte[KentikuMem];
		internal static int[] KentikuHuman = new int[KentikuMem];
		internal static sbyte[] KentikuLevel = new sbyte[KentikuMem];
		internal static sbyte[] KentikuItemMax = new sbyte[KentikuMem];
		/// <summary>
		/// KentikuUpSeikaku and KentikuUpKenkyu are 124 × 4 sbyte tables, indexed like the middle
		/// dimension of KentikuKenkyu.
		/// </summary>
		internal static sbyte[][] KentikuUpSeikaku = JTool.MakeArray<sbyte[][]>(new int[] { KentikuMem, 4 });
		internal static sbyte[][] KentikuUpKenkyu = JTool.MakeArray<sbyte[][]>(new int[] { KentikuMem, 4 });
		internal static sbyte[] KentikuUpHanbai = new sbyte[KentikuMem];
		internal static short[] KentikuNumber = new short[KentikuMem];
		internal static int[] KentikuRieki = new int[KentikuMem];
		internal static int[] KentikuShihon = new int[KentikuMem];
		internal static short[] KentikuTimeKenkyu = new short[KentikuMem];
		internal static int[] KaishaPListMax = new int[KentikuMem];
		/// <summary>
		/// One row per building id, with a column for each of the 200 BillMem slots. KaishaPListMax
		/// and KaishaPMawari hold one int per building beside it.
		/// </summary>
		internal static int[][] KaishaPList = JTool.MakeArray<int[][]>(new int[] { KentikuMem, BillMem });
		internal static int[] KaishaPMawari = new int[KentikuMem];
		internal static int KenPlusMax;
		/// <summary>
		/// Has 16 entries (KenPlusMem). KenPlusMax is a separate int and nothing here bounds it.
		/// </summary>
		internal static int[] KenPlusPoint = new int[KenPlusMem];

		/*ビル*/
		internal static int BillIndex;
		internal static int BillMax;
		/// <summary>
		/// Every Bill array in this group shares the same 200-slot index, so slot b spans
		/// BillEnabled[b], BillName[b], BillPointX[b] and so on.
		/// </summary>
		internal static sbyte[] BillEnabled = new sbyte[BillMem];
		internal static string[] BillName = new string[BillMem];
		internal static short[] BillPointX = new short[BillMem];
		internal static short[] BillPointY = new short[BillMem];
		internal static int[] BillTime = new int[BillMem];
		internal static int[] BillRieki = new int[BillMem];
		internal static int[] BillUriage = new int[BillMem];
		internal static int[] BillTimeDay = new int[BillMem];
		internal static short[] BillObjec = new short[BillMem];
		internal static short[] BillHuman = new short[BillMem];
		internal static sbyte[] BillMeet = new sbyte[BillMem];
		internal static sbyte[] BillKouzi = new sbyte[BillMem];
		internal static sbyte[] BillItemKaisu = new sbyte[BillMem];
		internal static short[] BillGraph = new short[BillMem];
		internal static short[] BillWaitMax = new short[BillMem];
		internal static int[] BillRaikyaku = new int[BillMem];
		internal static int[] BillBonus = new int[BillMem];
		internal static short[] BillPlusObjecMax = new short[BillMem];
		/// <summary>
		/// Holds 4 shorts per bill slot, giving 200 × 4 entries.
		/// </summary>
		internal static short[][] BillPlusObjec = JTool.MakeArray<short[][]>(new int[] { BillMem, 4 });
		internal static sbyte[] BillInNow = new sbyte[BillMem];
		internal static sbyte[] BillInMax = new sbyte[BillMem];
		/// <summary>
		/// One sbyte per bill slot and Senmon id, 200 × 32 = 6,400 entries. Its column count
		/// matches the 32-row Senmon tables.
		/// </summary>
		internal static sbyte[][] BillSenmon = JTool.MakeArray<sbyte[][]>(new int[] { BillMem, SenmonMem });
		internal static short[] BillZenkaiNiki = new short[BillMem];

		/*オブジェクト*/
		internal static sbyte[] ObjecHanten = new sbyte[ObjecMem];
		internal static short[] ObjecUpDown = new short[ObjecMem];
		internal static short[] ObjecHuman = new short[ObjecMem];
		internal static short[] ObjecTakasa = new short[ObjecMem];
		/// <summary>
		/// The five ObjecFukidasi arrays work as one table. For object o and slot s (0 to 4), each
		/// array holds one field at [o][s]: Time, Index and EndTime are short, while Now and Plus
		/// are int.
		/// </summary>
		internal static short[][] ObjecFukidasiTime = JTool.MakeArray<short[][]>(new int[] { ObjecMem, FukiSlotMem });
		internal static short[][] ObjecFukidasiIndex = JTool.MakeArray<short[][]>(new int[] { ObjecMem, FukiSlotMem });
		internal static short[][] ObjecFukidasiEndTime = JTool.MakeArray<short[][]>(new int[] { ObjecMem, FukiSlotMem });
		internal static int[][] ObjecFukidasiNow = JTool.MakeArray<int[][]>(new int[] { ObjecMem, FukiSlotMem });
		internal static int[][] ObjecFukidasiPlus = JTool.MakeArray<int[][]>(new int[] { ObjecMem, FukiSlotMem });

		/*住民*/
		internal static int ZyuminMax;
		internal static int ZyuminNewPoint;
		internal static int ZyuminIndex;
		internal static int[] ZyuminPointIndex = new int[ZyuminMem];
		internal static string[] ZyuminName = new string[ZyuminMem];
		/// <summary>
		/// Like the Bill tables, all Zyumin arrays share one 100-row index.
		/// </summary>
		internal static sbyte[] ZyuminEnabled = new sbyte[ZyuminMem];
		internal static sbyte[] ZyuminHuman = new sbyte[ZyuminMem];
		internal static int[] ZyuminSeibetu = new int[ZyuminMem];
		internal static short[] ZyuminFace = new short[ZyuminMem];
		internal static short[] ZyuminBody = new short[ZyuminMem];
		internal static int[] ZyuminRank = new int[ZyuminMem];
		internal static sbyte[] ZyuminWalkLong = new sbyte[ZyuminMem];
		/// <summary>
		/// ZyuminParaNow_ and ZyuminParaMoto are two 100 × 4 short tables of the same shape, so
		/// entry [r][k] of one lines up with [r][k] of the other.
		/// </summary>
		internal static short[][] ZyuminParaNow_ = JTool.MakeArray<short[][]>(new int[] { ZyuminMem, 4 });
		internal static short[][] ZyuminParaMoto = JTool.MakeArray<short[][]>(new int[] { ZyuminMem, 4 });

		/*人*/
		internal static int HumanIndex;
		internal static short[] HumanDegree = new short[HumanMem];
		internal static short[] HumanWalkLong = new short[HumanMem];
		internal static short[] HumanGoalLong = new short[HumanMem];
		internal static int[] HumanTime = new int[HumanMem];
		internal static int[] HumanStop = new int[HumanMem];
		internal static sbyte[] HumanActionMode = new sbyte[HumanMem];
		internal static short[] HumanActionTime = new short[HumanMem];
		internal static short[] HumanAnime = new short[HumanMem];
		internal static sbyte[] HumanTempAnime = new sbyte[HumanMem];
		internal static sbyte[] HumanGyoretu = new sbyte[HumanMem];
		internal static int[] HumanX = new int[HumanMem];
		internal static int[] HumanY = new int[HumanMem];
		internal static short[] HumanHome = new short[HumanMem];
		internal static short[] HumanBill = new short[HumanMem];
		internal static sbyte[] HumanBillMode = new sbyte[HumanMem];
		internal static sbyte[] HumanBillData = new sbyte[HumanMem];
		internal static short[] HumanNextFuki = new short[HumanMem];
		internal static short[] HumanNextBill = new short[HumanMem];
		internal static short[] HumanMode = new short[HumanMem];
		internal static short[] HumanChokin = new short[HumanMem];
		internal static int[] HumanJobChange = new int[HumanMem];
		internal static sbyte[] HumanGraph = new sbyte[HumanMem];
		internal static sbyte[] HumanBillWaitCount = new sbyte[HumanMem];
		internal static short[] HumanBillMax = new short[HumanMem];
		internal static short[] HumanFace_ = new short[HumanMem];
		internal static short[] HumanObjec = new short[HumanMem];
		internal static short[] HumanTanka = new short[HumanMem];
		internal static sbyte[] HumanBonus = new sbyte[HumanMem];
		/// <summary>
		/// A 100 × 4 sbyte table, so each human has four small values in the -128 to 127 range.
		/// </summary>
		internal static sbyte[][] HumanByte = JTool.MakeArray<sbyte[][]>(new int[] { HumanMem, 4 });
		internal static sbyte[] HumanMeetHost = new sbyte[HumanMem];
		internal static int[] HumanMeetWait = new int[HumanMem];
		internal static sbyte[] HumanChangeTime = new sbyte[HumanMem];
		internal static short[] HumanGoMeet = new short[HumanMem];
		/// <summary>
		/// One sbyte per human and car id, 100 × 15. Its rows are the same width as
		/// SysZyuminHaveCar.
		/// </summary>
		internal static sbyte[][] HumanHaveCar = JTool.MakeArray<sbyte[][]>(new int[] { HumanMem, CarMem });
		/// <summary>
		/// Two shorts per human.
		/// </summary>
		internal static short[][] HumanRireki = JTool.MakeArray<short[][]>(new int[] { HumanMem, 2 });
		internal static sbyte[] HumanCarIndex = new sbyte[HumanMem];
		internal static sbyte[] HumanCarYoyaku = new sbyte[HumanMem];
		internal static sbyte[] HumanCarCount = new sbyte[HumanMem];
		internal static sbyte[] HumanWalkPItem = new sbyte[HumanMem];
		internal static sbyte[] HumanPNow = new sbyte[HumanMem];
		internal static sbyte[] HumanPMax = new sbyte[HumanMem];
		internal static sbyte[] HumanNarabuLock = new sbyte[HumanMem];
		internal static short[] HumanNarabuIndex = new short[HumanMem];
		internal static sbyte[] HumanNarabuDirec = new sbyte[HumanMem];
		internal static sbyte[] HumanNarabuNon = new sbyte[HumanMem];
		internal static short[] HumanLastPX = new short[HumanMem];
		internal static short[] HumanLastPY = new short[HumanMem];
		internal static short[] HumanZenkaiPointX = new short[HumanMem];
		internal static short[] HumanZenkaiPointY = new short[HumanMem];
		/// <summary>
		/// HumanPX and HumanPY are each 100 × 32 ints. HumanPNow and HumanPMax hold per-human sbyte
		/// values, which are enough for any index 0 to 31 into these rows.
		/// </summary>
		internal static int[][] HumanPX = JTool.MakeArray<int[][]>(new int[] { HumanMem, HumanPMem });
		internal static int[][] HumanPY = JTool.MakeArray<int[][]>(new int[] { HumanMem, HumanPMem });
		internal static short[] HumanZX = new short[HumanMem];
		internal static short[] HumanZY = new short[HumanMem];
		internal static sbyte[] HumanPet = new sbyte[HumanMem];
		internal static sbyte[] HumanHavePet = new sbyte[HumanMem];
		internal static int[] HumanMountX = new int[HumanMem];
		internal static int[] HumanMountY = new int[HumanMem];
		internal static short[] HumanMountAnime = new short[HumanMem];
		internal static sbyte[] HumanMountZY = new sbyte[HumanMem];
		internal static sbyte[] HumanRoadCancel = new sbyte[HumanMem];

		/*集まり*/
		internal static sbyte[] MeetEnabled = new sbyte[MeetMem];
		internal static int[] MeetMode = new int[MeetMem];
		internal static int[] MeetTime = new int[MeetMem];
		internal static int[] MeetFirstTime = new int[MeetMem];
		internal static int[] MeetHumanNow = new int[MeetMem];
		internal static int[] MeetHumanMax = new int[MeetMem];
		/// <summary>
		/// MeetHumanNowList and MeetHumanMaxList are each 10 Meet slots × 8 shorts. MeetHumanNow
		/// and MeetHumanMax hold one int per Meet slot.
		/// </summary>
		internal static short[][] MeetHumanNowList = JTool.MakeArray<short[][]>(new int[] { MeetMem, MeetHumanMem });
		internal static short[][] MeetHumanMaxList = JTool.MakeArray<short[][]>(new int[] { MeetMem, MeetHumanMem });
		internal static int[] MeetBill = new int[MeetMem];
		internal static int[] MeetNextKigae = new int[MeetMem];
		internal static sbyte[] GyoretuEnabled = new sbyte[GyoretuMem];
		internal static sbyte[] GyoretuMax = new sbyte[GyoretuMem];
		internal static short[] GyoretuRyoko = new short[GyoretuMem];
		/// <summary>
		/// GyoretuHuman, GyoretuVisible, GyoretuX, GyoretuY and GyoretuAnime are parallel 4 × 8
		/// tables indexed [g][k]. GyoretuMax holds one sbyte per g.
		/// </summary>
		internal static short[][] GyoretuHuman = JTool.MakeArray<short[][]>(new int[] { GyoretuMem, GyoretuHumanMem });
		internal static sbyte[][] GyoretuVisible = JTool.MakeArray<sbyte[][]>(new int[] { GyoretuMem, GyoretuHumanMem });
		internal static short[][] GyoretuX = JTool.MakeArray<short[][]>(new int[] { GyoretuMem, GyoretuHumanMem });
		internal static short[][] GyoretuY = JTool.MakeArray<short[][]>(new int[] { GyoretuMem, GyoretuHumanMem });
		internal static short[][] GyoretuAnime = JTool.MakeArray<short[][]>(new int[] { GyoretuMem, GyoretuHumanMem });

		/*鳥・雲*/
		internal static int BirdMax;
		/// <summary>
		/// Unlike most tables here, every Bird and Cloud array uses plain int, with 8 entries each.
		/// </summary>
		internal static int[] BirdEnabled = new int[BirdMem];
		internal static int[] BirdObjec = new int[BirdMem];
		internal static int[] BirdGraph = new int[BirdMem];
		internal static int[] BirdDegree = new int[BirdMem];
		internal static int[] BirdX = new int[BirdMem];
		internal static int[] BirdY = new int[BirdMem];
		internal static int[] BirdPX = new int[BirdMem];
		internal static int[] BirdPY = new int[BirdMem];
		internal static int[] BirdMode = new int[BirdMem];
		internal static int[] BirdTime = new int[BirdMem];
		internal static int[] BirdSpeed = new int[BirdMem];
		internal static int[] CloudX = new int[CloudMem];
		internal static int[] CloudY = new int[CloudMem];
		internal static int[] CloudMode = new int[CloudMem];
		internal static int[] CloudRain = new int[CloudMem];
		internal static int[] CloudTakasaY = new int[CloudMem];

		/*専門街*/
		internal static string[] SenmonName = new string[SenmonMem];
		internal static int[] SenmonPoint = new int[SenmonMem];
		internal static int[] SenmonIndexPoint = new int[SenmonMem];
		internal static int[] SenmonUpMap = new int[SenmonMem];
		internal static int[] SenmonUpHanbai = new int[SenmonMem];
		/// <summary>
		/// A 32 × 4 int table, one row per Senmon id.
		/// </summary>
		internal static int[][] SenmonKentikuP = JTool.MakeArray<int[][]>(new int[] { SenmonMem, 4 });
		internal static int[] SenmonPointList = new int[SenmonMem];

		/*職業*/
		internal static int JobNextIndex;
		internal static int JobChosenMax;
		/// <summary>
		/// The Job arrays are only declared, so each one is null and has no length until assigned.
		/// Their sizes are not tied to any constant here.
		/// </summary>
		internal static string[] JobName;
		internal static int[] JobIndexPoint;
		internal static int[] JobKyuyo;
		internal static int[][] JobByte;
		internal static int[][] JobMasterKenkyu;
		internal static int[] JobMasterHuman;
		internal static short[] JobBill;
		internal static sbyte[] JobSkill;

		/*研究*/
		internal static int KenkyuIndex;
		internal static int KenkyuNow;
		/// <summary>
		/// KenkyuName, KenkyuPoint and KenkyuPointMax share 4 slots, as do KaitoriKati and
		/// KaitoriPoint.
		/// </summary>
		internal static string[] KenkyuName = new string[4];
		internal static int[] KenkyuPoint = new int[4];
		internal static int[] KenkyuPointMax = new int[4];
		/// <summary>
		/// 2 × 5 × 4 = 40 shorts. Its last dimension of 4 matches the 4-slot Kenkyu arrays.
		/// </summary>
		internal static short[][][] BalanceKenkyuPlus = JTool.MakeArray<short[][][]>(new int[] { 2, 5, 4 });
		internal static int KenkyuKaitoriMax;
		internal static int KenkyuKaitoriNow;
		internal static int KenkyuKaitoriNedan;
		internal static int[] KaitoriKati = new int[4];
		internal static int[] KaitoriPoint = new int[4];

		/*乗り物・ペット・アイテム・大会*/
		internal static int CarMax;
		internal static string[] CarName = new string[CarMem];
		internal static int[] CarPoint = new int[CarMem];
		internal static int[] CarIndexPoint = new int[CarMem];
		internal static int[] CarSyurui = new int[CarMem];
		internal static int[] CarSpeed = new int[CarMem];
		internal static int[] CarLong = new int[CarMem];
		internal static int PetMax;
		internal static string[] PetName = new string[PetMem];
		internal static int[] PetGraph = new int[PetMem];
		/// <summary>
		/// Four pets, each with 4 ints.
		/// </summary>
		internal static int[][] PetSeikaku = JTool.MakeArray<int[][]>(new int[] { PetMem, 4 });
		internal static string[] ItemName = new string[ItemMem];
		internal static string[] ItemSetumei = new string[ItemMem];
		internal static int[] ItemPoint = new int[ItemMem];
		internal static int[] ItemIndexPoint = new int[ItemMem];
		internal static int[] ItemGraph = new int[ItemMem];
		internal static int[] ItemTaisyo = new int[ItemMem];
		internal static int[] ItemKakaku = new int[ItemMem];
		/// <summary>
		/// 16 items × 4 ints. ItemHave holds one sbyte per item.
		/// </summary>
		internal static int[][] ItemKenkyu = JTool.MakeArray<int[][]>(new int[] { ItemMem, 4 });
		internal static sbyte[] ItemHave = new sbyte[ItemMem];
		internal static int ItemDevNow;
		internal static int ItemDevMax;
		internal static int ItemDevIndex;
		internal static int ItemKigaeTimeDay;
		internal static int ItemKigaeFace;
		internal static int ItemKigaeBody;
		internal static string[] TaikaiName = new string[TaikaiMem];
		internal static string[] TaikaiSetumei = new string[TaikaiMem];
		internal static string[] TaikaiSetumei2 = new string[TaikaiMem];
		internal static int[] TaikaiPoint = new int[TaikaiMem];
		internal static int[] TaikaiPointIndex = new int[TaikaiMem];
		internal static int[] TaikaiHiyou = new int[TaikaiMem];
		internal static int[] TaikaiKikan = new int[TaikaiMem];
		internal static int[] TaikaiFace = new int[TaikaiMem];
		internal static int[] TaikaiBody = new int[TaikaiMem];
		/// <summary>
		/// TaikaiKizyun, TaikaiKouka and TaikaiTokuten are 10 × 4 int tables, one row per Taikai
		/// slot.
		/// </summary>
		internal static int[][] TaikaiKizyun = JTool.MakeArray<int[][]>(new int[] { TaikaiMem, 4 });
		internal static int[][] TaikaiKouka = JTool.MakeArray<int[][]>(new int[] { TaikaiMem, 4 });
		internal static int[][] TaikaiTokuten = JTool.MakeArray<int[][]>(new int[] { TaikaiMem, 4 });
		internal static int[] TaikaiKako = new int[TaikaiMem];
		/// <summary>
		/// Starts at -1, outside the 0 to 9 range of the Taikai tables, so it addresses no Taikai
		/// row until assigned.
		/// </summary>
		internal static int TaikaiZikkoIndex = -1;
		internal static int TaikaiZikkoHuman;
		internal static int TaikaiZikkoStep;
		internal static int TaikaiZikkoTimeDay;
		internal static int TaikaiZikkoReport;
		internal static int TaikaiZikkoBillIndex;

		/*フキダシ・体*/
		internal static int FukiMax;
		internal static int[] FukiColor = new int[FukiMem];
		internal static string[] FukiText = new string[FukiMem];
		internal static int[] FukiX = new int[FukiMem];
		internal static int[] FukiY = new int[FukiMem];
		internal static int[] FukiW = new int[FukiMem];
		internal static int BodyFaceMax;
		/// <summary>
		/// Only the outer array of 300 rows is created, and every row starts null. Each row must be
		/// allocated before BodyFace[i][j] is read or written, and rows may differ in length.
		/// </summary>
		internal static int[][] BodyFace = new int[BodyFaceMem][];

		/*イベント・会話・ニュース*/
		internal static int EventMax;
		/// <summary>
		/// EventMode, EventTemp and EventTemp2 share 16 slots (EventMem), while EventCall has a
		/// separate length of 64.
		/// </summary>
		internal static int[] EventMode = new int[EventMem];
		internal static int[] EventTemp = new int[EventMem];
		internal static int[] EventTemp2 = new int[EventMem];
		internal static int[] EventCall = new int[64];
		/// <summary>
		/// HelpTalk has 16 shorts and NewsTalk has 64. Neither length comes from a constant.
		/// </summary>
		internal static short[] HelpTalk = new short[16];
		internal static short[] NewsTalk = new short[64];
		internal static int EventSuzi;
		internal static int EventSuzi2;
		internal static int EventKentiku;
		internal static int EventZyumin;
		internal static string EventCaption;
		internal static int EventStringCenter;
		internal static int EventActionMode;
		internal static int EventDrawBanzai;
		internal static int EventDrawHanabi;
		internal static int EventDrawHuman;
		internal static int EventNextShikin;
		internal static int EventNextShikinMode;
		internal static int EventTownsNextGraph;
		internal static string EventTownsNextKaiwa;
		internal static string KaiwaNextEvent;
		internal static int KaiwaNextAction;
		internal static int KaiwaMax;
		/// <summary>
		/// All eight Kaiwa arrays share 16 slots (KaiwaMem), so slot i spans KaiwaText[i] through
		/// KaiwaBody[i].
		/// </summary>
		internal static string[] KaiwaText = new string[KaiwaMem];
		internal static int[] KaiwaNextMode = new int[KaiwaMem];
		internal static int[] KaiwaMode = new int[KaiwaMem];
		internal static int[] KaiwaFukiType = new int[KaiwaMem];
		internal static int[] KaiwaFaceType = new int[KaiwaMem];
		internal static string[] KaiwaName = new string[KaiwaMem];
		internal static int[] KaiwaFace = new int[KaiwaMem];
		internal static int[] KaiwaBody = new int[KaiwaMem];
		internal static int NewsMax;
		/// <summary>
		/// NewsHonbun and NewsDay share 20 slots, and NewsMax is a separate int.
		/// </summary>
		internal static string[] NewsHonbun = new string[NewsMem];
		internal static int[] NewsDay = new int[NewsMem];
		internal static int MessageMax;
		/// <summary>
		/// MessageType, MessageObjec and MessageText share 8 slots (MessageMem), and MessageMax is
		/// a separate int.
		/// </summary>
		internal static int[] MessageType = new int[MessageMem];
		internal static int[] MessageObjec = new int[MessageMem];
		internal static string[] MessageText = new string[MessageMem];
	}
}
