// Stand-ins for the maker's billing records (kairo.unity.system): BillingItem (a product of the
// store catalogue and its purchase state), ApplyTask (a pending delivery or withdrawal of a
// product in the app) and PurchaseRecord (a line of the purchase log sent to the server).
// A catalogue row is: id, flag bits, product id, name, provision type (what the product gives,
// e.g. "payment" for paid money), provision value, series ("name:number", or empty for none).
using System.Collections.Generic;
using java.io;
using java.lang;
using kairo.unity.util;
using system.billing.util;

namespace kairo.unity.system
{
	public partial class BillingItem
	{
		// States.
		public const int NON_PURCHASE = 0;
		public const int PURCHASED = 1;
		// Store product types.
		public const int INAPP = 0;
		public const int SUBS = 1;
		// Purchase log states: bought at the store, delivered in the app, used up (consumed).
		public const int LS_COMPLETE_CONFIRM = 0;
		public const int LS_COMPLETE = 1;
		public const int LS_COMPLETE_DELIVERY = 2;
		// The flag bit of products that belong to a game in progress (the app's Config.GAME).
		internal const int FLAG_GAME = 2;

		// The items by product id, for the tasks read back from a save.
		private static readonly Dictionary<string, BillingItem> byProductId_ = new Dictionary<string, BillingItem>();

		public int id_;
		public string productId_ = "";
		public SecureInt state_ = new SecureInt(NON_PURCHASE);
		public bool provision_;
		public bool consuming_;
		public bool recovery_;
		public bool purchaseNow_;
		public string price_;
		public int type_;
		public string explain_;
		private int flags_;
		private string name_;
		private string provisionType_;
		private int provisionValue_;
		private string seriesName_;
		private int seriesNumber_;
		private Purchase purchase_;

		public virtual void Init(int id, int flags, string productId, string name, string provisionType, int provisionValue, string series)
		{
			id_ = id;
			flags_ = flags;
			productId_ = productId;
			name_ = name;
			provisionType_ = provisionType;
			provisionValue_ = provisionValue;
			string[] s = (series ?? "").Split(':');
			seriesName_ = s[0].Length > 0 ? s[0] : null;
			seriesNumber_ = s.Length > 1 ? JInteger.ParseInt(s[1]) : 0;
			if (productId.Length > 0) lock (byProductId_) byProductId_[productId] = this;
		}

		internal static BillingItem Find(string productId)
		{
			lock (byProductId_) return byProductId_.TryGetValue(productId, out BillingItem item) ? item : null;
		}

		public int GetId() { return id_; }
		public string GetProductId() { return productId_; }
		public bool Check(int flag) { return (flags_ & flag) != 0; }
		// Android's reserved test products.
		public bool CheckTestProduct() { return productId_.StartsWith("android.test."); }
		public string GetSeriesName() { return seriesName_; }
		public int GetSeriesNumber() { return seriesNumber_; }
		public string GetProvisionType() { return provisionType_; }
		public int GetProvisionValue() { return provisionValue_; }
		public int GetState() { return state_.Get(); }
		public void ChangeState(int state) { state_ = new SecureInt(state); }
		public bool CheckProvision(bool provision) { return provision_ == provision; }
		public void SetProvision(bool provision) { provision_ = provision; }
		public Purchase GetPurchase() { return purchase_; }
		public void SetPurchase(Purchase purchase) { purchase_ = purchase; }

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_.Get());
			StreamUtil.WriteBoolean(os, provision_);
			StreamUtil.WriteBoolean(os, consuming_);
			StreamUtil.WriteBoolean(os, recovery_);
			StreamUtil.WriteBoolean(os, purchase_ != null);
			if (purchase_ == null) return;
			StreamUtil.WriteString(os, purchase_.GetOrderId());
			StreamUtil.WriteString(os, purchase_.GetOriginalJson());
		}

		public void Deserialize(InputStream stream)
		{
			state_ = new SecureInt(StreamUtil.ReadInt(stream));
			provision_ = StreamUtil.ReadBoolean(stream);
			consuming_ = StreamUtil.ReadBoolean(stream);
			recovery_ = StreamUtil.ReadBoolean(stream);
			purchase_ = null;
			if (!StreamUtil.ReadBoolean(stream)) return;
			string orderId = StreamUtil.ReadString(stream);
			string json = StreamUtil.ReadString(stream);
			purchase_ = json.Length > 0 ? new Purchase(json) : new Purchase();
			purchase_.mOrderId = orderId;
		}
	}

	public partial class ApplyTask
	{
		public const int PROVIDE = 0;
		public const int CANCEL = 1;

		public BillingItem item_;
		public int type_;
		public bool notice_;
		// Set while the task is being run.
		public bool lock_;

		public ApplyTask() { }
		public ApplyTask(BillingItem item, int type, bool notice) { item_ = item; type_ = type; notice_ = notice; }

		public bool IsItem() { return item_ != null; }
		public bool IsGameApply() { return item_ != null && item_.Check(BillingItem.FLAG_GAME); }
		// False for a task read back whose product is no longer in the catalogue.
		public bool Enable() { return item_ != null; }
		public bool Equals(ApplyTask task) { return task != null && task.item_ == item_ && task.type_ == type_; }

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteString(os, item_ == null ? "" : item_.GetProductId());
			StreamUtil.WriteInt(os, type_);
			StreamUtil.WriteBoolean(os, notice_);
		}

		public void Deserialize(InputStream stream)
		{
			item_ = BillingItem.Find(StreamUtil.ReadString(stream));
			type_ = StreamUtil.ReadInt(stream);
			notice_ = StreamUtil.ReadBoolean(stream);
		}
	}

	public partial class PurchaseRecord
	{
		public string productId_;
		public string orderId_;
		public int state_;
		// When each log state was reached (ms), by state.
		public long[] timestamp_ = new long[3];
		// Not yet sent to the server.
		public bool send_;

		public PurchaseRecord() { }
		public PurchaseRecord(string productId, string orderId) { productId_ = productId; orderId_ = orderId; }

		public void ChangeState(int state, Purchase purchase)
		{
			state_ = state;
			timestamp_[state] = JSystem.CurrentTimeMillis();
			send_ = true;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteString(os, productId_);
			StreamUtil.WriteString(os, orderId_);
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteBoolean(os, send_);
			foreach (long t in timestamp_) StreamUtil.WriteLong(os, t);
		}

		public void Deserialize(InputStream stream)
		{
			productId_ = StreamUtil.ReadString(stream);
			orderId_ = StreamUtil.ReadString(stream);
			state_ = StreamUtil.ReadInt(stream);
			send_ = StreamUtil.ReadBoolean(stream);
			for (int i = 0; i < timestamp_.Length; i++) timestamp_[i] = StreamUtil.ReadLong(stream);
		}
	}
}
