namespace fukuya.data
{
	// A talent a character has learned, and its level (1 to talentData_.lvUpPoints_.Length + 1).
	public partial class Talent
	{
		public TalentData talentData_;
		public int lv_;

		public Talent(TalentData talentData, int lv)
		{
			talentData_ = talentData;
			lv_ = lv;
		}
	}
}
