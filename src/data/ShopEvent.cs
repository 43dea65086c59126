namespace fukuya.data
{
	/// <summary>
	/// A sale or fair the shop holds on its terms. timing_: 0 any day, 1 in its month (month_,
	/// from 1; year_ from, -2 any year), 2 not on even steps of the calendar, 3 not on odd ones,
	/// 4 only when an event starts it; season_ (1 spring to 4 winter) is when it is offered. It
	/// is prepared reserve_ days before it starts (when ratio_ percent and term_, a condition
	/// script, allow), then runs rest_ days (period_ when started), drawing more customers
	/// (interval_, the days the customers' visits are brought forward). once_: held only once;
	/// execNum_: times held.
	/// </summary>
	public partial class ShopEvent
	{
		public int id_;
		public string name_;
		public int timing_;
		public int season_;
		public int month_;
		public int year_ = -2;
		public int ratio_;
		public string term_ = "";
		public int period_;
		public int interval_;
		public bool once_;
		public int execNum_;
		public int reserve_;
		public int rest_;

		public int GetSeason()
		{
			return season_;
		}

		public int GetMonth()
		{
			return month_;
		}

		public int GetYear()
		{
			return year_;
		}

		// Sets the event to start after days days.
		public void PrepareEvent(int days)
		{
			reserve_ = days;
		}

		public void Start()
		{
			reserve_ = 0;
			rest_ = period_;
			execNum_++;
		}

		public void Finish()
		{
			rest_ = 0;
		}
	}
}
