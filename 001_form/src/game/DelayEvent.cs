namespace game
{
	// A script to run once its time has come.
	public partial class DelayEvent
	{
	}
}
