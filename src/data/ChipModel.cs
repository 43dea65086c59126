namespace fukuya.data
{
	/// <summary>
	/// The kind of a thing placed on a floor: a rack (buildCategory_ 0), an equipment or a tenant,
	/// or a fixture of the shop (entrance, counter, stairs). build_: the player builds it.
	/// </summary>
	public partial class ChipModel
	{
		// Where the customer stands inside a fitting room, per layout, in the chip's own pixels.
		public static readonly int[][] WORKPOINT_FITTING_ROOM = new int[][] {
			new int[] { 18, 15 }, new int[] { 30, 15 }, new int[] { 18, 21 }, new int[] { 30, 21 } };

		public int id_;
		public string name_;
		public int buildCategory_;
		public bool build_;
		public int animType_;
		public int cellWidth_;
		public int cellHeight_;
		public int queueMax_;
		// Frames one clerk of speed 100 needs to build it.
		public int buildTime_;
		// What a customer pays to use a tenant (0: free).
		public int price_;
		public int rewardMedal_;
		public int fukidashi_;
	}
}
