// Stand-in for Unity IAP (UnityEngine.Purchasing) and the billing store behind it: the store
// initialises with the builder's products and answers every purchase unpaid (OnPurchaseFailed),
// unless a test's own call has set Store.paid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    // A product's id in each store.
    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> ids = new Dictionary<string, string>();

        public void Add(string id, string store) { ids[store] = id; }

        public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }
    }

    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // The product type and the store ids are dropped and only the id is kept, unlike Unity
            // IAP, which keeps both.
            products.all.Add(new Product { definition = new ProductDefinition { id = id } });
            return this;
        }
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Initialisation always succeeds, and OnInitialized runs before Initialize returns;
            // Unity IAP initialises asynchronously and may call OnInitializeFailed instead.
            Store store = new Store(listener, builder.products);
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The billing store: Google Play's, which has no Apple extensions.</summary>
    public class Store : IStoreController, IExtensionProvider
    {
        // Only a test's own call sets this; nothing in the game or the example does.
        public static bool paid;

        readonly IStoreListener listener;

        public Store(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; }

        public void InitiatePurchase(Product product)
        {
            Console.WriteLine("[store] " + product.definition.id + (paid ? ": paid" : ": not paid"));
            if (paid)
            {
                // The listener's result is ignored, so a purchase answered Pending is never
                // delivered again; Unity IAP delivers pending purchases again.
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
            else
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        public T GetExtension<T>() where T : IStoreExtension { return default(T); }
    }
}
