/*
 * Sets up Unity IAP for four consumable coin packs and one non-consumable no-ads product, and
 * grants their rewards when the store reports a purchase. Start builds the catalog and calls
 * UnityPurchasing.Initialize. The store answers asynchronously through OnInitialized, which stores
 * the controller and extension provider in static fields. Buy methods go through BuyProductID,
 * which does nothing until both fields are set. The store then calls ProcessPurchase, which
 * matches the product id, updates DB, shows an alert and saves, or calls OnPurchaseFailed.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so every Purchaser instance shares it; it is set only in OnInitialized and stays
    /// null until the store finishes initializing.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    public static Purchaser Instance { get; set; }

    /// <summary>
    /// Generic product ids registered with the builder and compared ordinally in ProcessPurchase,
    /// so these strings must match exactly in both places.
    /// </summary>
    private static string StarterPackConsumable = "StarterPackConsumable";
    private static string SpecialPackConsumable = "SpecialPackConsumable";
    private static string SupremePackConsumable = "SupremePackConsumable";
    private static string UltimatePackConsumable = "UltimatePackConsumable";
    private static string NoAdsNonConsumable = "NoAdsNonConsumable";

    // Android
    private static string kProductNameGooglePlayStarterPackConsumable = "starterpack_0.99";
    /// <summary>
    /// Google Play overrides for the generic ids, attached with GooglePlay.Name; no other store
    /// gets an override here.
    /// </summary>
    private static string kProductNameGooglePlaySpecialPackConsumable = "specialpack_1.99";
    private static string kProductNameGooglePlaySupremePackConsumable = "supremepack_2.99";
    private static string kProductNameGooglePlayUltimatePackConsumable = "ultimatepack_4.99";
    private static string kProductNameGooglePlayNoAdsNonConsumable = "noads";

    void Awake()
    {
        // Each Awake overwrites Instance, so with several Purchaser objects it refers to the one
        // that woke last.
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Only the controller is checked here; InitializePurchasing checks both static fields
        // again before building a catalog.
        if (m_StoreController == null)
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

        builder.AddProduct(StarterPackConsumable, ProductType.Consumable, new IDs{
            {kProductNameGooglePlayStarterPackConsumable, GooglePlay.Name },
        });
        builder.AddProduct(SpecialPackConsumable, ProductType.Consumable, new IDs{
            {kProductNameGooglePlaySpecialPackConsumable, GooglePlay.Name },
        });
        builder.AddProduct(SupremePackConsumable, ProductType.Consumable, new IDs{
            {kProductNameGooglePlaySupremePackConsumable, GooglePlay.Name },
        });
        builder.AddProduct(UltimatePackConsumable, ProductType.Consumable, new IDs{
            {kProductNameGooglePlayUltimatePackConsumable, GooglePlay.Name },
        });
        // NonConsumable makes the store keep an ownership record, unlike the four coin packs,
        // which can be bought again.
        builder.AddProduct(NoAdsNonConsumable, ProductType.NonConsumable, new IDs{
            {kProductNameGooglePlayNoAdsNonConsumable, GooglePlay.Name },
        });

        // Initialization runs asynchronously, and the result arrives later in OnInitialized or
        // OnInitializeFailed, not before this call returns.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyStarterPackConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(StarterPackConsumable);
    }
    public void BuySpecialPackConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(SpecialPackConsumable);
    }

    public void BuySupremePackConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(SupremePackConsumable);
    }

    public void BuyUltimatePackConsumable()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(UltimatePackConsumable);
    }
    public void BuyNoAdsNonConsumable()
    {
        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(NoAdsNonConsumable);
    }

    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // WithID looks up the generic id, not the Google Play id, and the result is
            // null-checked before use.
            Product product = m_StoreController.products.WithID(productId);

            // A product must be both known and availableToPurchase before a purchase starts;
            // otherwise the request is dropped without a callback.
            if (product != null && product.availableToPurchase)
            {
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
            }
        }
        else
        {
        }
    }
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            return;
        }

        // Restore runs only on iPhone and macOS players, where RestoreTransactions replays owned
        // products through ProcessPurchase.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            IAppleExtensions apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions((result) => { });
        }
        else
        {
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Each branch compares the purchased generic id ordinally; for example, TotalCoins 500
        // plus a SpecialPack becomes 4000.
        if (String.Equals(args.purchasedProduct.definition.id, StarterPackConsumable, StringComparison.Ordinal))
        {
            DB.Instance.TotalCoins += 1000;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, SpecialPackConsumable, StringComparison.Ordinal))
        {
            DB.Instance.TotalCoins += 3500;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, SupremePackConsumable, StringComparison.Ordinal))
        {
            DB.Instance.TotalCoins += 7500;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, UltimatePackConsumable, StringComparison.Ordinal))
        {
            DB.Instance.TotalCoins += 20000;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, NoAdsNonConsumable, StringComparison.Ordinal))
        {
            // The no-ads grant clears both ad flags, removes the banner, and hides the button on
            // the GUI component that Camera.main must carry.
            DB.Instance.canShowAds = false;
            DB.Instance.canShowInterstitial = false;
            AdsHelper.Instance.RemoveBannerAd();
            Camera.main.GetComponent<GUI>().NoAdsButton.SetActive(false);
        }
        else
        {
        }
        // The success alert and save run for every product id, including one that matched no
        // branch.
        AdsHelper.Instance.ShowAlert("Purchase Successfull", "ThankYou For Purchasing", null, null);
        // Saving happens before Complete is returned, so the grant is stored before the store
        // treats the purchase as finished and stops delivering it.
        DB.Instance.SaveData();
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // The same alert is shown for every failure reason, whatever PurchaseFailureReason is
        // passed.
        AdsHelper.Instance.ShowAlert("PURCHASE FAILED", "Please try again", null, null);
    }
}
