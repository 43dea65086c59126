namespace fukuya.main
{
	/// <summary>
	/// A line of news shown for a while at the top of the shop (AppData.AddPopup): text_, with
	/// the frame iconFrame_ of the sprite set iconSeb_ before it and the amount value_
	/// (int.MaxValue: none); shown from frame_ 0 until frame_ reaches frameEnd_.
	/// </summary>
	public class Popup
	{
		public string text_ = "";
		public int iconSeb_ = int.MaxValue;
		public int iconFrame_ = int.MaxValue;
		public int value_ = int.MaxValue;
		public int frame_;
		public int frameEnd_;
	}
}
