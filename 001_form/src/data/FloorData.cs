namespace fukuya.data
{
	// A kind of floor: its look and what it costs.
	public partial class FloorData
	{
	}
}
