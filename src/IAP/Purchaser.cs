using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace IAP
{
    /// <summary>
    /// Real-money premium through the store. Only a paid purchase (ProcessPurchase) credits the
    /// premium, through RealShopControl.BuyRealItem; a failed one credits nothing.
    /// </summary>
    public class Purchaser : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// In the order of RealShopGuiControl.BuyPremium, whose items 100..105 RealShopControl.BuyRealItem
        /// credits.
        /// </summary>
        private static readonly string[] products = { "premium_20", "premium_130", "premium_280", "premium_600", "premium_1400", "premium_4000" };
        private const int firstItemID = 100;

        private IStoreController storeController;

        void Start()
        {
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            foreach (string id in products)
            {
                builder.AddProduct(id, ProductType.Consumable);
            }
            UnityPurchasing.Initialize(this, builder);
        }

        public void BuyProductID(string productId)
        {
            storeController.InitiatePurchase(storeController.products.WithID(productId));
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            storeController = controller;
        }

        /// <summary>
        /// The store's answer for a paid purchase.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            int index = Array.IndexOf(products, args.purchasedProduct.definition.id);
            transform.parent.GetComponentInChildren<RealShopControl>().BuyRealItem(firstItemID + index);
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Debug.Log("OnPurchaseFailed: " + product.definition.id + ", PurchaseFailureReason: " + failureReason);
        }
    }
}
