/*
 * Stand-in for Unity IAP (UnityEngine.Purchasing): initializing hands the listener a controller, and
 * every purchase answers unpaid: the store is not there, so purchasing is unavailable.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class ProductDefinition
	{
		public string id { get; }
		public ProductDefinition(string id) { this.id = id; }
	}

	public class Product
	{
		public ProductDefinition definition { get; }
		internal Product(ProductDefinition definition) { this.definition = definition; }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; }
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

		/// <summary>
		/// The product type is dropped here; Unity's builder stores it in the product's definition.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var controller = new StoreController(listener, builder.products);
			PlayerLoop.Post(() => listener.OnInitialized(controller, controller), 0);
		}

		class StoreController : IStoreController, IExtensionProvider
		{
			readonly IStoreListener listener;
			readonly List<ProductDefinition> products;
			public StoreController(IStoreListener listener, List<ProductDefinition> products) { this.listener = listener; this.products = products; }

			public void InitiatePurchase(string productId)
			{
				var definition = products.FirstOrDefault(p => p.id == productId) ?? new ProductDefinition(productId);
				PlayerLoop.Print("store: purchase " + productId + " -> " + PurchaseFailureReason.PurchasingUnavailable);
				PlayerLoop.Post(() => listener.OnPurchaseFailed(new Product(definition), PurchaseFailureReason.PurchasingUnavailable), 0);
			}
		}
	}
}
