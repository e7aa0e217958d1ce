// Stand-in for Unity IAP's product catalog (UnityEngine.Purchasing.ProductCatalog): the products set up
// in the editor, read from Resources/IAPProductCatalog.json.
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    /// <summary>The id of a product in one store.</summary>
    public class StoreID
    {
        public string store;
        public string id;

        public StoreID(string store, string id)
        {
            this.store = store;
            this.id = id;
        }
    }

    /// <summary>One product of the catalog.</summary>
    public class ProductCatalogItem
    {
        public string id;
        public ProductType type;

        private readonly List<StoreID> storeIDs = new List<StoreID>();

        public ICollection<StoreID> allStoreIDs { get { return storeIDs; } }
    }

    public class ProductCatalog
    {
        private readonly List<ProductCatalogItem> products = new List<ProductCatalogItem>();

        public ICollection<ProductCatalogItem> allProducts { get { return products; } }

        /// <summary>
        /// Reads the TextAsset "IAPProductCatalog": {"products":[{"id":..,"type":0|1|2,
        /// "storeIDs":[{"store":..,"id":..}]}]}; an empty catalog when there is none.
        /// </summary>
        public static ProductCatalog LoadDefaultCatalog()
        {
            ProductCatalog catalog = new ProductCatalog();
            TextAsset asset = Resources.Load<TextAsset>("IAPProductCatalog");
            if (asset == null)
            {
                return catalog;
            }
            // This stub parses with System.Text.Json and reads only id, type and storeIDs; a
            // missing "products", "id" or "type" throws here. Unity IAP reads the catalog with
            // JsonUtility, which leaves absent fields at their defaults.
            using (JsonDocument doc = JsonDocument.Parse(asset.text))
            {
                foreach (JsonElement p in doc.RootElement.GetProperty("products").EnumerateArray())
                {
                    ProductCatalogItem item = new ProductCatalogItem();
                    item.id = p.GetProperty("id").GetString();
                    item.type = (ProductType)p.GetProperty("type").GetInt32();
                    JsonElement ids;
                    if (p.TryGetProperty("storeIDs", out ids))
                    {
                        foreach (JsonElement s in ids.EnumerateArray())
                        {
                            item.allStoreIDs.Add(new StoreID(s.GetProperty("store").GetString(), s.GetProperty("id").GetString()));
                        }
                    }
                    catalog.products.Add(item);
                }
            }
            return catalog;
        }
    }
}
