// Stand-in for the maker's math helpers (kairo.unity.math.KairoMath).
namespace kairo.unity.math
{
	public static partial class KairoMath
	{
		public static bool CheckHitPointRect(int px, int py, int x, int y, int w, int h) { return px >= x && py >= y && px < x + w && py < y + h; }
	}
}
