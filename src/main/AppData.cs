using java.lang;
using java.util;
using kairo.unity.util;
using fukuya.data;
using game;

namespace fukuya.main
{
	/// <summary>
	/// The state of the whole game, one instance for every form: the floors, the people, the
	/// game data tables, the save records and the clock, money, weather and cleanliness kept in
	/// them.
	/// </summary>
	public partial class AppData
	{
		// Seconds the clock moves per frame in each hour band; closed hours run fastest.
		public const int EARY_MORNING_FRAME_TIME = 10;
		public const int MORING_FRAME_TIME = 6;
		public const int AFTERNOON_FRAME_TIME = 6;
		public const int EVENING_FRAME_TIME = 6;
		public const int NIGHT_FRAME_TIME = 8;
		public const int CLOSE_FRAME_TIME = 60;
		// Passers-by on the street at most in each hour band, and the chance in 100 a tick that
		// one more sets out.
		public const int EARY_MORNING_PASSER_COUNT = 2;
		public const int MORNING_PASSER_COUNT = 4;
		public const int AFTERNOON_PASSER_COUNT = 6;
		public const int EVENING_PASSER_COUNT = 5;
		public const int NIGHT_PASSER_COUNT = 3;
		public const int CLOSE_PASSER_COUNT = 1;
		public const int PASSER_RATIO = 20;

		// Speech bubbles (images of the bubble sheet) picked at random for an occasion.
		public static readonly int[] FUKIDASHI_CUSTOMER_VISIT = new int[] { 0, 1, 2 };
		public static readonly int[] FUKIDASHI_BUILD_RACK = new int[] { 10, 11 };
		public static readonly int[] FUKIDASHI_REPAIR_RACK = new int[] { 12, 13 };

		// save_: ints[4] year, [5] month, [6] week of the month, [7] second of the day,
		// lngs[0] money, lngs[6..11] income and lngs[12..17] expenses of the year by kind 1..6.
		public const int SAVEI_MEDAL = 3;
		public const int SAVEI_CLEANLINESS = 10;
		public const int SAVEI_CLEANING = 11;
		public const int SAVE_INTS = 160;
		public const int SYSSAVE_INTS = 32;

		public const string GAME_DATA_FILE = "gamedata.txt";

		private static AppData instance_;
		private static JRandom random_ = new JRandom();

		public Property save_;
		// The settings: kept over new games.
		public Property sysSave_ = new Property(new int[SYSSAVE_INTS], new long[4], new string[4], new byte[8][]);

		public Map[] map_;
		public ChipModel[] models_;
		public Maker[] makers_;
		public Cloth[] clothes_;
		public Job[] jobs_;
		public fukuya.data.Character[] characters_;
		public int[] weathers_ = new int[12];

		public Vector allHumans_ = new Vector();
		public Vector allEquipments_ = new Vector();

		public static AppData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new AppData();
				instance_.InitializeAppData();
			}
			return instance_;
		}

		public static int Random(int n)
		{
			return JMath.Abs(random_.NextInt() % n);
		}

		/// <summary>
		/// A new game: fresh save records, the game data read again from the data file, the
		/// floors laid out as it gives them, and no one in the shop.
		/// </summary>
		public void InitializeAppData()
		{
			save_ = new Property(new int[SAVE_INTS], new long[20], new string[4], new byte[8][]);
			save_.ints[7] = 7 * 3600;
			save_.ints[SAVEI_CLEANLINESS] = 100;
			// The most a rack's stock (its warehouse) may hold: the order settings and deliveries keep to it.
			save_.ints[37] = 50;
			allHumans_ = new Vector();
			allEquipments_ = new Vector();
			LoadGameData(System.IO.Path.Combine(System.AppContext.BaseDirectory, GAME_DATA_FILE));
			LoadTables(System.IO.Path.Combine(System.AppContext.BaseDirectory, GAME_DATA_FILE));
			for (int i = 0; i < map_.Length; i++)
			{
				map_[i].MakeRoute();
			}
			UpdateEquipmentParameters();
			InitializeShop();
		}

		// The figures of every fixture (a rack's capacity among them) from its model and cloth.
		private void UpdateEquipmentParameters()
		{
			for (int i = 0; i < allEquipments_.Size(); i++) ((MapChip)allEquipments_.ElementAt(i)).UpdateParameters();
		}

		public int GetTime()
		{
			return save_.ints[7];
		}

		// 0 fine, 1 cloudy, 2 windy, 3 rain, 4 snow: the weather of the month.
		public int GetWeather()
		{
			return weathers_[save_.ints[5]];
		}

		// kind: 1 clothes, 2 tenants, 3 rent, 4 other, 5 staff, 6 development.
		public void AddMoney(int kind, long money)
		{
			save_.lngs[0] += money;
			save_.lngs[5 + kind] += money;
			if (kind == 1) save_.lngs[SAVEL_MONTH_CLOTH_SALES] += money;
		}

		public void SubMoney(int kind, long money)
		{
			save_.lngs[0] -= money;
			save_.lngs[11 + kind] += money;
		}

		public int GetMedal()
		{
			return save_.ints[SAVEI_MEDAL];
		}

		public void AddMedal(int medal)
		{
			save_.ints[SAVEI_MEDAL] += medal;
		}

		public void SubMedal(int medal)
		{
			save_.ints[SAVEI_MEDAL] -= medal;
		}

		// 0 (filthy) to 100 (spotless).
		public int GetCleanlinessValue()
		{
			return save_.ints[SAVEI_CLEANLINESS];
		}

		public void SubCleanlinessValue(int value)
		{
			save_.ints[SAVEI_CLEANLINESS] = JMath.Max(0, save_.ints[SAVEI_CLEANLINESS] - value);
		}

		public bool IsCleaning()
		{
			return save_.ints[SAVEI_CLEANING] != 0;
		}

		public void AddHuman(Human human)
		{
			if (!allHumans_.Contains(human)) allHumans_.AddElement(human);
		}

		public void RemoveHuman(Human human)
		{
			allHumans_.RemoveElement(human);
		}

		public int GetHumanIndex(Human human)
		{
			return allHumans_.IndexOf(human);
		}
	}
}
