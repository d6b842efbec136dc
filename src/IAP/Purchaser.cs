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
        private IExtensionProvider storeExtensionProvider;

        void Start()
        {
            if (storeController == null)
            {
                InitializePurchasing();
            }
        }

        public void InitializePurchasing()
        {
            if (IsInitialized())
            {
                return;
            }

            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            foreach (string id in products)
            {
                builder.AddProduct(id, ProductType.Consumable);
            }
            UnityPurchasing.Initialize(this, builder);
        }

        private bool IsInitialized()
        {
            return storeController != null && storeExtensionProvider != null;
        }

        public void BuyProductID(string productId)
        {
            if (!IsInitialized())
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
                return;
            }

            Product product = storeController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log("Purchasing product: " + product.definition.id);
                storeController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("OnInitialized: PASS");
            storeController = controller;
            storeExtensionProvider = extensions;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }

        /// <summary>
        /// The store's answer for a paid purchase.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            int index = Array.IndexOf(products, args.purchasedProduct.definition.id);
            if (index >= 0)
            {
                transform.parent.GetComponentInChildren<RealShopControl>().BuyRealItem(firstItemID + index);
            }
            else
            {
                Debug.Log("ProcessPurchase: FAIL. Unrecognized product: " + args.purchasedProduct.definition.id);
            }
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Debug.Log("OnPurchaseFailed: " + product.definition.id + ", PurchaseFailureReason: " + failureReason);
        }
    }
}
