// Stand-in for the maker's array helpers (kairo.unity.util.ArrayUtil): a new array with one
// element put at its end.
namespace kairo.unity.util
{
	public static partial class ArrayUtil
	{
		public static T[] Add<T>(T[] array, T o) { return Insert(array, o, array.Length); }
	}
}
