// Stand-in for the maker's Java compatibility layer (java.lang): the called members only.
using System;
using System.Text;

namespace java.lang
{
	public static partial class JSystem
	{
		public static long CurrentTimeMillis() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
		public static void Arraycopy(Array src, int srcPos, Array dst, int dstPos, int length) { Array.Copy(src, srcPos, dst, dstPos, length); }
	}

	public static partial class StringEx
	{
		public static int Length(string s) { return s == null ? 0 : s.Length; }
		public static string SubstringJ(string s, int begin, int end) { return s.Substring(begin, end - begin); }
		/// <summary>
		/// This always uses UTF-8, where Java's String.getBytes() and new String(bytes) use the
		/// platform's default charset.
		/// </summary>
		public static byte[] GetBytes(string s) { return Encoding.UTF8.GetBytes(s); }
	}

	public static partial class JMath
	{
		public static int Abs(int v) { return System.Math.Abs(v); }
		public static long Abs(long v) { return System.Math.Abs(v); }
		public static float Abs(float v) { return System.Math.Abs(v); }
		public static double Abs(double v) { return System.Math.Abs(v); }
		public static int Max(int a, int b) { return System.Math.Max(a, b); }
		public static int Min(int a, int b) { return System.Math.Min(a, b); }
		public static double Sin(double a) { return System.Math.Sin(a); }
		public static double Sqrt(double a) { return System.Math.Sqrt(a); }
		public static double ToRadians(double deg) { return deg * System.Math.PI / 180.0; }
	}

	public static partial class JString
	{
		public static string ValueOf(object o) { return o == null ? "null" : o is bool b ? (b ? "true" : "false") : o.ToString(); }
		public static string New(char[] chars) { return new string(chars); }
		public static string New(byte[] bytes) { return Encoding.UTF8.GetString(bytes); }
		public static string New(byte[] bytes, int offset, int length) { return Encoding.UTF8.GetString(bytes, offset, length); }
	}

	public partial class JInteger
	{
		public const int MAX_VALUE = int.MaxValue;
		/// <summary>
		/// Whitespace around the number is trimmed here, where Java's Integer.parseInt throws
		/// NumberFormatException.
		/// </summary>
		public static int ParseInt(string s) { return int.Parse(s.Trim()); }
		public static int ValueOf(int v) { return v; }
		public static int ValueOf(string s) { return ParseInt(s); }
	}

	public partial class JRuntime
	{
		private static readonly JRuntime runtime_ = new JRuntime();
		public static JRuntime GetRuntime() { return runtime_; }
		public long FreeMemory() { return GC.GetGCMemoryInfo().TotalAvailableMemoryBytes - GC.GetTotalMemory(false); }
	}
}
