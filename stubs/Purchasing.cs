// Stand-in for the Unity IAP billing SDK (UnityEngine.Purchasing); not the real service.
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
	public enum ProductType { Consumable }
	/// <summary>
	/// This failure-reason enum has no members, unlike Unity IAP's, which names reasons such as
	/// PurchasingUnavailable.
	/// </summary>
	public enum InitializationFailureReason { }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule {
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ProductDefinition {
		public string id;
		public ProductType type;
		public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
	}

	public class Product {
		public ProductDefinition definition;
		public string receipt;
		public Product(ProductDefinition definition, string receipt) { this.definition = definition; this.receipt = receipt; }
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct;
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public class ConfigurationBuilder {
		public List<ProductDefinition> products = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type) {
			products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IExtensionProvider { }

	public interface IStoreController {
		void InitiatePurchase(string productId);
	}

	// The store knows the configured products, records each purchase asked for and declines every payment.
	public class StoreController : IStoreController, IExtensionProvider {
		public static readonly List<string> declined = new List<string>();
		public IStoreListener listener;
		public List<Product> products = new List<Product>();

		public void InitiatePurchase(string productId) {
			declined.Add(productId);
			Product product = products.Find(p => p.definition.id == productId);
			listener.OnPurchaseFailed(product, product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined);
		}
	}

	public static class UnityPurchasing {
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			var store = new StoreController { listener = listener };
			foreach(ProductDefinition d in builder.products) store.products.Add(new Product(d, null));
			// Initialization succeeds at once with every configured product and never calls
			// OnInitializeFailed, while real Unity IAP asks the store for the products and answers
			// asynchronously.
			listener.OnInitialized(store, store);
		}
	}
}
