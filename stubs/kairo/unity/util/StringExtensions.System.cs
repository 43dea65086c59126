// Stand-in for the maker's Java-style string helpers (kairo.unity.util): String.charAt.
namespace kairo.unity.util
{
	public static partial class StringExtensions
	{
		public static char CharAt(this string s, int index) { return s[index]; }
	}
}
