// Stand-in for the in-app store (UnityEngine.Purchasing) in front of Google Play's billing. It keeps the products that
// the builder adds and answers every purchase unpaid, unless a test's own call sets GooglePlayStore.pays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing {
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IExtensionProvider {
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension {
		void RestoreTransactions(Action<bool> callback);
	}

	public static class AppleAppStore {
		public const string Name = "AppleAppStore";
	}

	public static class GooglePlay {
		public const string Name = "GooglePlay";
	}

	/// <summary>A product's id in each store.</summary>
	public class IDs : IEnumerable {
		internal readonly Dictionary<string, string> idOfStore = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) {
			foreach (string store in stores) idOfStore[store] = id;
		}
		public IEnumerator GetEnumerator() => idOfStore.GetEnumerator();
	}

	public class ProductDefinition {
		public string id, storeSpecificId;
	}

	public class Product {
		public ProductDefinition definition;
		public bool availableToPurchase = true;
	}

	public class ProductCollection {
		internal readonly List<Product> all = new List<Product>();
		public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
	}

	public class PurchaseEventArgs {
		public Product purchasedProduct;
	}

	public class StandardPurchasingModule : IPurchasingModule {
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder {
		internal readonly ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();

		/// <summary>The store stands for Google Play: the product's storeSpecificId is its Google Play id.</summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) {
			string storeId = storeIDs.idOfStore.TryGetValue(GooglePlay.Name, out string own) ? own : id;
			products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = storeId } });
			return this;
		}
	}

	public static class UnityPurchasing {
		/// <summary>Hands the listener a controller with the builder's products at once.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			var store = new GooglePlayStore(listener, builder.products);
			// The listener is called at once, within Initialize, unlike Unity IAP, which
			// initializes asynchronously and may instead call OnInitializeFailed.
			listener.OnInitialized(store, store);
		}
	}

	public class GooglePlayStore : IStoreController, IExtensionProvider, IAppleExtensions {
		/// <summary>Whether purchases are paid; only a test's own call sets it.</summary>
		public static bool pays;
		readonly IStoreListener listener;

		public GooglePlayStore(IStoreListener listener, ProductCollection products) {
			this.listener = listener;
			this.products = products;
		}

		public ProductCollection products { get; }

		public void InitiatePurchase(Product product) {
			if (pays) {
				// ProcessPurchase runs at once and its result is ignored, unlike Unity IAP, which
				// delivers a Pending purchase again until it is confirmed.
				listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			} else {
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}

		public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

		/// <summary>
		/// Always reports failure at once, unlike Unity IAP's Apple extension, which reports
		/// whether the restore succeeded.
		/// </summary>
		public void RestoreTransactions(Action<bool> callback) => callback(false);
	}
}

namespace UnityEngine.Purchasing.Extension {
	public interface IPurchasingModule { }
}
