// Stands in for Unity IAP (UnityEngine.Purchasing), only what Purchaser.cs calls.
// Billing answers unpaid: every purchase fails with PurchasingUnavailable. Only a test's own
// call to UnityPurchasing.CompleteForTest makes a purchase succeed.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PurchasingUnavailable }
    public enum InitializationFailureReason { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();

        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal List<string> ids = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            ids.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static IStoreListener listener;
        static Controller controller;

        public static void Initialize(IStoreListener storeListener, ConfigurationBuilder builder)
        {
            listener = storeListener;
            controller = new Controller();
            for (int i = 0; i < builder.ids.Count; i++)
            {
                // Prices are made up from the product's place in the builder, so the first is
                // $1.99 and the second $2.99, where Unity takes them from the store.
                controller.products.all.Add(new Product
                {
                    definition = new ProductDefinition { id = builder.ids[i], storeSpecificId = builder.ids[i] },
                    metadata = new ProductMetadata { localizedPriceString = "$" + (i + 1) + ".99" },
                    availableToPurchase = true
                });
            }
            // Called before Initialize returns, where Unity reports initialization later,
            // asynchronously.
            listener.OnInitialized(controller, controller);
        }

        /// Test-only: completes a purchase of the product as a paid store would.
        public static PurchaseProcessingResult CompleteForTest(string productId)
        {
            return listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = controller.products.WithID(productId) });
        }

        class Controller : IStoreController, IExtensionProvider
        {
            public ProductCollection products { get; } = new ProductCollection();

            public void InitiatePurchase(Product product)
            {
                Debug.Log("Purchasing: " + product.definition.id + " unpaid");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
            }
        }
    }
}
