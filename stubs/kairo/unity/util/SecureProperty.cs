// Stand-in for the maker's tamper-resistant save record (kairo.unity.util.SecureProperty): nested
// records, ints, longs, strings and byte blocks, each starting from its default, turned to and
// from bytes. Values past the saved counts keep their defaults, so older data still loads.
using java.io;

namespace kairo.unity.util
{
	public partial class SecureProperty
	{
		public SecureProperty[] props;
		public SecureInt[] ints;
		public long[] lngs;
		public SecureString[] strs;
		public byte[][] bins;

		public SecureProperty(SecureProperty[] props, int[] ints, long[] lngs, string[] strs, byte[][] bins)
		{
			this.props = (SecureProperty[])props.Clone();
			this.ints = new SecureInt[ints.Length];
			for (int i = 0; i < ints.Length; i++) this.ints[i] = new SecureInt(ints[i]);
			this.lngs = (long[])lngs.Clone();
			this.strs = new SecureString[strs.Length];
			for (int i = 0; i < strs.Length; i++) this.strs[i] = SecureString.ValueOf(strs[i]);
			this.bins = (byte[][])bins.Clone();
		}

		public void Load(byte[] data)
		{
			if (data == null || data.Length == 0) return;
			ByteArrayInputStream s = new ByteArrayInputStream(data);
			int n = StreamUtil.ReadInt(s);
			for (int i = 0; i < n; i++) { byte[] b = ReadBytes(s); if (i < props.Length) props[i].Load(b); }
			n = StreamUtil.ReadInt(s);
			for (int i = 0; i < n; i++) { int v = StreamUtil.ReadInt(s); if (i < ints.Length) ints[i] = new SecureInt(v); }
			n = StreamUtil.ReadInt(s);
			for (int i = 0; i < n; i++) { long v = StreamUtil.ReadLong(s); if (i < lngs.Length) lngs[i] = v; }
			n = StreamUtil.ReadInt(s);
			for (int i = 0; i < n; i++) { string v = StreamUtil.ReadString(s); if (i < strs.Length) strs[i] = SecureString.ValueOf(v); }
			n = StreamUtil.ReadInt(s);
			for (int i = 0; i < n; i++) { byte[] b = ReadBytes(s); if (i < bins.Length) bins[i] = b; }
		}

		public byte[] ToByteArray()
		{
			ByteArrayOutputStream s = new ByteArrayOutputStream();
			StreamUtil.WriteInt(s, props.Length);
			foreach (SecureProperty p in props) WriteBytes(s, p.ToByteArray());
			StreamUtil.WriteInt(s, ints.Length);
			foreach (SecureInt v in ints) StreamUtil.WriteInt(s, v.Get());
			StreamUtil.WriteInt(s, lngs.Length);
			foreach (long v in lngs) StreamUtil.WriteLong(s, v);
			StreamUtil.WriteInt(s, strs.Length);
			foreach (SecureString v in strs) StreamUtil.WriteString(s, SecureString.ToString(v));
			StreamUtil.WriteInt(s, bins.Length);
			foreach (byte[] b in bins) WriteBytes(s, b ?? new byte[0]);
			return s.ToByteArray();
		}

		private static byte[] ReadBytes(InputStream s)
		{
			byte[] b = new byte[StreamUtil.ReadInt(s)];
			for (int i = 0; i < b.Length; i++) b[i] = (byte)StreamUtil.ReadByte(s);
			return b;
		}

		private static void WriteBytes(OutputStream s, byte[] b)
		{
			StreamUtil.WriteInt(s, b.Length);
			s.Write(b);
		}
	}
}
