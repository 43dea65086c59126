namespace fukuya.data
{
	// An event that may happen in the shop on its terms.
	public partial class ShopEvent
	{
	}
}
