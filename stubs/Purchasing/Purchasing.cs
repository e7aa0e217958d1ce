// Stand-in for Unity IAP (UnityEngine.Purchasing): the store's answers come on the next frame.
// Billing always answers unpaid (OnPurchaseFailed).
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        Subscription = 2,
    }

    public enum FakeStoreUIMode
    {
        StandardUser,
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown,
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        UserCancelled,
        PaymentDeclined,
    }

    public enum PurchaseProcessingResult
    {
        Complete,
    }

    /// <summary>The game's side of the store: told when the store is ready and how each purchase ends.</summary>
    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product i, PurchaseFailureReason p);

        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, string storeSpecificId)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
        }

        public string id { get; private set; }

        public string storeSpecificId { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, bool availableToPurchase)
        {
            this.definition = definition;
            this.availableToPurchase = availableToPurchase;
        }

        public ProductDefinition definition { get; private set; }

        public bool availableToPurchase { get; internal set; }
    }

    public class ProductCollection
    {
        private readonly Product[] m_Products;

        internal ProductCollection(Product[] products)
        {
            m_Products = products;
        }

        /// <summary>The product with this id, or null.</summary>
        public Product WithID(string id)
        {
            foreach (Product p in m_Products)
            {
                if (p.definition.id == id)
                {
                    return p;
                }
            }
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        /// <summary>
        /// Nothing in this stub ever sets this, so it is always null; in Unity IAP it holds the
        /// product that was bought.
        /// </summary>
        public Product purchasedProduct { get; private set; }
    }

    /// <summary>Store-specific ids of a product: store name → id in that store.</summary>
    public class IDs
    {
        private readonly Dictionary<string, string> m_Dic = new Dictionary<string, string>();

        /// <summary>
        /// This stub takes one store name per call, whereas Unity IAP's Add takes any number of
        /// store names for the same id.
        /// </summary>
        public void Add(string id, string store)
        {
            m_Dic[store] = id;
        }

        internal string SpecificIDForStore(string store, string defaultValue)
        {
            string id;
            return m_Dic.TryGetValue(store, out id) ? id : defaultValue;
        }
    }

    /// <summary>The products the game offers, for UnityPurchasing.Initialize.</summary>
    public class ConfigurationBuilder
    {
        private readonly StandardPurchasingModule m_Module;
        private readonly List<ProductDefinition> m_Products = new List<ProductDefinition>();

        private ConfigurationBuilder(IPurchasingModule module)
        {
            m_Module = module as StandardPurchasingModule ?? StandardPurchasingModule.Instance();
        }

        internal List<ProductDefinition> productList { get { return m_Products; } }

        public static ConfigurationBuilder Instance(IPurchasingModule first)
        {
            return new ConfigurationBuilder(first);
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            return AddProduct(id, type, null);
        }

        /// <summary>Adds a product; its store-specific id is the one given for the current store, else id.</summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string specific = storeIDs == null ? id : storeIDs.SpecificIDForStore(m_Module.storeName, id);
            m_Products.RemoveAll(p => p.id == id);
            m_Products.Add(new ProductDefinition(id, specific));
            return this;
        }
    }

    /// <summary>Unity's standard store module: picks the platform's store.</summary>
    public class StandardPurchasingModule : IPurchasingModule
    {
        private static StandardPurchasingModule instance;

        public FakeStoreUIMode useFakeStoreUIMode { get; set; }

        /// <summary>Name of the current platform's store, as the IDs of a product name it.</summary>
        internal string storeName
        {
            get
            {
                // On OSXPlayer this stub answers "AppleAppStore", while Unity IAP names the Mac
                // store "MacAppStore". In this stub, Application.platform is always Android, so
                // the result is "GooglePlay".
                return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer
                    ? "AppleAppStore" : "GooglePlay";
            }
        }

        public static StandardPurchasingModule Instance()
        {
            if (instance == null)
            {
                instance = new StandardPurchasingModule();
            }
            return instance;
        }
    }

    /// <summary>Entry to Unity IAP.</summary>
    public static class UnityPurchasing
    {
        /// <summary>
        /// On the next frame tells the listener OnInitialized with the builder's products, all available
        /// (OnInitializeFailed(NoProductsAvailable) when there are none).
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            List<Product> products = new List<Product>();
            foreach (ProductDefinition d in builder.productList)
            {
                // Every product is marked available without the store being asked; in Unity IAP
                // this flag comes from the store's product details.
                products.Add(new Product(d, true));
            }
            EngineHost.NextFrame(() =>
            {
                if (products.Count == 0)
                {
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                    return;
                }
                StoreController controller = new StoreController(listener, new ProductCollection(products.ToArray()));
                listener.OnInitialized(controller, controller);
            });
        }

        /// <summary>The store's controller and its extensions.</summary>
        private class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener m_Listener;

            public StoreController(IStoreListener listener, ProductCollection products)
            {
                m_Listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; private set; }

            /// <summary>On the next frame: OnPurchaseFailed(UserCancelled), unpaid.</summary>
            public void InitiatePurchase(Product product)
            {
                Debug.Log("IAP: purchase " + product.definition.storeSpecificId);
                EngineHost.NextFrame(() =>
                {
                    m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
                });
            }

            public T GetExtension<T>() where T : IStoreExtension
            {
                return this is T ? (T)(object)this : default(T);
            }

            /// <summary>Nothing to restore here: answers false on the next frame.</summary>
            public void RestoreTransactions(Action<bool> callback)
            {
                EngineHost.NextFrame(() => callback(false));
            }
        }
    }
}

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule
    {
    }

    /// <summary>A store-specific extension (e.g. IAppleExtensions).</summary>
    public interface IStoreExtension
    {
    }
}
