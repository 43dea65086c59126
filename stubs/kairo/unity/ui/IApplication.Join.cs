// Stand-in for the maker's app shell (kairo.unity.ui.IApplication): the screen orientation,
// 1 on its side, else 0.
namespace kairo.unity.ui
{
	public partial class IApplication
	{
		public int GetOrientation() { return side_ ? 1 : 0; }
	}
}
