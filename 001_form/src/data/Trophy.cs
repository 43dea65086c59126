namespace fukuya.data
{
	// A trophy the shop can win.
	public partial class Trophy
	{
	}
}
