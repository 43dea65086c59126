// Stand-in for the maker's base service (kairo.unity.system.KairoBase): calls to the game
// server's methods for this player (friend and payment methods; see KairoService for the
// address), the player's friend id, the paid money, access counts, and saving the system data:
// Save writes the bytes of each writer in savers_ to <name>.dat in the data folder (the setting
// GAME_DATA_DIR, default ./data), and Read gives them back. A reserved save waits while reserved
// saves are disabled and is done when they are enabled again.
using System;
using System.Collections.Generic;
using System.IO;
using java.lang;
using java.net;
using kairo.unity.io;
using kairo.unity.system.payment;

namespace kairo.unity.system
{
	public partial class KairoBase
	{
		private static KairoBase instance_;

		public readonly Dictionary<string, Func<byte[]>> savers_ = new Dictionary<string, Func<byte[]>>();
		public readonly Dictionary<string, int> accessCounts_ = new Dictionary<string, int>();
		private bool reserveEnable_ = true;
		private bool reserved_;

		public static KairoBase GetInstance() { return instance_ ??= new KairoBase(); }

		public static string MakeQuery(string key, string value) { return "&" + key + "=" + URLEncoder.Encode(value); }

		// The reply of a server method for this player; IOException on failure.
		public static byte[] Connect(string method)
		{
			KairoService ks = KairoService.GetInstance();
			if (!ks.CheckUserId()) throw new IOException(Http.GetErrorText());
			return Http.Connect(ks.MakeUrl(method), null, false);
		}

		public string GetFriendId()
		{
			KairoService ks = KairoService.GetInstance();
			return ks.CheckUserId() ? ks.userId_ : "";
		}

		// Registers a store payment with the server; IllegalPurchaseException when the server
		// refuses it (an order the store did not sell, or one already registered).
		public void AddPaymentMoney(string productId, string orderId, string token, int value)
		{
			AddPaymentMoney(productId, orderId, token, value, 1, false);
		}

		public void AddPaymentMoney(string productId, string orderId, string token, int value, int count, bool flag)
		{
			try
			{
				Connect("add_payment_money.php" + MakeQuery("product", productId) + MakeQuery("order", orderId)
					+ MakeQuery("token", token) + MakeQuery("value", JString.ValueOf(value)) + MakeQuery("count", JString.ValueOf(count)));
			}
			catch (IOException) when (Http.GetErrorCode() == 403)
			{
				throw new IllegalPurchaseException(Http.GetErrorText());
			}
		}

		// The money the player has paid, as the server counts it.
		public int GetPaymentMoney() { return JInteger.ParseInt(JString.New(Connect("get_payment_money.php"))); }

		public void AccessCounter(int no, string key)
		{
			lock (accessCounts_)
			{
				accessCounts_.TryGetValue(no + ":" + key, out int n);
				accessCounts_[no + ":" + key] = n + 1;
			}
		}

		public static string GetDataDir() { return Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "./data"; }

		public void Save()
		{
			reserved_ = false;
			Directory.CreateDirectory(GetDataDir());
			foreach (KeyValuePair<string, Func<byte[]>> s in savers_) File.WriteAllBytes(Path.Combine(GetDataDir(), s.Key + ".dat"), s.Value());
		}

		public void SaveAll() { Save(); }

		// The bytes last saved under name; null when there are none.
		public byte[] Read(string name)
		{
			string path = Path.Combine(GetDataDir(), name + ".dat");
			return File.Exists(path) ? File.ReadAllBytes(path) : null;
		}

		// game: the game's data changed too (every writer is saved either way).
		public void SetReserveSave(bool game)
		{
			reserved_ = true;
			if (reserveEnable_) Save();
		}

		public void SetReserveSaveEnable(bool enable)
		{
			reserveEnable_ = enable;
			if (enable && reserved_) Save();
		}
	}
}
