// Stand-in for the maker's stream helpers (kairo.unity.util.StreamUtil): big-endian values on
// java.io streams, as Java's DataOutputStream writes them; strings as a length and UTF-8 bytes.
using java.io;

namespace kairo.unity.util
{
	public static partial class StreamUtil
	{
		public static void WriteByte(OutputStream os, sbyte v) { os.Write((byte)v); }
		public static void WriteBoolean(OutputStream os, bool v) { os.Write(v ? 1 : 0); }
		public static void WriteShort(OutputStream os, short v) { os.Write((v >> 8) & 255); os.Write(v & 255); }
		public static void WriteInt(OutputStream os, int v) { WriteShort(os, (short)(v >> 16)); WriteShort(os, (short)v); }
		public static void WriteLong(OutputStream os, long v) { WriteInt(os, (int)(v >> 32)); WriteInt(os, (int)v); }
		public static void WriteFloat(OutputStream os, float v) { WriteInt(os, System.BitConverter.SingleToInt32Bits(v)); }
		public static void WriteString(OutputStream os, string v)
		{
			byte[] b = v == null ? new byte[0] : System.Text.Encoding.UTF8.GetBytes(v);
			WriteShort(os, (short)b.Length);
			foreach (byte c in b) os.Write(c);
		}

		private static int Next(InputStream s)
		{
			int b = s.Read();
			if (b < 0) throw new System.IO.EndOfStreamException();
			return b;
		}

		public static sbyte ReadByte(InputStream s) { return (sbyte)Next(s); }
		public static bool ReadBoolean(InputStream s) { return Next(s) != 0; }
		public static short ReadShort(InputStream s) { int hi = Next(s); return (short)((hi << 8) | Next(s)); }
		public static int ReadInt(InputStream s) { int hi = (ushort)ReadShort(s); return (hi << 16) | (ushort)ReadShort(s); }
		public static long ReadLong(InputStream s) { long hi = ReadInt(s); return (hi << 32) | (uint)ReadInt(s); }
		public static float ReadFloat(InputStream s) { return System.BitConverter.Int32BitsToSingle(ReadInt(s)); }
		public static string ReadString(InputStream s)
		{
			byte[] b = new byte[(ushort)ReadShort(s)];
			for (int i = 0; i < b.Length; i++) b[i] = (byte)Next(s);
			return System.Text.Encoding.UTF8.GetString(b);
		}
	}
}
