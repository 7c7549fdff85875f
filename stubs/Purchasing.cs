// Stand-in for the store (UnityEngine.Purchasing), a billing service that is not rebuilt here.
// Initialize answers OnInitialized with a controller holding the builder's products. Every purchase
// answers unpaid (OnPurchaseFailed). Only a test's own call to UnityPurchasing.PayForTest makes a
// purchase paid, and then the listener's ProcessPurchase runs with that product.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, UserCancelled, Unknown }

    public interface IPurchasingModule { }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public string storeSpecificId { get; private set; }
        public ProductType type { get; private set; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            storeSpecificId = id;
            this.type = type;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }
        /// <summary>
        /// This stub always returns true. In Unity IAP the value comes from the store's product
        /// data.
        /// </summary>
        public bool availableToPurchase { get { return true; } }

        public Product(ProductDefinition definition)
        {
            this.definition = definition;
        }
    }

    public class ProductCollection
    {
        readonly List<Product> all = new List<Product>();

        public ProductCollection(IEnumerable<ProductDefinition> definitions)
        {
            foreach (ProductDefinition definition in definitions)
            {
                all.Add(new Product(definition));
            }
        }

        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        /// <summary>
        /// This stub ignores the modules, while in Unity IAP they choose the store the builder
        /// works with.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition(id, type));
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
            controller = new Controller(new ProductCollection(builder.definitions));
            // This stub calls OnInitialized at once, before Initialize returns. Unity IAP calls it
            // later, once the store has answered.
            listener.OnInitialized(controller, new Extensions());
        }

        /// <summary>
        /// For tests only: completes a paid purchase of the product, as the store would after the
        /// player pays. Nothing in the game, the start or a setting calls it.
        /// </summary>
        public static PurchaseProcessingResult PayForTest(string productId)
        {
            Product product = controller.products.WithID(productId);
            return listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        class Extensions : IExtensionProvider { }

        class Controller : IStoreController
        {
            public ProductCollection products { get; private set; }

            public Controller(ProductCollection products)
            {
                this.products = products;
            }

            public void InitiatePurchase(Product product)
            {
                Debug.Log("[store] " + product.definition.id + ": not paid");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
