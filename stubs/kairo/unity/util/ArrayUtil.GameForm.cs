// Stand-in for the maker's array helpers (kairo.unity.util.ArrayUtil): a new array with one
// element taken out or put in.
namespace kairo.unity.util
{
	public static partial class ArrayUtil
	{
		public static T[] Remove<T>(T[] array, T o)
		{
			int index = System.Array.IndexOf(array, o);
			if (index < 0) return array;
			T[] a = new T[array.Length - 1];
			System.Array.Copy(array, 0, a, 0, index);
			System.Array.Copy(array, index + 1, a, index, array.Length - index - 1);
			return a;
		}

		public static T[] Insert<T>(T[] array, T o, int index)
		{
			T[] a = new T[array.Length + 1];
			System.Array.Copy(array, 0, a, 0, index);
			a[index] = o;
			System.Array.Copy(array, index, a, index + 1, array.Length - index);
			return a;
		}
	}
}
