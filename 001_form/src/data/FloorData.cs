namespace fukuya.data
{
	// A kind of floor a floor can be enlarged or rebuilt to: what it costs and how many clerks
	// can work on it.
	public partial class FloorData
	{
		public int id_;
		public string name_;
		public int price_;
		public int clerkLength_;
	}
}
