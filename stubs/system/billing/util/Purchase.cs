// Stand-in for the billing util's purchase (system.billing.util.Purchase): one store purchase,
// read from its purchase JSON (orderId, purchaseTime, purchaseToken). It sits with the stand-ins
// because the framework's billing records above (BillingItem, PurchaseRecord, Receipt) hold it.
using System.Text.Json;

namespace system.billing.util
{
	public partial class Purchase
	{
		public string mOrderId;
		private long purchaseTime_;
		private string token_;
		private string originalJson_;

		public Purchase() { }

		public Purchase(string json)
		{
			originalJson_ = json;
			using JsonDocument doc = JsonDocument.Parse(json);
			JsonElement root = doc.RootElement;
			if (root.TryGetProperty("orderId", out JsonElement e)) mOrderId = e.ToString();
			if (root.TryGetProperty("purchaseTime", out e)) long.TryParse(e.ToString(), out purchaseTime_);
			if (root.TryGetProperty("purchaseToken", out e)) token_ = e.ToString();
		}

		public string GetOrderId() { return mOrderId; }
		public long GetPurchaseTime() { return purchaseTime_; }
		public string GetToken() { return token_; }
		public string GetOriginalJson() { return originalJson_; }
	}
}
