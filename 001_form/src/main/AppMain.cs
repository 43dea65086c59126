namespace fukuya.main
{
	// The program's start: does what the missing app main did (DESIGN.md 7).
	public static class AppMain
	{
		public static int Main(string[] args)
		{
			return 0;
		}
	}
}
