// Stand-ins for the maker's store receipts (kairo.unity.system.payment): a Receipt is what the
// store handed over for one purchase (its product id and purchase JSON, and whether the product
// is a ticket, i.e. paid money); IllegalPurchaseException is the server refusing a payment.
using java.io;
using kairo.unity.util;
using system.billing.util;

namespace kairo.unity.system.payment
{
	public partial class Receipt
	{
		public bool paymentComplete_;
		private readonly string productId_;
		private readonly string json_;
		private readonly bool ticket_;
		private bool consumed_;

		public Receipt(string productId, string json, bool ticket) { productId_ = productId; json_ = json; ticket_ = ticket; }

		public string GetProductID() { return productId_; }
		public string GetJson() { return json_; }
		public Purchase GetPurchase() { return new Purchase(json_); }
		public string GetOrderId() { return GetPurchase().GetOrderId(); }
		public bool IsTicketProduct() { return ticket_; }
		public bool IsConsume() { return consumed_; }
		public void Consume() { consumed_ = true; }

		public void Save(OutputStream stream)
		{
			StreamUtil.WriteString(stream, productId_);
			StreamUtil.WriteString(stream, json_);
			StreamUtil.WriteBoolean(stream, ticket_);
			StreamUtil.WriteBoolean(stream, paymentComplete_);
			StreamUtil.WriteBoolean(stream, consumed_);
		}

		public static Receipt Load(InputStream stream)
		{
			Receipt r = new Receipt(StreamUtil.ReadString(stream), StreamUtil.ReadString(stream), StreamUtil.ReadBoolean(stream));
			r.paymentComplete_ = StreamUtil.ReadBoolean(stream);
			r.consumed_ = StreamUtil.ReadBoolean(stream);
			return r;
		}
	}

	public partial class IllegalPurchaseException : System.Exception
	{
		public IllegalPurchaseException(string message) : base(message) { }
	}
}
