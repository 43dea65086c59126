// Stand-in for the maker's application manager (kairo.unity.ui): whether this app was started
// by the player (the root application) and the start of another app. Here the app is always
// the root one; starting another app prints its id.
using System;

namespace kairo.unity.ui
{
	public static partial class ApplicationManager
	{
		public static bool IsRootApplication = true;

		public static void Boot(string uri, string pid, int flags)
		{
			Console.WriteLine("boot: " + pid);
		}
	}

	public static partial class BootFlags
	{
		public const int NEW_APPLICATION = 1;
		public const int CLEAR_TOP = 2;
		public const int SINGLE_TOP = 4;
	}
}
