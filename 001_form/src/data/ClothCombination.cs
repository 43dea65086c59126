namespace fukuya.data
{
	// A combination of clothes worn together, and whether it is found.
	public partial class ClothCombination
	{
	}
}
