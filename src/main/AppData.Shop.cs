using java.lang;
using java.util;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using fukuya.data;
using form;
using game;

namespace fukuya.main
{
	// The shop as it runs: the floor shown and the chip picked, the people (customers, clerks,
	// passers-by), the orders, the counts and costs of what is built, the clerks'
	// bonuses, cleaning, the music, the makers' sales and the shop settings.
	public partial class AppData
	{
		// Where the Lite build's store link goes.
		public const string SITE_URL = "https://shop.example.com/";

		// The shop settings: the price levels (per cent of the list price), the cleanliness under
		// which the cleaners are called, and the goods put first. Each explain list has one more
		// entry, the line shown once a choice is made (its <0> the choice).
		public static readonly string[] SHOP_SETTING_TEXT = { "販売価格を設定します", "掃除の頻度を設定します", "優先する商品を設定します" };
		public static readonly int[] SHOP_SETTING_PRICE = { 80, 90, 100, 110, 120 };
		public static readonly string[] SHOP_SETTING_PRICE_TEXT = { "かなり安く", "少し安く", "定価", "少し高く", "かなり高く" };
		public static readonly string[] SHOP_SETTING_PRICE_EXPLAIN = {
			"定価の8割で売ります。よく売れますが儲けは減ります", "定価の9割で売ります", "定価で売ります", "定価の1割増しで売ります",
			"定価の2割増しで売ります。儲けは増えますが売れにくくなります", "販売価格を<0>にしました" };
		public static readonly int[] SHOP_SETTING_CLEANING = { 90, 70, 50, 0 };
		public static readonly string[] SHOP_SETTING_CLEANING_TEXT = { "こまめに", "ふつう", "たまに", "しない" };
		public static readonly string[] SHOP_SETTING_CLEANING_EXPLAIN = {
			"少しでも汚れたら掃除します", "ほどほどに汚れたら掃除します", "かなり汚れたら掃除します", "掃除をしません",
			"掃除の頻度を<0>にしました" };
		public static readonly string[] SHOP_SETTING_PRIORITY_TEXT = { "カジュアル", "フォーマル", "ダンディ", "セクシー" };
		public static readonly string[] SHOP_SETTING_PRIORITY_EXPLAIN = {
			"カジュアルな服を優先して入荷します", "フォーマルな服を優先して入荷します", "ダンディな服を優先して入荷します",
			"セクシーな服を優先して入荷します", "優先する商品を選んでください" };
		// Speech bubbles of a clerk who changes job.
		public static readonly int[] FUKIDASHI_CHANGE_JOB = new int[] { 14, 15 };

		// save_.ints: the track playing.
		public const int SAVEI_BGM = 144;
		// Models customers pay at.
		private static readonly int[] COUNTER_MODELS = { 24, 36, 37 };
		// A chip costs this part of its price a day to keep.
		private const int RUNNING_COST_DIVISOR = 100;
		// Clerks are paid a quarter of their monthly salary each day.
		private const int SALARY_DAYS = 4;
		private const int PASSER_MAX = 8;

		// The floor shown, the chip picked in the shop and in build mode, the chip being moved
		// (changeChip_) and the item being used.
		public int floor_ = 1;
		public MapChip selChip_;
		public MapChip changeChip_;
		public Item selItem_;
		public bool openShop_;

		public Vector customers_ = new Vector();
		public int customerCount_;
		// The clerks of each floor.
		public Human[][] clerks_ = new Human[0][];
		public Human[] passers_ = new Human[0];
		public Human[] cleaners_ = new Human[0];
		public Human elevator_;
		// Changes of topic (0), event interval (1) and name value (2) still to pass: {kind, rest}.
		public Vector passingValue_ = new Vector();

		public int[] shopCompatibility_ = new int[Character.CLIENTELE_TEXT.Length];
		public int[][] floorCompatibility_ = new int[0][];
		public bool[] clerkSearch_ = new bool[0];
		// The clerks' parameters on average: sense, charisma, repair, speed.
		public int[] clerkParamAverage_ = new int[4];

		// A floor being enlarged or changed (int.MaxValue: none): the floor, its new type, 0
		// enlarge or 1 change, and the months still to wait.
		public int enlargeFloor_ = int.MaxValue;
		public int enlargeFloorType_ = int.MaxValue;
		public int enlargeType_ = int.MaxValue;
		public int eventWaitMonth_;

		// The cleanliness at the end of each day, newest first, at most 12.
		public int[] cleanliness_ = new int[0];
		// Each maker's sales count when the year's count and the season's count began.
		public int[] makerYearStart_ = new int[0];
		public int[] makerSeasonStart_ = new int[0];

		/// <summary>
		/// The people of a new game: the passers-by, waiting off the street, and
		/// the clerks the game data employs; no chip picked, the shop closed.
		/// </summary>
		private void InitializeShop()
		{
			LoadShopData();
			if (!sysLoaded_) LoadSystem();
			floor_ = 1;
			selChip_ = null;
			changeChip_ = null;
			selItem_ = null;
			openShop_ = false;
			customers_ = new Vector();
			customerCount_ = 0;
			passingValue_ = new Vector();
			popups_ = new Vector();
			delayEvents_ = new Vector();
			clerks_ = new Human[map_.Length][];
			floorCompatibility_ = new int[map_.Length][];
			for (int i = 0; i < map_.Length; i++)
			{
				clerks_[i] = new Human[0];
				floorCompatibility_[i] = new int[shopCompatibility_.Length];
			}
			passers_ = new Human[PASSER_MAX];
			for (int i = 0; i < passers_.Length; i++)
			{
				passers_[i] = new Human();
				AddHuman(passers_[i]);
			}
			foreach (string[] f in newGameRows_)
			{
				Human clerk = new Human(characters_[I(f[0])]);
				AddHuman(clerk);
				clerks_[I(f[1])] = ArrayUtil.Add(clerks_[I(f[1])], clerk);
				clerk.EmployClerk(I(f[1]));
			}
			newGameRows_ = new Vector();
			UpdateClerkParamAverage();
			UpdateTalentBonus();
			clerkSearch_ = new bool[map_.Length];
			cleanliness_ = new int[0];
			enlargeFloor_ = enlargeFloorType_ = enlargeType_ = int.MaxValue;
			eventWaitMonth_ = 0;
			makerYearStart_ = new int[makers_.Length];
			makerSeasonStart_ = new int[makers_.Length];
			save_.ints[53] = -1;
			// The shop's price level (店舗の設定): 定価.
			save_.ints[40] = 2;
			save_.ints[SAVEI_BGM] = 2;
			InitializeSales();
		}

		public void SetSelectChip(MapChip chip)
		{
			selChip_ = chip;
		}

		// Whether form is the one on top.
		public bool IsTopForm(FormBase form)
		{
			return FormManager.GetInstance().GetTopForm() == form;
		}

		// The pop-ups that are menus: the main menu (3), the system menu (4) and the sub-menus.
		private static readonly int[] MENU_TYPES = { 3, 4, 23, SubForm.TYPE_SHOP_MENU, SubForm.TYPE_CLOTH_MENU, SubForm.TYPE_CLERK_MENU };

		// Closes the menu forms, leaving the form a menu opened on top; false when no form is left.
		public bool RemoveAllMenuForms()
		{
			FormManager man = FormManager.GetInstance();
			for (int i = man.GetFormsNum() - 1; i >= 0; i--)
			{
				SubForm form = man.GetForm(i) as SubForm;
				if (form != null && System.Array.IndexOf(MENU_TYPES, form.type_) != -1) man.Pop(form);
			}
			return man.GetTopForm() != null;
		}

		// True when the soft button of label id was pushed, or the key key while the form being updated
		// shows label id (a form without it leaves the key to its own use).
		public bool IsPushSoftLabel(int id, int key)
		{
			FormBase top = FormManager.GetInstance().GetCurrentForm();
			return IsPushSoftLabel(id) || (top != null && System.Array.IndexOf(top.softLabels_, softLabels_[id]) != -1 && Canvas.GetInstance().CheckKeyPulse(key));
		}

		public long GetMoney()
		{
			return save_.lngs[0];
		}

		// The year of the game, from 1.
		public int GetYearCount()
		{
			return save_.ints[4] + 1;
		}

		public int GetBGM()
		{
			return save_.ints[SAVEI_BGM];
		}

		public void SetBGM(int no)
		{
			save_.ints[SAVEI_BGM] = no;
		}

		private bool IsBuilt(MapChip chip, int category)
		{
			return chip != null && chip.model_ != null && chip.model_.build_ && chip.model_.buildCategory_ == category && chip.IsBuildFinish();
		}

		public int GetRackCount()
		{
			int count = 0;
			for (int i = 0; i < allEquipments_.Size(); i++)
			{
				if (IsBuilt((MapChip)allEquipments_.ElementAt(i), 0)) count++;
			}
			return count;
		}

		// The counters built (customers pay at them).
		public int GetCounterCount()
		{
			int count = 0;
			for (int i = 0; i < allEquipments_.Size(); i++)
			{
				MapChip chip = (MapChip)allEquipments_.ElementAt(i);
				if (chip.model_ != null && System.Array.IndexOf(COUNTER_MODELS, chip.model_.id_) != -1 && chip.IsBuildFinish()) count++;
			}
			return count;
		}

		public int GetClerkCount()
		{
			int count = 0;
			for (int i = 0; i < clerks_.Length; i++) count += clerks_[i].Length;
			return count;
		}

		// The customers who have come at least once.
		public int GetCustomerCount()
		{
			int count = 0;
			for (int i = 0; i < characters_.Length; i++)
			{
				if (characters_[i] != null && characters_[i].type_ == 0 && characters_[i].visitCount_ > 0) count++;
			}
			return count;
		}

		public int GetVisibleClothCount()
		{
			int count = 0;
			for (int i = 0; i < clothes_.Length; i++)
			{
				if (clothes_[i] != null && clothes_[i].visible_) count++;
			}
			return count;
		}

		public int GetVisibleJobCount()
		{
			int count = 0;
			for (int i = 0; i < jobs_.Length; i++)
			{
				if (jobs_[i] != null && jobs_[i].visible_) count++;
			}
			return count;
		}

		public int GetVisibleTrophyCount()
		{
			int count = 0;
			for (int i = 0; i < trophies_.Length; i++)
			{
				if (trophies_[i].visible_) count++;
			}
			return count;
		}

		// The cheapest kind of floor the shop can choose: as the enlarge screen offers them, one no
		// open floor uses.
		public int GetMinimumFloorPrice()
		{
			int min = int.MaxValue;
			for (int i = 0; i < floorData_.Length; i++)
			{
				bool used = false;
				for (int j = 0; j < map_.Length; j++) used |= map_[j].enable_ && map_[j].floorType_ == floorData_[i].id_;
				if (floorData_[i].visible_ && !used) min = JMath.Min(min, floorData_[i].price_);
			}
			return min;
		}

		// The day's costs of keeping the chips of a build category.
		private long GetRunningCost(int category)
		{
			long cost = 0;
			for (int i = 0; i < allEquipments_.Size(); i++)
			{
				MapChip chip = (MapChip)allEquipments_.ElementAt(i);
				if (IsBuilt(chip, category)) cost += chip.model_.price_ / RUNNING_COST_DIVISOR;
			}
			return cost;
		}

		public long GetRunningCostRack()
		{
			return GetRunningCost(0);
		}

		public long GetRunningCostEquipment()
		{
			return GetRunningCost(1);
		}

		public long GetRunningCostTenant()
		{
			return GetRunningCost(2);
		}

		public long GetRunningCostMapChip()
		{
			return GetRunningCostRack() + GetRunningCostEquipment() + GetRunningCostTenant();
		}

		// The clerks' pay of the day.
		public long GetRunningCostHuman()
		{
			long cost = 0;
			for (int i = 0; i < clerks_.Length; i++)
			{
				for (int j = 0; j < clerks_[i].Length; j++) cost += clerks_[i][j].chara_.salary_ / SALARY_DAYS;
			}
			return cost;
		}

		// The customers who may come: those the shop has something for; on a day with a stage,
		// every one.
		public void UpdateVistorList(bool today)
		{
			for (int i = 0; i < characters_.Length; i++)
			{
				Character c = characters_[i];
				if (c == null || c.type_ != 0) continue;
				c.visible_ = today || c.ExistTargetChips(true, true);
			}
		}

		public void UpdateClerkParamAverage()
		{
			int count = GetClerkCount();
			for (int k = 0; k < clerkParamAverage_.Length; k++) clerkParamAverage_[k] = 0;
			if (count == 0) return;
			for (int i = 0; i < clerks_.Length; i++)
			{
				for (int j = 0; j < clerks_[i].Length; j++)
				{
					Character c = clerks_[i][j].chara_;
					clerkParamAverage_[0] += c.GetSense();
					clerkParamAverage_[1] += c.GetCharisma();
					clerkParamAverage_[2] += c.GetRepair();
					clerkParamAverage_[3] += c.GetSpeed();
				}
			}
			for (int k = 0; k < clerkParamAverage_.Length; k++) clerkParamAverage_[k] /= count;
		}


		//----------------------------------------------------------
		// Cleaning
		//----------------------------------------------------------
		public int GetGarbageCount()
		{
			int count = 0;
			for (int i = 0; i < map_.Length; i++) count += map_[i].GetGarbageCount();
			return count;
		}

		// The cleaners come and take the garbage of every floor away.
		public void StartCleaning()
		{
			save_.ints[SAVEI_CLEANING] = 1;
			for (int i = 0; i < map_.Length; i++) map_[i].garbages_.RemoveAllElements();
			FinishCleaning();
		}

		public void FinishCleaning()
		{
			save_.ints[SAVEI_CLEANING] = 0;
			save_.ints[SAVEI_CLEANLINESS] = 100;
		}

		// The cleanliness over the last days.
		public int GetCleanlinessAverage()
		{
			if (cleanliness_.Length == 0) return GetCleanlinessValue();
			int sum = 0;
			for (int i = 0; i < cleanliness_.Length; i++) sum += cleanliness_[i];
			return sum / cleanliness_.Length;
		}

		//----------------------------------------------------------
		// Makers
		//----------------------------------------------------------
		// The visible clothes maker makes.
		public Vector GetMakerSuuplyClothes(Maker maker)
		{
			Vector list = new Vector();
			for (int i = 0; i < clothes_.Length; i++)
			{
				if (clothes_[i] != null && clothes_[i].maker_ == maker && clothes_[i].visible_) list.AddElement(clothes_[i]);
			}
			return list;
		}

		/// <summary>
		/// count of the maker's clothes sold: its sales count, and its friendship up a step each
		/// time the count reaches the step's condition.
		/// </summary>
		public void CountMakerSales(Maker maker, int count)
		{
			maker.salesCount_ += count;
			int friendship = maker.friendship_;
			while (maker.friendship_ < maker.conditions_.Length && maker.salesCount_ >= maker.conditions_[maker.friendship_])
			{
				maker.friendship_++;
			}
			// The friendship up is shown, and then what the maker now offers.
			if (maker.friendship_ > friendship)
			{
				SubForm sub = new SubForm(SubForm.TYPE_MAKER_FRIENDSHIP);
				sub.maker_ = maker;
				FormManager.GetInstance().Push(sub);
			}
		}

		public int GetMakerYearlySalesCount(Maker maker)
		{
			return maker.salesCount_ - makerYearStart_[maker.id_];
		}

		public void ResetMakerYearlySales()
		{
			for (int i = 0; i < makers_.Length; i++)
			{
				if (makers_[i] != null) makerYearStart_[i] = makers_[i].salesCount_;
			}
		}

		// Ranks the makers by what the shop sold of them in the season that ends (1 the most;
		// int.MaxValue: nothing sold), and starts the count of season.
		public void UpdateMakerRanking(int season)
		{
			int[] sold = new int[makers_.Length];
			for (int i = 0; i < makers_.Length; i++)
			{
				if (makers_[i] == null) continue;
				sold[i] = makers_[i].salesCount_ - makerSeasonStart_[i];
				makerSeasonStart_[i] = makers_[i].salesCount_;
			}
			for (int i = 0; i < makers_.Length; i++)
			{
				if (makers_[i] == null) continue;
				if (sold[i] == 0)
				{
					makers_[i].ranking_ = int.MaxValue;
					continue;
				}
				int rank = 1;
				for (int j = 0; j < makers_.Length; j++)
				{
					if (sold[j] > sold[i]) rank++;
				}
				makers_[i].ranking_ = rank;
			}
		}
	}
}
