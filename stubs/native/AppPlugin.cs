// Stand-in for the maker's native plug-in (native.AppPlugin): the mailer stand-in prints the mail
// it is asked to open.
using System;

namespace native
{
	public static partial class AppPlugin
	{
		public static void LaunchMailer(string subject, string text) { Console.WriteLine("mailer: " + subject + ": " + text); }
	}
}
