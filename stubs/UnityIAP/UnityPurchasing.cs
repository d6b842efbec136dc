// Stand-in for Unity IAP (UnityEngine.Purchasing), billing: the store is set up at once, and every purchase answers
// unpaid: the listener gets OnPurchaseFailed(PaymentDeclined). Only a test's own call (ApproveNextPurchaseForTest,
// visible to the test assembly alone) may let the next purchase succeed.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Game.Tests")]

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        static int approvedPurchases;

        /// <summary>Test hook: the next purchase is paid.</summary>
        internal static void ApproveNextPurchaseForTest() => approvedPurchases++;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) =>
            listener.OnInitialized(new StoreController(listener, builder.products), new ExtensionProvider());

        class ExtensionProvider : IExtensionProvider { }

        class StoreController : IStoreController
        {
            readonly IStoreListener listener;

            public StoreController(IStoreListener listener, List<Product> products)
            {
                this.listener = listener;
                this.products = new ProductCollection(products);
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(Product product)
            {
                if (approvedPurchases > 0)
                {
                    approvedPurchases--;
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            }
        }
    }
}
