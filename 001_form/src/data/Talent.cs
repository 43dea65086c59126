namespace fukuya.data
{
	// A talent a character has learned, and its level.
	public partial class Talent
	{
	}
}
