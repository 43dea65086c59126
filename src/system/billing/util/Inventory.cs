using System.Collections.Generic;

namespace system.billing.util
{
	/// <summary>
	/// What the store reported for the products asked about: their details and the purchases the
	/// player owns, by product id (sku).
	/// </summary>
	public class Inventory
	{
		private readonly Dictionary<string, SkuDetails> skuMap_ = new Dictionary<string, SkuDetails>();
		private readonly Dictionary<string, Purchase> purchaseMap_ = new Dictionary<string, Purchase>();

		public SkuDetails GetSkuDetails(string sku)
		{
			return skuMap_.TryGetValue(sku, out SkuDetails d) ? d : null;
		}

		public Purchase GetPurchase(string sku)
		{
			return purchaseMap_.TryGetValue(sku, out Purchase p) ? p : null;
		}

		public void AddSkuDetails(string sku, SkuDetails d) { skuMap_[sku] = d; }
		public void AddPurchase(string sku, Purchase p) { purchaseMap_[sku] = p; }

		public bool HasPurchase(string sku)
		{
			return purchaseMap_.ContainsKey(sku);
		}
	}
}
