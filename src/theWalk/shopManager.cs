using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace theWalk
{
    public class shopManager : MonoBehaviour, IStoreListener
    {
        private IStoreController storeController;
        private IExtensionProvider storeExtensionProvider;
        private theSceneScripts script;

        // one non-consumable product for each of characters 2 to 5, in that order
        private static string[] characterProducts = { "character2", "character3", "character4", "character5" };
        public List<Product> productList = new List<Product>();

        void Awake()
        {
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            foreach (string id in characterProducts)
            {
                builder.AddProduct(id, ProductType.NonConsumable);
            }
            UnityPurchasing.Initialize(this, builder);
        }

        public bool IsInitialized()
        {
            return storeController != null && storeExtensionProvider != null;
        }

        public void SetScript(theSceneScripts sceneScript)
        {
            script = sceneScript;
        }

        public void BuyCharacter(int character)
        {
            if (IsInitialized())
            {
                storeController.InitiatePurchase(productList[character - 2]);
            }
            else
            {
                Debug.Log("BuyCharacter: the store is not initialized");
            }
        }

        public void RestorePurchases()
        {
            if (!IsInitialized())
            {
                Debug.Log("RestorePurchases: the store is not initialized");
                return;
            }
            storeExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(result =>
            {
                Debug.Log("RestorePurchases: " + result);
            });
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            storeController = controller;
            storeExtensionProvider = extensions;
            foreach (string id in characterProducts)
            {
                productList.Add(controller.products.WithID(id));
            }
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("Store initialization failed: " + error);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            int index = Array.IndexOf(characterProducts, args.purchasedProduct.definition.id);
            if (index >= 0)
            {
                script.characterBought(index + 2);
            }
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
        }
    }
}
