// Stand-in for the maker's touch options (kairo.unity.surface.TouchOption): the margins the
// touch area reaches out by (left, right, top, bottom).
namespace kairo.unity.surface
{
	public partial class TouchOption
	{
		public TouchOption Margin(params int[] margin) { this.margin = margin; return this; }
	}
}
