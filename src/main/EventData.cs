namespace fukuya.main
{
	/// <summary>
	/// An event of the shop: its script (AppData.ExecuteScript) runs when something in the game
	/// calls it by id, or by itself when its terms script holds. timing_: 0 once, when its terms
	/// hold; 1 only when called; 2 each time its terms hold; 3 passive: its script runs every
	/// frame its terms hold, without being recorded.
	/// </summary>
	public class EventData
	{
		public int id_;
		public int timing_;
		public string termsScript_ = "";
		public string script_ = "";
	}
}
