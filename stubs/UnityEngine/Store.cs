// Stand-in for Unity's in-app purchasing (UnityEngine.Purchasing): the store's types the billing
// code names, and the store itself, FakeStore, which knows the products of its catalogue with a
// price text and answers unpaid: a purchase fails and a restore finds nothing until a test's own
// call marks a product bought (MarkBought). A bought product then has a receipt (Unity's form,
// its payload with the store's in_app entries); the next purchase of it is answered with it, and
// a restore hands over the products that still have one. The local payment server asks the store
// whether an order was sold (IsSold), as a real server asks the store.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IGooglePlayStoreExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public class ProductDefinition
	{
		public string id;
		public ProductType type;
	}

	public class ProductMetadata
	{
		public string localizedPriceString;
		public string localizedDescription;
	}

	public class Product
	{
		public ProductDefinition definition = new ProductDefinition();
		public ProductMetadata metadata = new ProductMetadata();
		public bool hasReceipt;
		public string receipt;
	}

	public class ProductCollection
	{
		internal readonly Dictionary<string, Product> byId_ = new Dictionary<string, Product>();

		public Product WithID(string id) { return byId_.TryGetValue(id, out Product p) ? p : null; }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products_ = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products_.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// The store answers at once with the products of its catalogue among those asked for.
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			FakeStore store = new FakeStore(listener);
			foreach (ProductDefinition d in builder.products_)
			{
				if (!FakeStore.catalogue_.TryGetValue(d.id, out string[] c)) continue;
				Product p = new Product { definition = d, metadata = new ProductMetadata { localizedPriceString = c[0], localizedDescription = c[1] } };
				FakeStore.Owned(p);
				store.products.byId_[d.id] = p;
			}
			listener.OnInitialized(store, store);
		}
	}

	public partial class FakeStore : IStoreController, IExtensionProvider, IGooglePlayStoreExtensions
	{
		// The store's catalogue: product id, price text, description.
		internal static readonly Dictionary<string, string[]> catalogue_ = new Dictionary<string, string[]>
		{
			{ "fukuya_adfree", new[] { "¥360", "広告が表示されなくなります。" } },
			{ "fukuya_payment_100", new[] { "¥120", "コイン100枚" } },
			{ "fukuya_payment_500", new[] { "¥490", "コイン500枚" } },
		};
		private static readonly HashSet<string> sold_ = new HashSet<string>();
		// The receipts of the products bought and not yet handed over for good, by product id.
		internal static readonly Dictionary<string, string> receipts_ = new Dictionary<string, string>();

		private readonly IStoreListener listener_;

		public ProductCollection products { get; } = new ProductCollection();

		internal FakeStore(IStoreListener listener) { listener_ = listener; }

		public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

		// Test hook: the player pays the store for productId; returns the order id.
		public static string MarkBought(string productId)
		{
			string orderId = "fake." + Guid.NewGuid().ToString("N");
			string entry = "{\\\"transaction_id\\\":\\\"" + orderId + "\\\",\\\"product_id\\\":\\\"" + productId + "\\\",\\\"purchase_date_ms\\\":\\\""
				+ DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + "\\\"}";
			lock (receipts_)
			{
				sold_.Add(productId + "\n" + orderId);
				receipts_[productId] = "{\"Store\":\"FakeStore\",\"TransactionID\":\"" + orderId + "\",\"Payload\":\"{\\\"in_app\\\":[" + entry + "]}\"}";
			}
			return orderId;
		}

		public static bool IsSold(string productId, string orderId)
		{
			lock (receipts_) return sold_.Contains(productId + "\n" + orderId);
		}

		public void InitiatePurchase(Product product)
		{
			if (Owned(product)) Hand(product);
			else listener_.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}

		public void RestoreTransactions(Action<bool> callback)
		{
			foreach (Product p in new List<Product>(products.byId_.Values)) if (Owned(p)) Hand(p);
			callback(true);
		}

		internal static bool Owned(Product product)
		{
			lock (receipts_) if (receipts_.TryGetValue(product.definition.id, out string r)) { product.hasReceipt = true; product.receipt = r; }
			return product.hasReceipt;
		}

		// A consumable handed over and completed is the store's no more; the receipt text stays.
		private void Hand(Product product)
		{
			PurchaseProcessingResult r = listener_.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			if (r != PurchaseProcessingResult.Complete || product.definition.type != ProductType.Consumable) return;
			product.hasReceipt = false;
			lock (receipts_) receipts_.Remove(product.definition.id);
		}
	}
}
