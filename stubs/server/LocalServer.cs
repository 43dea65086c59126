// Stand-in for the maker's game servers, which the code reaches through KairoBase.Connect and
// Http.Connect: the friend server (friend/*.php) and the payment and purchase log server. A small
// HTTP server on this machine, at the address of the setting GAME_SERVER_URL (see
// KairoService.GetServerUrl), keeping the players, their friend names, friend applications and
// friendships, their paid money (a payment counts only for an order the store sold, once) and
// their purchase logs, in the file server.txt of the data folder (GAME_DATA_DIR) from which it
// starts. Failures are answered with a status and a text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using kairo.unity.system;
using UnityEngine.Purchasing;

namespace server
{
	public static partial class LocalServer
	{
		private class Player
		{
			public string id_;
			public string name_ = "";
			public int minute_;
			public int updated_;
			public int money_;
			// Purchase log lines by "productId,orderId".
			public readonly Dictionary<string, string> log_ = new Dictionary<string, string>();
		}

		private class Refusal : Exception
		{
			public readonly int status_;
			public Refusal(int status, string text) : base(text) { status_ = status; }
		}

		private static readonly object lock_ = new object();
		private static readonly Dictionary<string, Player> players_ = new Dictionary<string, Player>();
		// "from\nto" of friend applications; friendships are kept both ways.
		private static readonly HashSet<string> applications_ = new HashSet<string>();
		private static readonly HashSet<string> friends_ = new HashSet<string>();
		private static readonly HashSet<string> paidOrders_ = new HashSet<string>();
		private static readonly Random random_ = new Random();
		private static string file_;

		// Starts answering at the setting's address; false when it cannot listen there.
		public static bool Start() { return Start(KairoService.GetServerUrl()); }

		public static bool Start(string url)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(url);
			try { listener.Start(); }
			catch (HttpListenerException) { return false; }
			lock (lock_) Load(Path.Combine(KairoBase.GetDataDir(), "server.txt"));
			new Thread(() => Serve(listener)) { IsBackground = true }.Start();
			return true;
		}

		private static void Serve(HttpListener listener)
		{
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); }
				catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
				int status = 200;
				string reply;
				try
				{
					Dictionary<string, string> q = ParseQuery(c.Request.Url.Query);
					string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
					lock (lock_)
					{
						reply = Answer(c.Request.Url.AbsolutePath.TrimStart('/'), q, body);
						Save();
					}
				}
				catch (Refusal r) { status = r.status_; reply = r.Message; }
				byte[] data = Encoding.UTF8.GetBytes(reply);
				c.Response.StatusCode = status;
				c.Response.ContentLength64 = data.Length;
				c.Response.OutputStream.Write(data, 0, data.Length);
				c.Response.Close();
			}
		}

		// The state kept in the file: a line a player ("p", id, name URL-encoded, minute, updated,
		// money), purchase log line ("l", id, line), application ("a", from, to), friendship ("f",
		// from, to) or paid order ("o", order id), fields split by tabs.
		private static void Load(string file)
		{
			file_ = file;
			players_.Clear();
			applications_.Clear();
			friends_.Clear();
			paidOrders_.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] f = line.Split('\t');
				if (f[0] == "p") players_[f[1]] = new Player { id_ = f[1], name_ = WebUtility.UrlDecode(f[2]), minute_ = int.Parse(f[3]), updated_ = int.Parse(f[4]), money_ = int.Parse(f[5]) };
				else if (f[0] == "l") players_[f[1]].log_[f[2].Split(',')[0] + "," + f[2].Split(',')[1]] = f[2];
				else if (f[0] == "a") applications_.Add(f[1] + "\n" + f[2]);
				else if (f[0] == "f") friends_.Add(f[1] + "\n" + f[2]);
				else if (f[0] == "o") paidOrders_.Add(f[1]);
			}
		}

		private static void Save()
		{
			List<string> lines = new List<string>();
			foreach (Player p in players_.Values)
			{
				lines.Add(string.Join("\t", "p", p.id_, WebUtility.UrlEncode(p.name_), p.minute_, p.updated_, p.money_));
				foreach (string l in p.log_.Values) lines.Add("l\t" + p.id_ + "\t" + l);
			}
			foreach (string a in applications_) lines.Add("a\t" + a.Replace("\n", "\t"));
			foreach (string f in friends_) lines.Add("f\t" + f.Replace("\n", "\t"));
			foreach (string o in paidOrders_) lines.Add("o\t" + o);
			Directory.CreateDirectory(Path.GetDirectoryName(file_));
			File.WriteAllLines(file_, lines);
		}

		private static Dictionary<string, string> ParseQuery(string query)
		{
			Dictionary<string, string> q = new Dictionary<string, string>();
			foreach (string part in query.TrimStart('?').Split('&'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0) q[part.Substring(0, eq)] = WebUtility.UrlDecode(part.Substring(eq + 1));
			}
			return q;
		}

		private static string Arg(Dictionary<string, string> q, string key)
		{
			return q.TryGetValue(key, out string v) ? v : "";
		}

		private static string Answer(string method, Dictionary<string, string> q, string body)
		{
			if (method == "regist_user.php")
			{
				string id;
				do id = random_.Next(10000000, 100000000).ToString(); while (players_.ContainsKey(id));
				players_[id] = new Player { id_ = id };
				return id;
			}
			if (!players_.TryGetValue(Arg(q, "uid"), out Player me)) throw new Refusal(403, "ユーザーが登録されていません。");
			switch (method)
			{
				case "friend/regist_friend.php":
					me.name_ = Arg(q, "name");
					if (Arg(q, "m").Length > 0) me.minute_ = int.Parse(Arg(q, "m"));
					me.updated_ = (int)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 60);
					return "";
				case "friend/friend_get.php":
				{
					List<string> records = new List<string>();
					foreach (Player p in players_.Values)
					{
						int state = Relation(me, p);
						if (state != 0) records.Add(Record(p, state));
					}
					return string.Join(",", records);
				}
				case "friend/friend_search.php":
				{
					Player p = FindNamed(Arg(q, "friendid"));
					return p == null || p == me ? "" : Record(p, Relation(me, p));
				}
				case "friend/friend_apply.php":
				{
					Player p = FindNamed(Arg(q, "friendid"));
					if (p == null || p == me) throw new Refusal(400, "そのIDのフレンドは見つかりません。");
					if (Relation(me, p) != 0) throw new Refusal(400, "すでに申請しています。");
					int max = int.Parse(Arg(q, "max"));
					if (Count(me) >= max || Count(p) >= max) throw new Refusal(400, "フレンドの上限に達しています。");
					applications_.Add(me.id_ + "\n" + p.id_);
					return "";
				}
				case "friend/friend_approve.php":
				{
					string from = Arg(q, "friendid");
					if (!applications_.Contains(from + "\n" + me.id_)) throw new Refusal(400, "その申請は見つかりません。");
					if (Count(me) > int.Parse(Arg(q, "max"))) throw new Refusal(400, "フレンドの上限に達しています。");
					applications_.Remove(from + "\n" + me.id_);
					friends_.Add(from + "\n" + me.id_);
					friends_.Add(me.id_ + "\n" + from);
					return "";
				}
				case "friend/friend_refuse.php":
					if (!applications_.Remove(Arg(q, "friendid") + "\n" + me.id_)) throw new Refusal(400, "その申請は見つかりません。");
					return "";
				case "friend/friend_random.php":
				{
					List<Player> others = new List<Player>();
					foreach (Player p in players_.Values) if (p != me && p.name_.Length > 0 && Relation(me, p) == 0) others.Add(p);
					return others.Count == 0 ? "" : Record(others[random_.Next(others.Count)], 0);
				}
				case "add_payment_money.php":
				{
					string order = Arg(q, "order");
					if (!FakeStore.IsSold(Arg(q, "product"), order)) throw new Refusal(403, "ストアの購入が確認できません。");
					if (!paidOrders_.Add(order)) throw new Refusal(403, "この購入は処理済みです。");
					me.money_ += int.Parse(Arg(q, "value")) * int.Parse(Arg(q, "count"));
					return "";
				}
				case "get_payment_money.php":
					return me.money_.ToString();
				case "regist_market_purchase.php":
					foreach (string line in body.Split('\t'))
					{
						string[] f = line.Split(',');
						if (f.Length >= 3) me.log_[f[0] + "," + f[1]] = line;
					}
					return "";
				case "get_market_purchase.php":
				{
					List<string> lines = new List<string>();
					foreach (string line in me.log_.Values) if (line.Split(',')[2] == Arg(q, "state")) lines.Add(line);
					return string.Join("\n", lines);
				}
				default:
					throw new Refusal(404, "Not Found");
			}
		}

		private static Player FindNamed(string id)
		{
			return players_.TryGetValue(id, out Player p) && p.name_.Length > 0 ? p : null;
		}

		// p as seen by me: 3 friend, 2 I applied to p, 1 p applied to me, 0 none.
		private static int Relation(Player me, Player p)
		{
			if (friends_.Contains(me.id_ + "\n" + p.id_)) return 3;
			if (applications_.Contains(me.id_ + "\n" + p.id_)) return 2;
			if (applications_.Contains(p.id_ + "\n" + me.id_)) return 1;
			return 0;
		}

		// Friends and applications either way.
		private static int Count(Player me)
		{
			int n = 0;
			foreach (Player p in players_.Values) if (Relation(me, p) != 0) n++;
			return n;
		}

		// "id|name|state|minute|updated", the name URL-encoded.
		private static string Record(Player p, int state)
		{
			return p.id_ + "|" + WebUtility.UrlEncode(p.name_) + "|" + state + "|" + p.minute_ + "|" + p.updated_;
		}
	}
}
