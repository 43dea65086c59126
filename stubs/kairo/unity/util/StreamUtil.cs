// Stand-in for the maker's stream helpers (kairo.unity.util.StreamUtil): big-endian values and
// strings (UTF-8 with a 2-byte length) written to and read from java.io streams.
using System;
using System.Text;
using java.io;

namespace kairo.unity.util
{
	public static partial class StreamUtil
	{
		private static int Next(InputStream s)
		{
			int b = s.Read();
			if (b < 0) throw new IOException("end of stream");
			return b;
		}

		public static void WriteByte(OutputStream s, int v) { s.Write(v & 255); }
		public static void WriteBoolean(OutputStream s, bool v) { s.Write(v ? 1 : 0); }
		public static void WriteShort(OutputStream s, int v) { s.Write((v >> 8) & 255); s.Write(v & 255); }
		public static void WriteInt(OutputStream s, int v) { WriteShort(s, v >> 16); WriteShort(s, v); }
		public static void WriteLong(OutputStream s, long v) { WriteInt(s, (int)(v >> 32)); WriteInt(s, (int)v); }
		public static void WriteFloat(OutputStream s, float v) { WriteInt(s, BitConverter.SingleToInt32Bits(v)); }
		public static void WriteString(OutputStream s, string v)
		{
			byte[] b = Encoding.UTF8.GetBytes(v ?? "");
			WriteShort(s, b.Length);
			s.Write(b);
		}

		public static sbyte ReadByte(InputStream s) { return (sbyte)Next(s); }
		public static bool ReadBoolean(InputStream s) { return Next(s) != 0; }
		public static short ReadShort(InputStream s) { int hi = Next(s); return (short)((hi << 8) | Next(s)); }
		public static int ReadInt(InputStream s) { int hi = (ushort)ReadShort(s); return (hi << 16) | (ushort)ReadShort(s); }
		public static long ReadLong(InputStream s) { long hi = ReadInt(s); return (hi << 32) | (uint)ReadInt(s); }
		public static float ReadFloat(InputStream s) { return BitConverter.Int32BitsToSingle(ReadInt(s)); }
		public static string ReadString(InputStream s)
		{
			int n = (ushort)ReadShort(s);
			byte[] b = new byte[n];
			for (int i = 0; i < n; i++) b[i] = (byte)Next(s);
			return Encoding.UTF8.GetString(b);
		}
	}
}
