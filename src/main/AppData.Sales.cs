using java.lang;
using kairo.unity.ui;
using kairo.unity.util;

namespace fukuya.main
{
	// The money over time: the profit of the month and of the twelve before, the monthly report,
	// the shop's place among the rival shops; the economy and the weather of the months and the
	// seasons; and how often customers come (topic, name value, event interval).
	public partial class AppData
	{
		public static readonly string[] WEATHER_TEXT = { "晴れ", "くもり", "風", "雨", "雪" };
		public static readonly string[] ECONOMY_TEXT = { "好景気", "好調", "普通", "不調", "不景気" };
		// The colours of the weather and economy texts, by their number.
		public static readonly int[] WEATHER_TEXT_COLOR = {
			Graphics.GetColorOfRGB(230, 90, 0), Graphics.GetColorOfRGB(100, 100, 100), Graphics.GetColorOfRGB(0, 150, 100),
			Graphics.GetColorOfRGB(0, 80, 220), Graphics.GetColorOfRGB(90, 160, 230) };
		// The season of each month (0 January): 0 spring, 1 summer, 2 autumn, 3 winter.
		public static readonly int[] SEASON_LIST = { 3, 3, 0, 0, 0, 1, 1, 1, 2, 2, 2, 3 };
		// How much more often (per cent) customers come in each economy.
		private static readonly int[] ECONOMY_RATIO = { 30, 15, 0, -15, -30 };

		// save_.lngs: money at the start of the month, the best monthly profit, the clothes sold
		// this month.
		public const int SAVEL_MONTH_MONEY = 1;
		public const int SAVEL_BEST_SALES = 2;
		public const int SAVEL_MONTH_CLOTH_SALES = 3;
		// save_.ints: the month whose report was made, the count of best months, topic, name
		// value and the event interval.
		public const int SAVEI_SALES_MONTH = 140;
		public const int SAVEI_BEST_SALES_COUNT = 141;
		public const int SAVEI_TOPIC = 142;
		public const int SAVEI_NAME_VALUE = 143;
		public const int SAVEI_EVENT_INTERVAL = 145;
		// save_.ints: the customers who came in today.
		public const int SAVEI_VISITORS = 146;
		// sysSave_.lngs: the high score.
		public const int SYSSAVEL_HIGH_SCORE = 0;
		// Frames between two customers when nothing brings them sooner.
		private const int OCCURRENCE_INTERVAL = 300;
		private const int VALUE_MAX = 200;

		// The profit of the twelve months before this one, the last month at 11; month m is at
		// (m - this month + 12) % 12, as the report shows them.
		public long[] monthlySales_ = new long[12];
		// The page of the monthly report shown (-1: none).
		private int salesPage_ = -1;
		// The economy (0 boom .. 4 slump) of each month, and as the game data gives it.
		public int[] economies_ = new int[12];
		public int[] economyBase_ = new int[12];
		public int[] weatherBase_ = new int[12];
		// The rival shops' monthly profits, highest first.
		public long[] rivalSales_ = new long[0];

		private void InitializeSales()
		{
			monthlySales_ = new long[12];
			salesPage_ = -1;
			save_.lngs[SAVEL_MONTH_MONEY] = save_.lngs[0];
			save_.lngs[SAVEL_MONTH_CLOTH_SALES] = 0;
			save_.ints[SAVEI_SALES_MONTH] = save_.ints[5];
			System.Array.Copy(weathers_, weatherBase_, 12);
			InitializeEconomy(true);
			InitializeWeather(true);
		}

		// The profit of this month so far.
		public long GetMonthSales()
		{
			return save_.lngs[0] - save_.lngs[SAVEL_MONTH_MONEY];
		}

		// The clothes sold this month (income of kind 1).
		public long GetMonthClothSales()
		{
			return save_.lngs[SAVEL_MONTH_CLOTH_SALES];
		}

		public long GetBestMonthlySales()
		{
			return save_.lngs[SAVEL_BEST_SALES];
		}

		// The months that made a new best.
		public int GetBestMonthlySalesCount()
		{
			return save_.ints[SAVEI_BEST_SALES_COUNT];
		}

		// The shop's place by last month's profit among the rival shops; int.MaxValue when it
		// made none.
		public int GetSalesRanking()
		{
			long last = monthlySales_[11];
			if (last <= 0) return int.MaxValue;
			int rank = 1;
			for (int i = 0; i < rivalSales_.Length; i++)
			{
				if (rivalSales_[i] > last) rank++;
			}
			return rank;
		}

		public int GetMonthlySalesPage()
		{
			return salesPage_;
		}

		/// <summary>
		/// Shows page page of the monthly report (-1 closes it). Page 0 opens it only on the first
		/// day of a month, once: the month just ended goes into monthlySales_. Closing it starts
		/// the count of the new month.
		/// </summary>
		public void UpdateMonthlySalesPage(int page)
		{
			if (page == 0)
			{
				if (save_.ints[6] != 0 || save_.ints[SAVEI_SALES_MONTH] == save_.ints[5]) return;
				long sales = GetMonthSales();
				for (int i = 0; i < monthlySales_.Length - 1; i++) monthlySales_[i] = monthlySales_[i + 1];
				monthlySales_[monthlySales_.Length - 1] = sales;
				if (sales > save_.lngs[SAVEL_BEST_SALES])
				{
					save_.lngs[SAVEL_BEST_SALES] = sales;
					save_.ints[SAVEI_BEST_SALES_COUNT]++;
				}
				save_.ints[SAVEI_SALES_MONTH] = save_.ints[5];
			}
			else if (page == -1 && salesPage_ != -1)
			{
				save_.lngs[SAVEL_MONTH_MONEY] = save_.lngs[0];
				save_.lngs[SAVEL_MONTH_CLOTH_SALES] = 0;
			}
			salesPage_ = page;
		}

		// The income and expenses of the year start again.
		public void ClearYearlyData()
		{
			for (int i = 6; i <= 17; i++) save_.lngs[i] = 0;
		}

		public int GetEconomy()
		{
			return economies_[save_.ints[5]];
		}

		public int GetEconomy(int month)
		{
			return economies_[month];
		}

		// first: as the game data gives it; else the year's economy goes back to it, to be drawn
		// anew by UpdateEconomy.
		public void InitializeEconomy(bool first)
		{
			System.Array.Copy(economyBase_, economies_, 12);
		}

		// Draws the economy of the twelve months from month: each one level better or worse
		// than the game data's, or the same.
		public void UpdateEconomy(int month)
		{
			for (int i = 0; i < 12; i++)
			{
				int m = (month + i) % 12;
				economies_[m] = Clamp(economyBase_[m] + Random(3) - 1, 0, ECONOMY_TEXT.Length - 1);
			}
		}

		public void InitializeWeather(bool first)
		{
			System.Array.Copy(weatherBase_, weathers_, 12);
		}

		// Draws the weather of the twelve months from month: mostly the game data's, now and
		// then cloudy instead.
		public void UpdateWeather(int month)
		{
			for (int i = 0; i < 12; i++)
			{
				int m = (month + i) % 12;
				if (Random(4) == 0) weathers_[m] = 1;
			}
		}

		public int GetSeason()
		{
			return SEASON_LIST[save_.ints[5]];
		}

		// Topic, name value and event interval go from 0 to VALUE_MAX.
		private void AddValue(int slot, int value)
		{
			save_.ints[slot] = Clamp(save_.ints[slot] + value, 0, VALUE_MAX);
		}

		public void AddTopic(int value)
		{
			AddValue(SAVEI_TOPIC, value);
		}

		public void SubTopic(int value)
		{
			AddValue(SAVEI_TOPIC, -value);
		}

		public void AddNameValue(int value)
		{
			AddValue(SAVEI_NAME_VALUE, value);
		}

		public void SubNameValue(int value)
		{
			AddValue(SAVEI_NAME_VALUE, -value);
		}

		public void AddEventOccurrenceInterval(int value)
		{
			AddValue(SAVEI_EVENT_INTERVAL, value);
		}

		public void SubEventOccurrenceInterval(int value)
		{
			AddValue(SAVEI_EVENT_INTERVAL, -value);
		}

		// How often customers come, per cent: more with topic, name and a good economy.
		public int GetOccurenceRatio()
		{
			return ClampMin(100 + save_.ints[SAVEI_TOPIC] / 2 + save_.ints[SAVEI_NAME_VALUE] / 2 + ECONOMY_RATIO[GetEconomy()], 10);
		}

		// Frames between two customers; events: less by the interval of the events being held
		// and the event interval.
		public int GetOccurrenceInterval(bool events)
		{
			int interval = OCCURRENCE_INTERVAL;
			if (!events) return interval;
			interval -= save_.ints[SAVEI_EVENT_INTERVAL];
			for (int i = 0; i < shopEvents_.Length; i++)
			{
				if (shopEvents_[i].rest_ > 0) interval -= shopEvents_[i].interval_;
			}
			return ClampMin(interval, OCCURRENCE_INTERVAL / 10);
		}

		public long GetHighScore()
		{
			return sysSave_.lngs[SYSSAVEL_HIGH_SCORE];
		}

		public void SetHighScore(long score)
		{
			sysSave_.lngs[SYSSAVEL_HIGH_SCORE] = score;
		}
	}
}
