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
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port + "/");
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-system-tests-" + port));
			Assert.True(server.LocalServer.Start());
		}

		// A new player: the next server call gets a new id.
		private static void NewPlayer() { KairoService.GetInstance().userId_ = null; }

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
			Assert.Equal("Bob\b", SecureString.ToString(friend.CgiSearchFriend(bob).name_));
			friend.CgiApplyFriend(bob);
			byte[] aliceSave = friend.Write();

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
			Assert.Equal(30, friend.friSave_.ints[FriendData.FRISAVEI_MINUTE_DIFF].Get());

			// The new friend's present comes with the next play time update.
			friend.UpdatePlayTime();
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
			Canvas.GetInstance().KeyClick(CustomKeyCode.KEY_OK);
			Canvas.GetInstance().DecideKeyState();
			form.Update();
			Assert.Equal("Carol", friend.GetFriendName());
			string carol = friend.GetFriendID();

			RegisteredFriend("Dave", 0);
			Assert.Equal("Carol\b", SecureString.ToString(friend.CgiSearchFriend(carol).name_));
		}

		[Fact]
		public void ApplyingToAnUnknownIdReportsTheServerError()
		{
			MyFriend friend = RegisteredFriend("Erin", 0);
			Assert.ThrowsAny<System.IO.IOException>(() => friend.CgiApplyFriend("00000000"));
			Assert.Equal(400, Http.GetErrorCode());
			Assert.Contains("見つかりません", Http.GetErrorText());
		}

		private static MyBilling Billing()
		{
			NewPlayer();
			MyBilling billing = new MyBilling();
			billing.Init(new string[][] { new string[] { "1", "1", "coin100", "100 coins", "payment", "100", "" } });
			return billing;
		}

		// Billing save data holding one store receipt not yet paid in the app.
		private static byte[] SaveWith(Receipt receipt)
		{
			ByteArrayOutputStream bo = new ByteArrayOutputStream();
			for (int i = 0; i < 3; i++) StreamUtil.WriteShort(bo, 0);
			StreamUtil.WriteInt(bo, StoreBase.VERSION);
			StreamUtil.WriteInt(bo, 1);
			receipt.Save(bo);
			StreamUtil.WriteInt(bo, 0);
			return bo.ToByteArray();
		}

		[Fact]
		public void NothingIsBoughtByDefault()
		{
			MyBilling billing = Billing();
			BillingItem item = billing.GetItem("coin100");
			Assert.Same(billing, BillingManager.GetInstance());
			Assert.False(billing.LaunchPurchaseFlow(item));
			billing.UpdateBillingItems(false);
			Assert.Equal(BillingItem.NON_PURCHASE, item.GetState());
			Assert.False(item.provision_);
			Assert.Equal(0, KairoBase.GetInstance().GetPaymentMoney());
		}

		[Fact]
		public void AReceiptIsPaidOnlyForAnOrderTheStoreSold()
		{
			MyBilling billing = Billing();
			BillingItem item = billing.GetItem("coin100");
			Receipt forged = new Receipt("coin100", "{\"orderId\":\"forged.1\",\"purchaseTime\":1700000000000,\"purchaseToken\":\"t\"}", true);
			billing.Load(SaveWith(forged));
			billing.ProcessIncompletePayment(item, forged.GetPurchase());
			Assert.Empty(billing.GetReceipts());
			Assert.Equal(0, KairoBase.GetInstance().GetPaymentMoney());

			Receipt sold = new Receipt("coin100", FakeStore.MarkBought("coin100"), true);
			billing.Load(SaveWith(sold));
			billing.ProcessIncompletePayment(item, sold.GetPurchase());
			Assert.Equal(100, KairoBase.GetInstance().GetPaymentMoney());
			Assert.True(item.provision_);
			Assert.True(billing.GetReceipts()[0].IsConsume());
			// The server's log holds the order as delivered, and none left undelivered.
			Assert.Null(billing.ConnectGetMarketPurchase());
			string delivered = java.lang.JString.New(Http.Connect(KairoService.GetInstance().MakeUrl("get_market_purchase.php" + KairoBase.MakeQuery("state", "1")), null, false));
			Assert.StartsWith("coin100," + sold.GetOrderId() + "," + BillingItem.LS_COMPLETE + ",", delivered);
		}

		[Fact]
		public void ReceivedNotificationValuesAreTaken()
		{
			MyNotify notify = MyNotify.GetInstance();
			NotifyManager.Receive("present", "event");
			Assert.Equal(0, notify.GetValuesNum());
		}
	}
}
