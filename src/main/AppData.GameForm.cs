using game;

namespace fukuya.main
{
	// The shop's figures the shop form works out again every frame (GameForm._update): the
	// style averages and tops of the racks, the clerks' tops, popularity, clothes on the racks,
	// customers in the shop per floor; and the light of the hour and the frame of the rain.
	public partial class AppData
	{
		public int casualAverage_, gradeAverage_, dandyAverage_, sexyAverage_;
		public int casualMax_, gradeMax_, dandyMax_, sexyMax_;
		public int repairMax_, senseMax_, speedMax_, charismaMax_;
		public int chipPopularity_;
		// The number of built chips chipPopularity_ was summed over, for the next frame.
		public int chipPopularityCnt_;
		public int clothCount_;
		public int[] customerCounts_ = new int[Map.FLOOR_NAME.Length];
		// 255 is daylight; it falls to 129 at dusk and rises again from 7:00.
		public int darkRatio_ = 255;
		public int weatherFrame_;
	}
}
