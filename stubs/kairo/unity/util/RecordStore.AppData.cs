// Stand-in for the maker's record storage (kairo.unity.util.RecordStore), writing: a record is
// written whole into its file in the data folder, and deleted with it.
using System.IO;

namespace kairo.unity.util
{
	public static partial class RecordStore
	{
		public static void WriteRecord(int store, int record, byte[] data)
		{
			Directory.CreateDirectory(GetDataDir());
			System.IO.File.WriteAllBytes(PathOf(store, record), data);
		}

		public static void DeleteRecord(int store, int record)
		{
			if (System.IO.File.Exists(PathOf(store, record))) System.IO.File.Delete(PathOf(store, record));
		}
	}
}
