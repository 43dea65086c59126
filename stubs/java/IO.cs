// Stand-in for the maker's Java compatibility layer (java.io): byte streams over memory.
using System.Collections.Generic;

namespace java.io
{
	public abstract partial class InputStream
	{
		// The next byte, 0 to 255, or -1 at the end.
		public abstract int Read();
	}

	public abstract partial class OutputStream
	{
		public abstract void Write(int b);
	}

	public partial class ByteArrayInputStream : InputStream
	{
		private readonly byte[] buf_;
		private int pos_;

		public ByteArrayInputStream(byte[] buf) { buf_ = buf ?? new byte[0]; }
		public override int Read() { return pos_ < buf_.Length ? buf_[pos_++] : -1; }
	}

	public partial class ByteArrayOutputStream : OutputStream
	{
		private readonly List<byte> buf_ = new List<byte>();

		public override void Write(int b) { buf_.Add((byte)b); }
		public byte[] ToByteArray() { return buf_.ToArray(); }
	}
}
