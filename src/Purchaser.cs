/*
 * Sets up Unity IAP with three products, each mapped to an Apple App Store ID and a Google Play
 * ID, and routes purchase requests and results. Start calls InitializePurchasing only while the
 * static controller is unset. UnityPurchasing.Initialize later calls back OnInitialized, which
 * stores the controller and extension provider in static fields shared by every instance, or calls
 * OnInitializeFailed. The Buy methods and RestorePurchases check those fields through
 * IsInitialized, so until initialization finishes they only log a failure. Results of
 * InitiatePurchase come back asynchronously through ProcessPurchase or OnPurchaseFailed.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so once OnInitialized sets it, every Purchaser instance shares it. It stays null
    /// until initialization succeeds.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    /// <summary>
    /// These are store-independent product IDs. BuyProductID looks products up by them, and
    /// ProcessPurchase matches purchases against them with ordinal comparison.
    /// </summary>
    private static string kProductIDConsumable =        "consumable";
    private static string kProductIDNonConsumable =     "nonconsumable";
    private static string kProductIDSubscription =      "subscription";

    // Apple App Store-specific product identifiers.
    private static string kProductNameAppleConsumable =      "com.unity3d.test.services.purchasing.consumable";
    private static string kProductNameAppleNonConsumable =   "com.unity3d.test.services.purchasing.nonconsumable";
    private static string kProductNameAppleSubscription =    "com.unity3d.test.services.purchasing.subscription";
    
    // Google Play Store-specific product identifiers.
    private static string kProductNameGooglePlayConsumable =     "cash";
    private static string kProductNameGooglePlayNonConsumable =  "com.unity3d.test.services.purchasing.nonconsumable";
    private static string kProductNameGooglePlaySubscription =   "com.unity3d.test.services.purchasing.subscription";

    /// <summary>
    /// Because the field is static, setup is skipped when an earlier instance already received a
    /// controller.
    /// </summary>
    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing() 
    {
        // Returns early only when both the controller and the extension provider are set.
        if (IsInitialized())
        {
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(kProductIDConsumable, ProductType.Consumable, new IDs(){
                { kProductNameAppleConsumable, AppleAppStore.Name },
                { kProductNameGooglePlayConsumable, GooglePlay.Name }
            });
        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable, new IDs(){
                { kProductNameAppleNonConsumable, AppleAppStore.Name },
                { kProductNameGooglePlayNonConsumable, GooglePlay.Name }
            });
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs(){
                { kProductNameAppleSubscription, AppleAppStore.Name },
                { kProductNameGooglePlaySubscription, GooglePlay.Name }
            });

        // Initialization is asynchronous: the result arrives later in OnInitialized or
        // OnInitializeFailed on this object, so the store fields are still unset when this method
        // returns.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// True only after OnInitialized has stored both references.
    /// </summary>
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    /// <summary>
    /// Each public Buy method forwards one general product ID to BuyProductID.
    /// </summary>
    public void BuyConsumable()
    {
        BuyProductID(kProductIDConsumable);
    }


    public void BuyNonConsumable()
    {
        BuyProductID(kProductIDNonConsumable);
    }


    public void BuySubscription()
    {
        BuyProductID(kProductIDSubscription);
    }


    /// <summary>
    /// Looks the product up by its general ID in the controller's catalog and starts a purchase
    /// only if the product exists and is available. Every failure path, including a thrown
    /// exception, only logs and returns.
    /// </summary>
    void BuyProductID(string productId)
    {
        try
        {
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);
                
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    // The outcome arrives later, through ProcessPurchase on success or
                    // OnPurchaseFailed otherwise.
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
        catch (Exception e)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }


        /// <summary>
        /// Restores through the Apple extension only on iPhone and macOS players; on other
        /// platforms it logs and does nothing.
        /// </summary>
        public void RestorePurchases()
        {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer 
            || Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // The callback receives only a result flag, which it logs.
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    /// <summary>
    /// Stores the references that IsInitialized checks; until this runs, buy and restore calls only
    /// log.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Dispatches on the general product ID with exact ordinal matching. Only the consumable
    /// triggers a game effect, calling noAds on the first Giana found in the scene; the other
    /// products are only logged.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) 
    {
        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameObject.FindObjectOfType<Giana>().noAds();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal)) 
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else 
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Returns Complete for every branch, including unrecognized IDs, so the purchasing system
        // treats each purchase as finished and does not deliver it again.
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Logs the store-specific ID rather than the general one.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
