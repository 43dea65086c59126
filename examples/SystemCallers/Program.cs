// The example of README: the callers the first commit lacks (the town game's screens and loop)
// done by hand. It starts the app as its start does (AppMain.Start), then calls the system
// modules and the town's rules and prints each result. Its data is in GAME_DATA_DIR; a second
// run there finds the registered name and the friend kept.
using System;
using System.IO;
using form;
using fukuya.main;
using java.io;
using kairo.unity.form;
using kairo.unity.system;
using kairo.unity.system.notification.ui;
using kairo.unity.ui;
using kairo.unity.util;
using system.billing.ui;
using system.friend;
using system.friend.ui;
using system.lineup;
using system.notification;
using UnityEngine;

public static class Program
{
	private static PlayerLoop host_;

	public static void Main()
	{
		host_ = AppMain.Start();
		host_.Frame();
		if (Friends()) Billing();
		MyLineup.GetInstance().Start();
		Console.WriteLine("lineup: Start() called");
		NotifyManager.Receive("present");
		Console.WriteLine("notification: \"present\" received; MyNotify took it, values left: " + MyNotify.GetInstance().GetValuesNum());
		Town();
	}

	// Opens a form, presses the keys and select and closes it if it is still open, printing its screens.
	private static void Select(FormBase form, params int[] keys)
	{
		FormManager.GetInstance().Push(form);
		host_.Frame();
		Console.WriteLine("  screen: " + Screen());
		foreach (int key in keys) host_.Key(key);
		host_.Key(CustomKeyCode.KEY_OK);
		Console.WriteLine("  after select: " + Screen());
		if (FormManager.GetInstance().GetTopForm() == form) host_.Key(SoftKey.KEY_RIGHT);
	}

	private static string Screen() { return string.Join(" | ", host_.GetScreen()).Replace("\b", ""); }

	private static string Names(java.util.Vector list)
	{
		string s = "";
		foreach (Friend f in list) s += " " + SecureString.ToString(f.name_).TrimEnd('\b');
		return s.Length == 0 ? " (none)" : s;
	}

	// The friend data of a player on a device of its own (a data folder of its own).
	private static void AsPlayer(string dir, string id, byte[] friendData)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
		KairoService.GetInstance().userId_ = id;
		MyFriend.GetInstance().Load(friendData);
	}

	// A player on a device of its own registers the name.
	private static void NewPlayer(string dir, string name)
	{
		AsPlayer(dir, null, new byte[0]);
		MyFriend.GetInstance().CgiRegistFriend(name, 0);
		MyFriend.GetInstance().SetFriendName(name);
	}

	// False when the server cannot be reached.
	private static bool Friends()
	{
		MyFriend friend = MyFriend.GetInstance();
		if (friend.CheckRegistFriend())
		{
			friend.RefreshFriendList();
			Console.WriteLine("friends: kept from the last run: " + friend.GetFriendName() + " (ID " + friend.GetFriendID() + "), friends:" + Names(friend.friendList_));
			return true;
		}
		if (friend.GetFriendID().Length == 0)
		{
			Console.WriteLine("friends: the server at " + KairoService.GetServerUrl() + " does not answer (another program has its port?)");
			return false;
		}
		Console.WriteLine("friends: the friend screen asks for a name (the next line of standard input)");
		Select(friend.GetCurrentForm());
		if (!friend.CheckRegistFriend()) return true;
		string dir = KairoBase.GetDataDir(), me = friend.GetFriendID();
		byte[] mine = friend.Write();
		Console.WriteLine("friends: registered " + friend.GetFriendName() + " (ID " + me + ")");

		string second = Path.Combine(dir, "second");
		NewPlayer(second, "Bob");
		string bob = friend.GetFriendID();
		byte[] bobs = friend.Write();
		Console.WriteLine("friends: a second player registered Bob (ID " + bob + ")");

		AsPlayer(dir, me, mine);
		Friend found = friend.CgiSearchFriend(bob);
		Console.WriteLine("friends: search ID " + bob + ": " + SecureString.ToString(found.name_).TrimEnd('\b') + "; apply on the friend screen");
		Select(friend.GetCurrentForm(found));

		AsPlayer(second, bob, bobs);
		Console.WriteLine("friends: Bob approves on his friend list");
		Select(friend.GetCurrentForm());
		Console.WriteLine("friends: Bob's friends:" + Names(friend.friendList_));

		AsPlayer(dir, me, mine);
		friend.RefreshFriendList();
		Console.WriteLine("friends: " + friend.GetFriendName() + "'s friends:" + Names(friend.friendList_));
		NewPlayer(Path.Combine(dir, "third"), "Carol");
		friend.CgiApplyFriend(me);
		AsPlayer(dir, me, mine);
		Console.WriteLine("friends: a third player, Carol, applies; " + friend.GetFriendName() + " refuses on the friend list (left, then select)");
		Select(friend.GetCurrentForm(), CustomKeyCode.KEY_LEFT);
		Console.WriteLine("friends: " + friend.GetFriendName() + "'s friends:" + Names(friend.friendList_) + ", applications:" + Names(friend.applyList_));
		KairoBase.GetInstance().Save();
		return true;
	}

	private static void Billing()
	{
		BillingManager billing = BillingManager.GetInstance();
		billing.UpdateBillingItems(true);
		foreach (BillingItem item in billing.GetSales())
			Console.WriteLine("billing: catalogue " + item.GetId() + " " + item.GetProductId() + " " + item.price_ + " " + item.explain_);
		BillingItem adfree = billing.GetItem(0);
		bool bought = billing.LaunchPurchaseFlow(adfree);
		Console.WriteLine("billing: buy " + adfree.GetProductId() + ": " + (bought ? "bought" : "not bought, the store answered unpaid") + " (state " + adfree.GetState() + ")");
		string message;
		billing.CallRestoreFlow(out message);
		Console.WriteLine("billing: restore: " + message);
		Console.WriteLine("billing: purchase log: " + billing.GetPurchaseLog().Size() + " records, receipts: " + billing.GetReceipts().Count);
	}

	private static void Town()
	{
		GameForm.NewGamePara();
		GameForm.NewGameStart(0);
		GameForm town = new GameForm();
		Console.WriteLine("town: a new town, " + GameForm.MapName[GameForm.TownIndex] + ", funds " + GameForm.Shikin);
		Build(7, 10, 10);
		int dearest = 0;
		for (int i = 0; i < GameForm.KentikuMax; i++) if (GameForm.KentikuHiyou[i] > GameForm.KentikuHiyou[dearest]) dearest = i;
		Build(GameForm.KentikuPoint[dearest], 14, 14);

		town.DoEvent(); // the guide's talk
		int t = GameForm.KentikuPointIndex[85];
		int ken = GameForm.ZaibatuKenMax;
		GameForm.AddEvent(1, 1, t);
		town.DoEvent();
		Console.WriteLine("town: research of " + GameForm.KentikuName[t] + " finished: enabled " + GameForm.KentikuEnabled[t] + ", research max " + ken + " -> " + GameForm.ZaibatuKenMax);

		ByteArrayOutputStream os = new ByteArrayOutputStream();
		GameForm.Serialize(os);
		Console.WriteLine("town: Serialize wrote " + os.ToByteArray().Length + " bytes");
	}

	// As the town's build screen would: the building's cost from the funds, then SimKentiku.
	private static void Build(int point, int x, int y)
	{
		int k = GameForm.KentikuPointIndex[point];
		int cost = GameForm.KentikuHiyou[k];
		if (GameForm.Shikin < cost)
		{
			Console.WriteLine("town: " + GameForm.KentikuName[k] + " (cost " + cost + ") refused, funds " + GameForm.Shikin);
			return;
		}
		GameForm.Calcu(-cost, 0);
		int b = GameForm.SimKentiku(point, x, y, 0, 0, 0);
		Console.WriteLine("town: " + GameForm.KentikuName[k] + " (cost " + cost + ") placed at " + x + "," + y + " as building " + b + ", funds " + GameForm.Shikin);
	}
}
