// Stand-in for the maker's service layer (kairo.unity.system.KairoService): the player's id at
// the game server, got from it on first need and kept in the data folder, and the addresses of
// the server's methods. The server's address is the setting GAME_SERVER_URL (default
// http://127.0.0.1:8710/, this machine, where server.LocalServer answers).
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

		// True when the player has an id at the server: the one kept in the data folder, else one
		// asked for once and kept there (userid.txt).
		public bool CheckUserId()
		{
			string kept = System.IO.Path.Combine(KairoBase.GetDataDir(), "userid.txt");
			if (userId_ == null && System.IO.File.Exists(kept)) userId_ = System.IO.File.ReadAllText(kept);
			if (userId_ == null)
			{
				try { userId_ = JString.New(Http.Connect(MakeUrl("regist_user.php"), null, false)); }
				catch (System.IO.IOException) { return false; }
				System.IO.Directory.CreateDirectory(KairoBase.GetDataDir());
				System.IO.File.WriteAllText(kept, userId_);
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
