namespace game
{
	// The show stage: where its viewers sit, row by row, as offsets from the spot they reach.
	public partial class Stage
	{
		public static readonly int[][][] SEAT_POINTS = new int[][][] {
			new int[][] { new int[] { -12, 6 }, new int[] { 0, 12 }, new int[] { 12, 18 } },
			new int[][] { new int[] { -24, 12 }, new int[] { -12, 18 }, new int[] { 0, 24 } } };
	}
}
