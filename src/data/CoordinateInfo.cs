using fukuya.main;

namespace fukuya.data
{
	/// <summary>
	/// A coordinate a customer wears in the shop as its model (AppData.save_.ints[53] names the
	/// customer): the look, the success ratio and whether it passed (hard_: 0 no, 1 yes, 2 as the
	/// special coordinate). It is shown for SHOW_FRAME frames. hardleCount_: the coordinates of
	/// the customer that have passed, this one with them.
	/// </summary>
	public partial class CoordinateInfo
	{
		public const int SHOW_FRAME = 1200;

		public Character chara_;
		public Coordinate coordinate_;
		public int head_, bodyUpper_, bodyLower_;
		public int ratio_;
		public int hard_;
		public int hardleCount_;
		public int rest_;

		public CoordinateInfo(Character chara, Coordinate coordinate, int head, int upper, int lower, int ratio, int hard, int hardleCount)
		{
			chara_ = chara;
			coordinate_ = coordinate;
			head_ = head;
			bodyUpper_ = upper;
			bodyLower_ = lower;
			ratio_ = ratio;
			hard_ = hard;
			hardleCount_ = hardleCount + (hard > 0 ? 1 : 0);
			rest_ = SHOW_FRAME;
		}

		public int GetHardleCount()
		{
			return hardleCount_;
		}

		// A frame of the show; at its end the shop has no model any more.
		public void Update()
		{
			if (rest_ <= 0) return;
			rest_--;
			if (rest_ == 0)
			{
				AppData apdat = AppData.GetInstance();
				if (apdat.save_.ints[53] == chara_.id_) apdat.save_.ints[53] = -1;
			}
		}
	}
}
