// Stand-in for the maker's Java compatibility layer (java.util): the helper that makes
// rectangular jagged arrays.
using System;

namespace java.util
{
	public static partial class JTool
	{
		// A jagged array of type T (e.g. int[][]) with the given lengths, one per rank.
		public static T MakeArray<T>(int[] lengths)
		{
			return (T)(object)Make(typeof(T), lengths, 0);
		}

		private static Array Make(Type type, int[] lengths, int depth)
		{
			Type element = type.GetElementType();
			Array a = Array.CreateInstance(element, lengths[depth]);
			if (element.IsArray && depth + 1 < lengths.Length)
				for (int i = 0; i < a.Length; i++) a.SetValue(Make(element, lengths, depth + 1), i);
			return a;
		}
	}
}
