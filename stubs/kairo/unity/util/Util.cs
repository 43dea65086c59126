// Stand-ins for the maker's utilities (kairo.unity.util): log, bit packing, string helpers,
// a resizable list, random numbers and the packed-resource reader.
using System;
using System.Collections.Generic;
using System.IO;

namespace kairo.unity.util
{
	public static partial class Log
	{
		public static TextWriter out_ = Console.Error;
		public static bool enabled_ = Environment.GetEnvironmentVariable("GAME_LOG") == "1";
		public static void Info(string s) { if (enabled_) out_.WriteLine(s); }
		public static void Info(string s, object tag) { Info(s); }
	}

	public static partial class BitUtil
	{
		// {upper 16 bits, lower 16 bits}, each as a signed short.
		public static int[] Split(int v) { return new int[] { (short)(v >> 16), (short)v }; }
		public static int Join(short hi, short lo) { return (hi << 16) | (ushort)lo; }
		public static bool Check(int flag, int bits) { return (flag & bits) == bits; }
	}

	public static partial class StringUtil
	{
		// Puts the tab-separated values into the marks <0>, <1>, ... of the text.
		public static string Replace(string text, string values)
		{
			if (text == null) return null;
			string[] v = Split(values ?? "", "\t");
			for (int i = 0; i < v.Length; i++) text = text.Replace("<" + i + ">", v[i]);
			return text;
		}

		public static string[] Split(string s, string sep) { return (s ?? "").Split(sep); }

		// Puts the values into the marks %0, %1, ... of the format.
		public static string FormatString(string format, params object[] values)
		{
			for (int i = values.Length - 1; i >= 0; i--) format = format.Replace("%" + i, Convert.ToString(values[i]));
			return format;
		}
	}

	public partial class FastVector : java.util.Vector<object> { }

	public static partial class Math
	{
		private static readonly Random random_ = new Random();
		public static int GetRandom() { return random_.Next(); }
	}

	// Reads the files packed in one resource archive, kept here as a folder.
	public partial class JarInflater
	{
		private readonly string folder_;
		public JarInflater(string folder) { folder_ = folder; }
		public int GetSize(string name) { string p = Path.Combine(folder_, name); return File.Exists(p) ? (int)new FileInfo(p).Length : -1; }
		public byte[] GetData(string name) { string p = Path.Combine(folder_, name); return File.Exists(p) ? File.ReadAllBytes(p) : null; }
	}
}
