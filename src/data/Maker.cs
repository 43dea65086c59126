namespace fukuya.data
{
	// A clothing maker the shop can deal with.
	public partial class Maker
	{
		public int id_;
		public string name_;
	}
}
