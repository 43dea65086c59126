namespace fukuya.data
{
	// A kind of floor a floor can be enlarged or rebuilt to: what it costs, how many clerks can
	// work on it, and whether the shop can choose it yet (visible_).
	public partial class FloorData
	{
		public int id_;
		public string name_;
		public int price_;
		public int clerkLength_;
		public bool visible_;
	}
}
