using fukuya.main;

namespace fukuya.data
{
	/// <summary>
	/// A ranking contest among the shops of the town, judged on one figure of the shop (type_: 0
	/// clothes sales, 1 popularity, 2 clothes on the racks, 3 a maker's sales, ranked elsewhere)
	/// against the figures of the rival shops (rivals_). The shop takes part once it has entered
	/// (enter_); ranking_ is its place (int.MaxValue: none yet), preRanking_ the place of the last
	/// round. A place of nominate_ or better is a nomination; the first place earns bonus_ medals.
	/// </summary>
	public partial class RankingData
	{
		public int id_;
		public int type_;
		public string name_;
		public bool visible_;
		public bool enter_;
		public int nominate_;
		public int bonus_;
		public long[] rivals_ = new long[0];
		// The shop's best figure this round.
		public long best_;
		public int ranking_ = int.MaxValue;
		public int preRanking_ = int.MaxValue;

		// The shop's own figure the contest judges.
		private long GetScore()
		{
			AppData apdat = AppData.GetInstance();
			if (type_ == 0) return apdat.save_.lngs[6];
			if (type_ == 1) return apdat.chipPopularity_;
			return apdat.clothCount_;
		}

		// A frame: the shop's figure is kept when it is its best this round.
		public void Update()
		{
			long score = GetScore();
			if (score > best_) best_ = score;
		}

		/// <summary>
		/// Places the shop among the rival shops by its best figure of the round. open: a contest
		/// the shop is nominated in opens to it.
		/// </summary>
		public void UpdateRanking(bool open)
		{
			long score = System.Math.Max(best_, GetScore());
			ranking_ = 1;
			for (int i = 0; i < rivals_.Length; i++)
			{
				if (rivals_[i] > score) ranking_++;
			}
			if (open && ranking_ <= nominate_) visible_ = true;
		}

		// A new round: the last place is kept to compare with, the entry is over.
		public void ResetRanking()
		{
			best_ = 0;
			if (ranking_ != int.MaxValue) preRanking_ = ranking_;
			ranking_ = int.MaxValue;
			enter_ = false;
		}

		public void Enter()
		{
			enter_ = true;
		}

		// The prize of the place won: bonus_ medals for the first, less for each place after.
		public void ExecBonus()
		{
			if (ranking_ <= nominate_)
			{
				AppData.GetInstance().AddMedal(bonus_ / ranking_);
			}
			enter_ = false;
		}
	}
}
