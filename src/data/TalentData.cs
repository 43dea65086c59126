namespace fukuya.data
{
	/// <summary>
	/// A kind of talent a clerk can learn. Each level raises the four clerk parameters by
	/// sense_, charisma_, repair_ and speed_; lvUpPoints_[lv - 1] medals raise level lv by one,
	/// up to lvUpPoints_.Length + 1. Reaching learnLevel_ teaches the talent learnTalent_ (-1:
	/// none), with the event learnEvent_ (-1: none). explain*_ are the symbols telling which
	/// parameters it raises. A clerk at work with it gives the shop bonus_ a level in the
	/// shop's talent bonus bonusType_ (-1: none; see AppData.talentBonus_).
	/// </summary>
	public partial class TalentData
	{
		public int id_;
		public string name_;
		public string explain_;
		public int icon_;
		public bool visible_;
		public int[] lvUpPoints_;
		public int sense_, charisma_, repair_, speed_;
		public int explainSense_, explainCharisma_, explainRepair_, explainSpeed_;
		public int learnTalent_ = -1;
		public int learnLevel_;
		public int learnEvent_ = -1;
		public int bonusType_ = -1;
		public int bonus_;

		// What reaching level lv adds to a parameter: the step of one level, none past the top.
		private int GetLVUpDiffValue(int step, int lv)
		{
			if (lv < 2 || lv > lvUpPoints_.Length + 1) return 0;
			return step;
		}

		public int GetLVUpDiffValueSense(int lv)
		{
			return GetLVUpDiffValue(sense_, lv);
		}

		public int GetLVUpDiffValueCharisma(int lv)
		{
			return GetLVUpDiffValue(charisma_, lv);
		}

		public int GetLVUpDiffValueRepair(int lv)
		{
			return GetLVUpDiffValue(repair_, lv);
		}

		public int GetLVUpDiffValueSpeed(int lv)
		{
			return GetLVUpDiffValue(speed_, lv);
		}
	}
}
