// Stand-in for the maker's save record (kairo.unity.util.Property): fixed-size arrays of ints,
// longs, strings and byte blocks, each starting from its default; and for the record storage
// (RecordStore): each record is a file in the data folder, the setting GAME_DATA_DIR (default
// ./data).
using System;
using System.IO;

namespace kairo.unity.util
{
	public partial class Property
	{
		public int[] ints;
		public long[] lngs;
		public string[] strs;
		public byte[][] bins;

		public Property(int[] ints, long[] lngs, string[] strs, byte[][] bins)
		{
			this.ints = (int[])ints.Clone();
			this.lngs = (long[])lngs.Clone();
			this.strs = (string[])strs.Clone();
			this.bins = (byte[][])bins.Clone();
		}
	}

	public static partial class RecordStore
	{
		public static string GetDataDir() { return Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "./data"; }

		private static string PathOf(int store, int record) { return Path.Combine(GetDataDir(), "record" + store + "_" + record + ".dat"); }

		// null when the record was never written.
		public static byte[] ReadRecord(int store, int record)
		{
			string p = PathOf(store, record);
			return System.IO.File.Exists(p) ? System.IO.File.ReadAllBytes(p) : null;
		}
	}
}
