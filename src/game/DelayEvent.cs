namespace game
{
	/// <summary>
	/// A script put off: the script delayId_ from line line_, run with its string arguments
	/// args_ and int arguments argi_ once the hour hour_ has come (-1: at once) and wait_ more
	/// frames have passed; rideChara_ is the character it is about.
	/// </summary>
	public partial class DelayEvent
	{
		public int delayId_;
		public int line_;
		public string args_;
		public int[] argi_;
		public int hour_ = -1;
		public int wait_;
		public int rideChara_ = -1;
	}
}
