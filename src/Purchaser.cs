/*
 * Sets up in-app purchasing with a fixed list of product identifiers and grants the matching
 * reward when the store reports a purchase. Create makes a persistent component, and its Start
 * calls InitializePurchasing. The store answers asynchronously through OnInitialized or
 * OnInitializeFailed. Until OnInitialized stores the controller and extension provider, buy and
 * restore requests only log a failure. A purchase runs BuyAction, then BuyProductID, then
 * InitiatePurchase, and the store later calls ProcessPurchase or OnPurchaseFailed.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;


public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so every instance shares one store connection. Both references are null until
    /// OnInitialized, and IsInitialized requires both.
    /// </summary>
    private static IStoreController m_StoreController; 
    private static IExtensionProvider m_StoreExtensionProvider; 
    /// <summary>
    /// Set only by Create; components added any other way do not register here.
    /// </summary>
    public static Purchaser singleton;


    /// <summary>
    /// Consumable jewel packs; ProcessPurchase grants 3000, 8000 and 15000 jewels for these, in
    /// order.
    /// </summary>
    public static string item1 = "com.velrinor.ninjamission.jewels1";
    public static string item2 = "com.velrinor.ninjamission.jewels2";
    public static string item3 = "com.velrinor.ninjamission.jewels3";

    /// <summary>
    /// Non-consumables; each one sets a saved flag in ProcessPurchase.
    /// </summary>
    public static string item4 = "com.velrinor.ninjamission.removeads";
    public static string item5 = "com.velrinor.ninjamission.kidsmode";
    public static string item6 = "com.velrinor.ninjamission.heroine";
    public static string item7 = "com.velrinor.ninjamission.hero2";

    // Product identifiers for all products capable of being purchased: 
    // "convenience" general identifiers for use with Purchasing, and their store-specific identifier 
    // counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers 
    // also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)

    // General product identifiers for the consumable, non-consumable, and subscription products.
    // Use these handles in the code to reference which product to purchase. Also use these values 
    // when defining the Product Identifiers on the store.
    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";

    // Google Play Store-specific product identifier subscription product.
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original"; 



        /// <summary>
    /// Gets the singleton class instance. It's created if it doesn't exist
    /// </summary>
    /// <returns></returns>
    public static Purchaser Create()
    {
        // A new component is built whenever there is no singleton or the store controller is still
        // unset. Each such call replaces the reference with the new object.
        if (Purchaser.singleton == null || m_StoreController ==null)
        {
            GameObject go = new GameObject();
            Purchaser.singleton = go.AddComponent<Purchaser>();
            Purchaser.singleton.name = "IAPDemo";
            // DontDestroyOnLoad on the component keeps its game object across scene loads; its
            // Start then begins initialization.
            DontDestroyOnLoad(Purchaser.singleton);
        }

        return Purchaser.singleton;
    }


    /// <summary>
    /// Setup is skipped when an earlier instance already received a controller, because the
    /// reference is static.
    /// </summary>
    void Start()
    {

        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }


    }
    public void InitializePurchasing()
    {

        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());


        // Add a product to sell / restore by way of its identifier.

        builder.AddProduct(item1, ProductType.Consumable);
        builder.AddProduct(item2, ProductType.Consumable);
        builder.AddProduct(item3, ProductType.Consumable);

        // These are bought once per account, unlike the jewel packs above, which each purchase
        // grants again.
        builder.AddProduct(item4, ProductType.NonConsumable);
        builder.AddProduct(item5, ProductType.NonConsumable);
        builder.AddProduct(item6, ProductType.NonConsumable);
        builder.AddProduct(item7, ProductType.NonConsumable);

        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.

        UnityPurchasing.Initialize(this, builder);



    }


    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    /// <summary>
    /// item is passed straight through; a string that matches no registered product fails the
    /// look-up in BuyProductID and only logs.
    /// </summary>
    public void BuyAction(string item)
    {
        // Buy the product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(item);
    }

    public void BuySubscription()
    {
        // Buy the subscription product using its the general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDSubscription);
    }


    /// <summary>
    /// Only starts the purchase; no reward is given here, because the store reports back later.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initialization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
       m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;



    }
  

    /// <summary>
    /// Both references stay null, so IsInitialized stays false and every later buy or restore logs
    /// a failure. Another InitializePurchasing call, or Start on a new instance, tries again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Compares the purchased id against the item fields with an ordinal string comparison. An id
    /// that matches none grants nothing, but the purchase is still reported as complete.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        string productId = args.purchasedProduct.definition.id;

        if (item1.Equals(productId))
        {
            // For example, 1200 jewels become 4200. All three coin labels show the new total, and
            // the settings are saved before the store is told the purchase is done.
            Game.totalJewelsLeft += 3000;
            RenderingEngine.rdrEngine.storeScreenTotalCoins.text = "" + Game.totalJewelsLeft;
            RenderingEngine.rdrEngine.powerScreenTotalCoins.text = "" + Game.totalJewelsLeft;
            RenderingEngine.rdrEngine.gameOverScreentotalCoins.text = "" + Game.totalJewelsLeft;
            Game.SaveGameSettings();
        }
        else if (item2.Equals(productId))
        {
            Game.totalJewelsLeft += 8000;
            RenderingEngine.rdrEngine.storeScreenTotalCoins.text = "" + Game.totalJewelsLeft;
            RenderingEngine.rdrEngine.powerScreenTotalCoins.text = "" + Game.totalJewelsLeft;
            RenderingEngine.rdrEngine.gameOverScreentotalCoins.text = "" + Game.totalJewelsLeft;
            Game.SaveGameSettings();
        }
        else if (item3.Equals(productId))
        {
            Game.totalJewelsLeft += 15000;
            RenderingEngine.rdrEngine.storeScreenTotalCoins.text = "" + Game.totalJewelsLeft;
            RenderingEngine.rdrEngine.powerScreenTotalCoins.text = "" + Game.totalJewelsLeft;
            RenderingEngine.rdrEngine.gameOverScreentotalCoins.text = "" + Game.totalJewelsLeft;
            Game.SaveGameSettings();
        }
        else if (item4.Equals(productId))
        {
            // The flag is saved at once and Advertisements is asked to hide its ad; showads in
            // GameManager also checks Game.adsRemoved.
            Game.adsRemoved = 1;
            Game.SaveRemoveAds();
            Advertisements.visibilityChangeAd(false);
        }
        else if (item5.Equals(productId))
        {
            // Sets both kids-mode values to 1 and switches the settings toggle to its on button.
            Game.kidsMode = 1;
            Game.kidsModeEnabled = 1;
            RenderingEngine.rdrEngine.homeScreenSettingKidsButtonOn.gameObject.SetActive(true);
            RenderingEngine.rdrEngine.homeScreenSettingKidsButtonOFF.gameObject.SetActive(false);
            Game.SaveGameSettings();
        }
        else if (item6.Equals(productId))
        {
            // Buying a character also selects it: characterType becomes 1 here and 2 for item7.
            Game.heroineCharacter = 1;
            Game.characterType = 1;
            Game.SaveGameSettings();
        }
        else if (item7.Equals(productId))
        {
            Game.hero2Character = 1;
            Game.characterType = 2;
            Game.SaveGameSettings();
        }

        // Forces PlayerPrefs to be written now, before Complete tells the store the purchase is
        // finished.
        PlayerPrefs.Save();

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Only logs; no state changes, so a failed purchase grants nothing.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
