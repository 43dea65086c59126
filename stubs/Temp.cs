// Stand-in for the maker's record of saved values (kairo.unity.io.Property): numbers,
// strings, longs and byte blocks by index. Temporary; replaced at merge.
namespace kairo.unity.io
{
	public partial class Property
	{
		public int[] ints = new int[32];
		public string[] strs = new string[32];
		public long[] lngs = new long[32];
		public byte[][] bins = new byte[32][];
	}
}
