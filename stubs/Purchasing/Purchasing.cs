// Stands in for Unity IAP (UnityEngine.Purchasing): a store that lists the products it is given,
// with no localized prices, and answers every purchase unpaid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid,
        UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown
    }

    public enum PurchaseProcessingResult { Complete, Pending }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            // The modules passed in are ignored and no store module is set up, unlike Unity IAP,
            // where the module chooses the store.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.RemoveAll(p => p.id == id);
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
        public string id { get; }
        public ProductType type { get; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
        public decimal localizedPrice { get; internal set; }
        public string isoCurrencyCode { get; internal set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, string receipt)
        {
            this.definition = definition;
            this.receipt = receipt;
        }
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        public string receipt { get; }
    }

    public class ProductCollection
    {
        private readonly List<Product> all;
        internal ProductCollection(List<Product> all) { this.all = all; }
        public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Test-only. False (the default) answers every purchase unpaid. Only a test may set it: then
        /// InitiatePurchase hands the listener a paid purchase carrying a receipt string.
        /// </summary>
        public static bool answerPaidForTests = false;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StoreController(listener, builder.products);
            // OnInitialized is called at once, before Initialize returns, and OnInitializeFailed
            // is never called. Unity IAP initializes asynchronously and calls the listener back
            // later.
            listener.OnInitialized(store, store);
        }

        private class StoreController : IStoreController, IExtensionProvider
        {
            private readonly IStoreListener listener;
            private int transactions;

            public StoreController(IStoreListener listener, List<ProductDefinition> definitions)
            {
                this.listener = listener;
                products = new ProductCollection(definitions.ConvertAll(d => new Product(d, null)));
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                if (product == null)
                {
                    listener.OnPurchaseFailed(new Product(new ProductDefinition(productId, ProductType.Consumable), null),
                        PurchaseFailureReason.ProductUnavailable);
                    return;
                }
                if (!answerPaidForTests)
                {
                    // No store is shown, and the purchase fails before InitiatePurchase returns.
                    // In Unity IAP, the store's own purchase flow reports the outcome later.
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
                    return;
                }
                transactions++;
                string receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"standin-" + transactions
                    + "\",\"Payload\":\"" + productId + "\"}";
                // The PurchaseProcessingResult that ProcessPurchase returns is ignored, so a
                // Pending answer is never held or delivered again. Unity IAP keeps a pending
                // purchase until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs(new Product(product.definition, receipt)));
            }
        }
    }
}
