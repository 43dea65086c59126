using kairo.unity.util;

namespace fukuya.data
{
	/// <summary>
	/// The parts of a cloth the shop screens read: its style (casual_, grade_, dandy_, sexy_),
	/// popularity_ and appeal_, what one costs the shop (primeCost_), the racks it goes on (flg*_:
	/// -1 not on that kind, see ChipModel.RACK_TYPE_TEXT), its level (lv_ from 1;
	/// lvCondition_[lv_ - 1] is what the next costs), the contract that opens it, whether it is
	/// still made (state_: 0 made, 1 stopping in stopPeriod_ days, 2 stopped), and how many racks
	/// show it (refCount_) or ever did (makeCount_).
	/// </summary>
	public partial class Cloth
	{
		public string explain_ = "";
		public int icon_;
		public bool visible_;
		public int coordinateType_;
		public int casual_, grade_, dandy_, sexy_;
		public int popularity_, appeal_;
		public int primeCost_;
		public int flgShelve_ = -1, flgHanger_ = -1, flgWagon_ = -1, flgShowCase_ = -1;
		public int lv_ = 1;
		public int[] lvCondition_ = new int[0];
		public bool contractVisible_;
		public int contractFriendship_;
		public int contractMedal_;
		public int state_;
		public int stopPeriod_;
		public int refCount_;
		public int makeCount_;
		// Bit 0: the new contract was told.
		public int flag_;
		public int bestPopularity_, bestAppeal_, bestCapacity_, bestPrice_;

		public int itemBonusPrice_, itemBonusPopularity_, itemBonusAppeal_;
		public int itemBonusCasual_, itemBonusGrade_, itemBonusDandy_, itemBonusSexy_;
		public int[] itemBonusCompatibility_ = new int[Character.CLIENTELE_TEXT.Length];

		// rackType: ChipModel.rackType_.
		public int GetRackFlag(int rackType)
		{
			if (rackType == 0) return flgShelve_;
			if (rackType == 1) return flgHanger_;
			if (rackType == 2) return flgWagon_;
			if (rackType == 3) return flgShowCase_;
			return -1;
		}

		// See ChipModel.AddItemBonus.
		public void AddItemBonus(int param, int value)
		{
			if (param == 0) itemBonusPopularity_ += value;
			else if (param == 1) itemBonusPrice_ += value;
			else if (param == 2) itemBonusAppeal_ += value;
			else if (param == 3) itemBonusCasual_ += value;
			else if (param == 4) itemBonusGrade_ += value;
			else if (param == 5) itemBonusDandy_ += value;
			else if (param == 6) itemBonusSexy_ += value;
			else for (int i = 0; i < itemBonusCompatibility_.Length; i++) itemBonusCompatibility_[i] += value;
		}

		// bonus: with what items have added.
		public int GetCasual(bool bonus)
		{
			return casual_ + (bonus ? itemBonusCasual_ : 0);
		}

		public int GetGrade(bool bonus)
		{
			return grade_ + (bonus ? itemBonusGrade_ : 0);
		}

		public int GetDandy(bool bonus)
		{
			return dandy_ + (bonus ? itemBonusDandy_ : 0);
		}

		public int GetSexy(bool bonus)
		{
			return sexy_ + (bonus ? itemBonusSexy_ : 0);
		}

		// The cloth's own values, before the rack and its level add to them.
		public int GetPriceMin()
		{
			return price_ + itemBonusPrice_;
		}

		public int GetPopularityMin()
		{
			return popularity_ + itemBonusPopularity_;
		}

		public int GetAppealMin()
		{
			return appeal_ + itemBonusAppeal_;
		}

		public int GetPrimeCost()
		{
			return primeCost_;
		}

		public bool IsManufacturing()
		{
			return state_ != 2;
		}

		public bool Check(int bit)
		{
			return BitUtil.Check(flag_, 1 << bit);
		}

		public void FlagOn(int bit)
		{
			flag_ |= 1 << bit;
		}

		public void UpRefCount()
		{
			refCount_++;
		}

		public void DownRefCount()
		{
			if (refCount_ > 0) refCount_--;
		}

		public void UpMakeCount()
		{
			makeCount_++;
		}

		public void UpdateBestPopularity(int value)
		{
			if (value > bestPopularity_) bestPopularity_ = value;
		}

		public void UpdateBestAppeal(int value)
		{
			if (value > bestAppeal_) bestAppeal_ = value;
		}

		public void UpdateBestCapacity(int value)
		{
			if (value > bestCapacity_) bestCapacity_ = value;
		}

		public void UpdateBestPrice(int value)
		{
			if (value > bestPrice_) bestPrice_ = value;
		}
	}
}
