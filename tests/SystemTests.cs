/*
 * Runs the friend, billing and notification modules against server.LocalServer over HTTP. The
 * static constructor runs once for the class: it makes a temporary data folder, names it in
 * GAME_DATA_DIR and starts the server, and StartServer can be called again later to restart it.
 * Player identity is held in KairoService.userId_ and in userid.txt. Tests switch players by
 * setting userId_ and loading that player's saved bytes into the MyFriend from GetInstance.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using java.io;
using kairo.unity.form;
using kairo.unity.io;
using kairo.unity.system;
using kairo.unity.system.notification.ui;
using kairo.unity.system.payment;
using kairo.unity.ui;
using kairo.unity.util;
using kfw.panel;
using system.billing;
using system.billing.ui;
using system.form;
using system.friend;
using system.friend.ui;
using system.notification;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
	// The system modules against the local game server (server.LocalServer) on a free port of
	// this machine, with their data in a temporary folder.
	public class SystemTests
	{
		static SystemTests()
		{
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-system-tests-" + Guid.NewGuid().ToString("N"))).FullName);
			StartServer();
		}

		// The local server on a free port, from the state kept in the data folder.
		private static void StartServer()
		{
			// Port 0 makes the system pick a free port. The listener is stopped at once, and the
			// URL with that port goes into GAME_SERVER_URL before LocalServer.Start.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port + "/");
			Assert.True(server.LocalServer.Start());
		}

		// A new player: the next server call gets a new id.
		private static void NewPlayer()
		{
			KairoService.GetInstance().userId_ = null;
			// File.Delete does nothing when the file is missing, so this also works before the
			// first player exists.
			File.Delete(Path.Combine(KairoBase.GetDataDir(), "userid.txt"));
		}

		private static MyFriend RegisteredFriend(string name, int minute)
		{
			NewPlayer();
			MyFriend friend = MyFriend.GetInstance();
			friend.Load(new byte[0]);
			friend.SetFriendName(name);
			friend.CgiRegistFriend(name, minute);
			return friend;
		}

		[Fact]
		public void FriendRequestRoundTrip()
		{
			MyFriend friend = RegisteredFriend("Bob", 30);
			string bob = friend.GetFriendID();
			byte[] bobSave = friend.Write();

			friend = RegisteredFriend("Alice", 10);
			string alice = friend.GetFriendID();
			// The name in the search result comes back with a trailing backspace character after
			// the registered name.
			Assert.Equal("Bob\b", SecureString.ToString(friend.CgiSearchFriend(bob).name_));
			friend.CgiApplyFriend(bob);
			byte[] aliceSave = friend.Write();

			// To switch back to the first player, its id goes into userId_ and its saved bytes
			// into MyFriend; RefreshFriendList then fetches the pending application from the
			// server.
			KairoService.GetInstance().userId_ = bob;
			friend.Load(bobSave);
			friend.RefreshFriendList();
			Assert.Equal(alice, SecureString.ToString(((Friend)Assert.Single(friend.applyList_)).friendId_));
			friend.CgiApproveFriend(alice);

			KairoService.GetInstance().userId_ = alice;
			friend.Load(aliceSave);
			friend.RefreshFriendList();
			Friend found = (Friend)Assert.Single(friend.friendList_);
			Assert.Equal(Friend.STATE_FRIEND, found.state_.Get());
			// The minute value the other player registered with, 30, is what ends up under
			// FRISAVEI_MINUTE_DIFF.
			Assert.Equal(30, friend.friSave_.ints[FriendData.FRISAVEI_MINUTE_DIFF].Get());

			// The new friend's present comes with the next play time update.
			friend.UpdatePlayTime();
			// UpdatePlayTime pushes a FriendForm for the new friend's present; popping it leaves
			// the bonus marked as checked and newFriendList_ empty.
			FriendForm form = Assert.IsType<FriendForm>(FormManager.GetInstance().GetTopForm());
			form.Pop();
			Assert.True(friend.alreadyCheckNewFriendBonus_);
			Assert.Equal(0, friend.newFriendList_.Size());
		}

		[Fact]
		public void FriendNameIsRegisteredThroughTheFriendForm()
		{
			NewPlayer();
			MyFriend friend = MyFriend.GetInstance();
			friend.Load(new byte[0]);
			FriendForm form = friend.GetCurrentForm();
			MainPanel.input_ = new StringReader("Carol\n");
			// KeyClick is followed by DecideKeyState and then the form's Update, which takes the
			// name from the one line in MainPanel.input_.
			Canvas.GetInstance().KeyClick(CustomKeyCode.KEY_OK);
			Canvas.GetInstance().DecideKeyState();
			form.Update();
			Assert.Equal("Carol", friend.GetFriendName());
			string carol = friend.GetFriendID();

			// A second player is made so that the search runs from another id.
			RegisteredFriend("Dave", 0);
			Assert.Equal("Carol\b", SecureString.ToString(friend.CgiSearchFriend(carol).name_));
		}

		[Fact]
		public void ApplyingToAnUnknownIdReportsTheServerError()
		{
			MyFriend friend = RegisteredFriend("Erin", 0);
			// The failed call throws an IOException or a subtype of it, and Http keeps the
			// server's status 400 and its message text for later reads.
			Assert.ThrowsAny<System.IO.IOException>(() => friend.CgiApplyFriend("00000000"));
			Assert.Equal(400, Http.GetErrorCode());
			Assert.Contains("見つかりません", Http.GetErrorText());
		}

		private static MyBilling Billing()
		{
			NewPlayer();
			MyBilling billing = new MyBilling();
			billing.Init(fukuya.main.AppData.ReadTable("billing"));
			return billing;
		}

		// Billing save data holding one store receipt not yet paid in the app.
		private static byte[] SaveWith(Receipt receipt)
		{
			ByteArrayOutputStream bo = new ByteArrayOutputStream();
			// The layout fed to MyBilling.Load here is three zero shorts, StoreBase.VERSION, a
			// count of 1, the receipt's own bytes and then an int 0.
			for (int i = 0; i < 3; i++) StreamUtil.WriteShort(bo, 0);
			StreamUtil.WriteInt(bo, StoreBase.VERSION);
			StreamUtil.WriteInt(bo, 1);
			receipt.Save(bo);
			StreamUtil.WriteInt(bo, 0);
			return bo.ToByteArray();
		}

		[Fact]
		public void TheStoreGivesTheCatalogueAndAnswersUnpaid()
		{
			MyBilling billing = Billing();
			billing.UpdateBillingItems(true);
			BillingItem item = billing.GetItem(1);
			Assert.Equal(3, billing.GetSales().Length);
			Assert.Equal("¥120", item.price_);
			Assert.Equal("コイン100枚", item.explain_);
			// No purchase is marked in FakeStore, so the purchase flow answers false and Restore
			// finds nothing to pay.
			Assert.False(billing.LaunchPurchaseFlow(item));
			Assert.Equal(StoreBase.RestoreResult.Complete, billing.Restore());
			billing.UpdateBillingItems(false);
			Assert.Equal(BillingItem.NON_PURCHASE, item.GetState());
			Assert.Empty(billing.GetReceipts());
			Assert.False(item.provision_);
			Assert.Equal(0, KairoBase.GetInstance().GetPaymentMoney());
		}

		[Fact]
		public void AReceiptIsPaidOnlyForAnOrderTheStoreSold()
		{
			MyBilling billing = Billing();
			BillingItem item = billing.GetItem(1);
			Receipt forged = new Receipt(item.GetProductId(), "{\"orderId\":\"forged.1\",\"purchaseTime\":1700000000000,\"purchaseToken\":\"t\"}", true);
			billing.Load(SaveWith(forged));
			// An order the store never sold is dropped: no receipt is kept and no payment is
			// counted.
			billing.ProcessIncompletePayment(item, forged.GetPurchase());
			Assert.Empty(billing.GetReceipts());
			Assert.Equal(0, KairoBase.GetInstance().GetPaymentMoney());

			// MarkBought gives the order id the store will report. After it, the same flow
			// succeeds, credits 100, provisions the item and consumes the receipt.
			string order = FakeStore.MarkBought(item.GetProductId());
			Assert.True(billing.LaunchPurchaseFlow(item));
			Assert.Equal(100, KairoBase.GetInstance().GetPaymentMoney());
			Assert.True(item.provision_);
			Assert.True(billing.GetReceipts()[0].IsConsume());
			// The server's log holds the order as delivered, and none left undelivered.
			Assert.Null(billing.ConnectGetMarketPurchase());
			// Asks the server directly for purchases with state 1; the reply starts with the
			// product id, the order id and LS_COMPLETE, separated by commas.
			string delivered = java.lang.JString.New(Http.Connect(KairoService.GetInstance().MakeUrl("get_market_purchase.php" + KairoBase.MakeQuery("state", "1")), null, false));
			Assert.StartsWith(item.GetProductId() + "," + order + "," + BillingItem.LS_COMPLETE + ",", delivered);
		}

		[Fact]
		public void FriendsAreKeptAcrossARestart()
		{
			string bob = RegisteredFriend("Bob", 0).GetFriendID();
			byte[] bobSave = MyFriend.GetInstance().Write();
			MyFriend friend = RegisteredFriend("Alice", 0);
			string alice = friend.GetFriendID();
			// Registering friend.Write under savers_ makes KairoBase.Save write the second
			// player's friend data, which the restart reads back.
			KairoBase.GetInstance().savers_["friend"] = friend.Write;
			KairoBase.GetInstance().Save();
			KairoService.GetInstance().userId_ = bob;
			friend.Load(bobSave);
			// The application is sent after the save and the first player's data is not saved
			// again, so after the restart it can only come from the server's kept state.
			friend.CgiApplyFriend(alice);

			// The program starts again: its server from its file, the player's id and name from the data folder.
			StartServer();
			KairoService.GetInstance().userId_ = null;
			// AppMain.Start runs with userId_ cleared, and the id and name checked next must be
			// the second player's, restored from the data folder.
			fukuya.main.AppMain.Start();
			Assert.Equal(alice, friend.GetFriendID());
			Assert.Equal("Alice", friend.GetFriendName());
			friend.RefreshFriendList();
			FriendForm form = friend.GetCurrentForm();
			// The OK press on the friend form approves the pending application, which leaves the
			// first player as the only friend.
			Canvas.GetInstance().KeyClick(CustomKeyCode.KEY_OK);
			Canvas.GetInstance().DecideKeyState();
			form.Update();
			Assert.Equal(bob, SecureString.ToString(((Friend)Assert.Single(friend.friendList_)).friendId_));
		}

		[Fact]
		public void ReceivedNotificationValuesAreTaken()
		{
			MyNotify notify = MyNotify.GetInstance();
			// After Receive, GetValuesNum gives 0: no values are left to read.
			NotifyManager.Receive("present", "event");
			Assert.Equal(0, notify.GetValuesNum());
		}
	}
}
