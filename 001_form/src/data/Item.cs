namespace fukuya.data
{
	// An item the shop owns and can use.
	public partial class Item
	{
	}
}
