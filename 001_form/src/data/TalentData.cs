namespace fukuya.data
{
	// A kind of talent a clerk can learn.
	public partial class TalentData
	{
	}
}
