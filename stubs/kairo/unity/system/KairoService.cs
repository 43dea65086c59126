// Stand-in for the maker's service layer (kairo.unity.system.KairoService): the player's id at
// the game server, got from it on first need, and the addresses of the server's methods. The
// server's address is the setting GAME_SERVER_URL (default http://127.0.0.1:8710/, this
// machine, where server.LocalServer answers).
using System;
using java.lang;
using java.net;
using kairo.unity.io;

namespace kairo.unity.system
{
	public partial class KairoService
	{
		private static KairoService instance_;

		// The id the server gave this player; null until one is got.
		public string userId_;

		public static KairoService GetInstance() { return instance_ ??= new KairoService(); }

		public static string GetServerUrl()
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8710/";
			return url.EndsWith("/") ? url : url + "/";
		}

		// True when the player has an id at the server (asked for once if not).
		public bool CheckUserId()
		{
			if (userId_ == null)
			{
				try { userId_ = JString.New(Http.Connect(MakeUrl("regist_user.php"), null, false)); }
				catch (System.IO.IOException) { return false; }
			}
			return userId_.Length > 0;
		}

		// The address of a method: "name.php" followed by its queries ("&key=value", KairoBase.MakeQuery).
		public string MakeUrl(string method)
		{
			int q = method.IndexOf('&');
			string path = q < 0 ? method : method.Substring(0, q);
			string queries = q < 0 ? "" : method.Substring(q);
			return GetServerUrl() + path + "?uid=" + URLEncoder.Encode(userId_ ?? "") + queries;
		}

		// The address of a method whose data is posted as body.
		public string MakeUrl(string method, byte[] body) { return MakeUrl(method); }

		// The host runs the app's own package in the player's own country.
		public bool IsIllegalPackage() { return false; }
		public bool IsIllegalCountry() { return false; }

		public void SaveAll() { KairoBase.GetInstance().SaveAll(); }
	}
}
