namespace fukuya.data
{
	/// <summary>
	/// The parts of a maker the shop screens read: its picture and lines, the contract (price,
	/// event), the friendship that grows as the shop sells its clothes (conditions_[f]: the sales
	/// count that raises friendship f), its place among the makers (ranking_), the award of the
	/// maker of the year (bonus_ and the events around it, told by the character chara_) and the
	/// bonuses its fairs give its clothes on the racks. state_ as Cloth.state_.
	/// </summary>
	public partial class Maker
	{
		public string[] explain_ = new string[] { "", "" };
		public int icon_;
		public bool visible_;
		public bool contract_;
		public int contractPrice_;
		public int contractEvent_ = -1;
		public int friendship_;
		public int[] conditions_ = new int[0];
		public int salesCount_;
		public int ranking_ = int.MaxValue;
		public int state_;
		public int stopPeriod_;
		public int chara_;
		public long bonus_;
		public int preBonusEvent_ = -1;
		public int afterBonusEvent_ = -1;
		public int eventBonusPrice_, eventBonusPopularity_, eventBonusAppeal_;
		// Bit 0: its new clothes were told.
		public int flag_;

		public void FlagOn(int bit)
		{
			flag_ |= 1 << bit;
		}
	}
}
