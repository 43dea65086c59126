// Stand-in for the maker's render modes (kairo.unity.ui.RenderMode), the values
// Graphics.SetRenderMode takes.
namespace kairo.unity.ui
{
	public static partial class RenderMode
	{
		public const int NORMAL = 0;
		public const int ADD2 = 2;
	}
}
