using kairo.common.cfg;

namespace system.billing.ui
{
	public abstract partial class BillingManager
	{
		// The item flags the billing code tests by their short names (the app's Config bits).
		internal const int CON = Config.CON;
		internal const int GAME = Config.GAME;
		internal const int INVALID = Config.INVALID;

		// The restore request that asks for the purchases to be restored (StoreBase: 0 buy, 1 restore).
		internal const int RESTORE = 1;
	}
}
