// Stand-in for the maker's array helpers (kairo.unity.util.ArrayUtil): a new array with one
// element put at its end; the index of an element (-1: not there).
namespace kairo.unity.util
{
	public static partial class ArrayUtil
	{
		public static T[] Add<T>(T[] array, T o) { return Insert(array, o, array.Length); }
		public static int IndexOf<T>(T[] array, T o) { return System.Array.IndexOf(array, o); }
	}
}
