// Stand-in for the maker's Java compatibility layer: java.util.Random, the 48-bit linear
// congruential generator.
namespace java.util
{
	public partial class JRandom
	{
		private long seed_;
		private static long unique_;

		// Each generator made without a seed starts from its own one, as Java's does.
		public JRandom() : this(System.DateTime.Now.Ticks ^ System.Threading.Interlocked.Increment(ref unique_) * 0x2545F4914F6CDD1DL) { }
		public JRandom(long seed) { seed_ = (seed ^ 0x5DEECE66DL) & ((1L << 48) - 1); }

		public int NextInt()
		{
			seed_ = (seed_ * 0x5DEECE66DL + 0xBL) & ((1L << 48) - 1);
			return (int)(seed_ >> 16);
		}
	}
}
