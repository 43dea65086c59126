// Stand-in for the maker's save record (kairo.unity.util.Property): fixed-size arrays of ints,
// longs, strings and byte blocks, each starting from its default, turned to and from bytes;
// and for the record storage (RecordStore): each record is a file in the data folder, the
// setting GAME_DATA_DIR (default ./data).
using System;
using System.IO;
using java.io;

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

		// Values past the saved counts keep their defaults, so a record from an older layout loads.
		public void Load(byte[] data)
		{
			ByteArrayInputStream s = new ByteArrayInputStream(data);
			int n = StreamUtil.ReadInt(s);
			for (int i = 0; i < n; i++) { int v = StreamUtil.ReadInt(s); if (i < ints.Length) ints[i] = v; }
			n = StreamUtil.ReadInt(s);
			for (int i = 0; i < n; i++) { long v = StreamUtil.ReadLong(s); if (i < lngs.Length) lngs[i] = v; }
			n = StreamUtil.ReadInt(s);
			for (int i = 0; i < n; i++) { string v = StreamUtil.ReadBoolean(s) ? StreamUtil.ReadString(s) : null; if (i < strs.Length) strs[i] = v; }
			n = StreamUtil.ReadInt(s);
			for (int i = 0; i < n; i++)
			{
				int len = StreamUtil.ReadInt(s);
				byte[] b = len < 0 ? null : new byte[len];
				for (int j = 0; j < len; j++) b[j] = (byte)StreamUtil.ReadByte(s);
				if (i < bins.Length) bins[i] = b;
			}
		}

		public byte[] ToByteArray()
		{
			ByteArrayOutputStream s = new ByteArrayOutputStream();
			StreamUtil.WriteInt(s, ints.Length);
			foreach (int v in ints) StreamUtil.WriteInt(s, v);
			StreamUtil.WriteInt(s, lngs.Length);
			foreach (long v in lngs) StreamUtil.WriteLong(s, v);
			StreamUtil.WriteInt(s, strs.Length);
			foreach (string v in strs) { StreamUtil.WriteBoolean(s, v != null); if (v != null) StreamUtil.WriteString(s, v); }
			StreamUtil.WriteInt(s, bins.Length);
			foreach (byte[] b in bins)
			{
				StreamUtil.WriteInt(s, b == null ? -1 : b.Length);
				if (b != null) foreach (byte c in b) StreamUtil.WriteByte(s, (sbyte)c);
			}
			return s.ToByteArray();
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

		public static void WriteRecord(int store, int record, byte[] data)
		{
			Directory.CreateDirectory(GetDataDir());
			System.IO.File.WriteAllBytes(PathOf(store, record), data);
		}
	}
}
