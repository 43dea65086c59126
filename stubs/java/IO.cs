// Stand-in for the maker's Java compatibility layer (java.io): byte streams over memory.
using System.IO;

namespace java.io
{
	public partial class IOException : System.Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
	}

	public abstract partial class InputStream
	{
		// The next byte, 0..255, or -1 at the end.
		public abstract int Read();
		public virtual int Available() { return 0; }
		public virtual void Close() { }
	}

	public abstract partial class OutputStream
	{
		public abstract void Write(int b);
		public virtual void Write(byte[] b) { foreach (byte x in b) Write(x); }
		public virtual void Flush() { }
		public virtual void Close() { }
	}

	public partial class ByteArrayInputStream : InputStream
	{
		private readonly byte[] buf_;
		private int pos_;
		/// <summary>
		/// A null buffer gives an empty stream here, where Java's ByteArrayInputStream throws
		/// NullPointerException.
		/// </summary>
		public ByteArrayInputStream(byte[] buf) { buf_ = buf ?? new byte[0]; }
		public override int Read() { return pos_ < buf_.Length ? buf_[pos_++] : -1; }
		public override int Available() { return buf_.Length - pos_; }
	}

	public partial class ByteArrayOutputStream : OutputStream
	{
		private readonly MemoryStream buf_ = new MemoryStream();
		public override void Write(int b) { buf_.WriteByte((byte)b); }
		public byte[] ToByteArray() { return buf_.ToArray(); }
		public int Size() { return (int)buf_.Length; }
	}
}
