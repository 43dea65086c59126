namespace fukuya.data
{
	// A request the shop can take up: what is asked, its reward, and its state.
	public partial class RequestData
	{
	}
}
