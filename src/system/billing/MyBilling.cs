using system.billing.ui;

namespace system.billing
{
	/// <summary>
	/// The app's billing manager: the concrete BillingManager. Creating it makes it the one
	/// BillingManager.GetInstance returns; Init with the product table comes next.
	/// </summary>
	public class MyBilling : BillingManager
	{
		public MyBilling()
		{
			BillingManager.instance_ = this;
		}
	}
}
