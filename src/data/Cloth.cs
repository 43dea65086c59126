namespace fukuya.data
{
	/// <summary>
	/// An article a maker supplies. imgUpper_ / imgLower_ are the body images it puts on the
	/// wearer (-1: that half is not covered).
	/// </summary>
	public partial class Cloth
	{
		public int id_;
		public string name_;
		public Maker maker_;
		// 0 men, 1 women, 2 both.
		public int gender_;
		public int imgUpper_;
		public int imgLower_;
		public int price_;

		public bool IsFor(int gender)
		{
			return gender_ == 2 || gender_ == gender;
		}
	}
}
