namespace fukuya.data
{
	/// <summary>
	/// Clothes that sell better side by side. combination_ holds the groups: each a list of
	/// cloth ids, one of which must be on a rack next to a rack of each other group. visible_ once
	/// found, new_ until the list has shown it.
	/// </summary>
	public partial class ClothCombination
	{
		public int id_;
		public string explain_;
		public int[][] combination_;
		// The appeal it adds to each rack of the pair.
		public int bonus_;
		public bool visible_;
		public bool new_;

		// The group of the combination that cloth belongs to; -1 for none.
		public int GetGroup(Cloth cloth)
		{
			if (cloth == null) return -1;
			for (int i = 0; i < combination_.Length; i++)
			{
				for (int j = 0; j < combination_[i].Length; j++)
				{
					if (combination_[i][j] == cloth.id_) return i;
				}
			}
			return -1;
		}
	}
}
