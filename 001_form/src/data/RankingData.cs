namespace fukuya.data
{
	// One ranking contest among the shops and the shop's place in it.
	public partial class RankingData
	{
	}
}
