namespace fukuya.data
{
	// A trophy the shop can win when its term (a terms script, AppData.CheckTermScript) holds;
	// visible_ once won, new_ until the list has shown it.
	public partial class Trophy
	{
		public int id_;
		public string name_;
		public string explain_;
		public string term_;
		public bool visible_;
		public bool new_;
	}
}
