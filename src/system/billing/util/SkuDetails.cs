namespace system.billing.util
{
	/// <summary>
	/// A product's details at the store: its type ("inapp" or "subs"), price text and
	/// description.
	/// </summary>
	public class SkuDetails
	{
		private string type_;
		private string price_;
		private string description_;

		public SkuDetails(string type, string price, string description)
		{
			type_ = type;
			price_ = price;
			description_ = description;
		}

		public string GetTypeA() { return type_; }
		public string GetPrice() { return price_; }
		public string GetDescription() { return description_; }
	}
}
