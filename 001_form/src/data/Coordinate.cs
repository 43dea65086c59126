namespace fukuya.data
{
	// A coordinate contest theme: the clothes a customer asks for, with the medals it gives.
	public partial class Coordinate
	{
	}
}
