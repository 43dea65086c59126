namespace game
{
	// A show a floor's stage can put on: how many visitors it draws a day, and how often it ran.
	public partial class Stage
	{
		public int id_;
		public string name_;
		public int visitorLimit_;
		public int execCount_;
	}
}
