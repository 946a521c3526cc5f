// Plain stand-in for the Prime31 in-app billing plugin (IAP, IAPProduct). No network, no real billing:
// every purchase answers unpaid unless a test set testPaid to true.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public class IAPProduct
    {
        public string productId;
        public string title;
        public string price;

        public override string ToString() { return "IAPProduct(" + productId + ")"; }
    }

    public static class IAP
    {
        public static bool testPaid;
        public static List<string> purchased = new List<string>();
        private static readonly HashSet<string> nonConsumables = new HashSet<string>();

        /// <summary>
        /// The key is ignored.
        /// </summary>
        public static void init(string key) { }

        /// <summary>
        /// Builds products from the Android SKUs alone, with empty title and price, and calls
        /// completion at once; the plugin asks the store for the real product data.
        /// </summary>
        public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completion)
        {
            var products = new List<IAPProduct>();
            if (androidSkus != null)
                foreach (var sku in androidSkus)
                    products.Add(new IAPProduct { productId = sku, title = "", price = "" });
            if (completion != null) completion(products);
        }

        public static void purchaseConsumableProduct(string productId, Action<bool, string> completion)
        {
            Purchase(productId, false, completion);
        }

        public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completion)
        {
            Purchase(productId, true, completion);
        }

        private static void Purchase(string productId, bool nonConsumable, Action<bool, string> completion)
        {
            if (!testPaid)
            {
                if (completion != null) completion(false, "purchase not made");
                return;
            }
            purchased.Add(productId);
            if (nonConsumable) nonConsumables.Add(productId);
            if (completion != null) completion(true, null);
        }

        public static void restoreCompletedTransactions(Action<string> completion)
        {
            if (!testPaid || completion == null) return;
            var seen = new HashSet<string>();
            foreach (var id in purchased.ToArray())
                if (nonConsumables.Contains(id) && seen.Add(id)) completion(id);
        }

        public static void ResetStandIn()
        {
            testPaid = false;
            purchased.Clear();
            nonConsumables.Clear();
        }
    }
}
