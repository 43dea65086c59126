// Stand-in for the maker's array helper (kairo.unity.util.JTool): Java-style rectangular
// allocation of jagged arrays, e.g. MakeArray<int[][]>(new int[] { 32, 4 }).
using System;

namespace kairo.unity.util
{
	public static partial class JTool
	{
		public static T MakeArray<T>(int[] sizes) { return (T)(object)Make(typeof(T), sizes, 0); }

		private static Array Make(Type type, int[] sizes, int level)
		{
			Type element = type.GetElementType();
			Array a = Array.CreateInstance(element, sizes[level]);
			if (level + 1 < sizes.Length && element.IsArray)
				for (int i = 0; i < a.Length; i++) a.SetValue(Make(element, sizes, level + 1), i);
			return a;
		}
	}
}
