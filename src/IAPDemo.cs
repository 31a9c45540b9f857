/*
 * Sets up in-app purchasing through Reign for seven product IDs and applies each purchase to the
 * game's saved state. Create builds one persistent host object and calls createIAP. createIAP
 * registers the products for every platform and initialises InAppPurchaseManager. When that
 * finishes, createdCallback asks the store to award purchases that were left undelivered earlier.
 * buyItem, restoreClicked and getPriceInfoClicked forward to the active store API with a cached
 * delegate. The matching callbacks grant jewels, remove ads, enable kids mode or unlock
 * characters, then persist through Game.
 */
using UnityEngine;
using System;
using Reign;

public class IAPDemo : MonoBehaviour
{
	
	/// <summary>
	/// Set once by Create and returned on later calls; the purchase methods are static and do not
	/// read it.
	/// </summary>
	public static IAPDemo singleton;
	
	/// <summary>
	/// The callbacks match the ID returned by the store against these with string.Equals, which is
	/// exact and case-sensitive, so a reward is granted only on an identical ID.
	/// </summary>
	public static string item1 = "com.velrinor.ninjamission.jewels1";
	public static string item2 = "com.velrinor.ninjamission.jewels2";
	public static string item3 = "com.velrinor.ninjamission.jewels3";
	public static string item4 = "com.velrinor.ninjamission.removeads";
	public static string item5 = "com.velrinor.ninjamission.kidsmode";
	public static string item6 = "com.velrinor.ninjamission.heroine";
	public static string item7 = "com.velrinor.ninjamission.hero2";
	/// <summary>
	/// Each delegate is built on first use and cached here, so every call passes the same delegate
	/// instance.
	/// </summary>
	private static Reign.InAppPurchaseCreatedCallbackMethod createdCallbackMethod;
	private static Reign.InAppPurchaseBuyCallbackMethod buyCallbackMethod;
	private static Reign.InAppPurchaseRestoreCallbackMethod restoreCallbackMethod;
	private static Reign.InAppPurchaseGetProductInfoCallbackMethod productInfoCallbackMethod;
	private static Reign.InAppPurchaseAwardCallbackMethod awardCallbackMethod;
	
	public static IAPDemo Create()
	{
		// The null check makes Create idempotent: a second call returns the existing instance
		// without initialising purchasing again.
		if (IAPDemo.singleton == null)
		{
			var gameObject = new GameObject();
			
			singleton = gameObject.AddComponent<IAPDemo>();
			
			singleton.name = "IAPDemo";

			createIAP();

			// Keeps the host alive across scene loads, such as the one backClicked starts.
			DontDestroyOnLoad(singleton);
		}
		
		return singleton;
	}
	
	public static void createIAP()
	{
		// The array length must equal the number of entries filled below, and this one array is
		// shared by every platform setting.
		var ids = new InAppPurchaseID[7];
		// Jewel packs are Consumable so they can be bought again. Remove-ads, kids mode and the
		// two characters are NonConsumable, which is why only those IDs are handled in
		// restoreAppsCallback.
		ids[0] = new InAppPurchaseID(item1, 0.99m, "$", InAppPurchaseTypes.Consumable);
		ids[1] = new InAppPurchaseID(item2, 1.99m, "$", InAppPurchaseTypes.Consumable);
		ids[2] = new InAppPurchaseID(item3, 2.99m, "$", InAppPurchaseTypes.Consumable);
		ids[3] = new InAppPurchaseID(item4, 0.99m, "$", InAppPurchaseTypes.NonConsumable);
		ids[4] = new InAppPurchaseID(item5, 4.99m, "$", InAppPurchaseTypes.NonConsumable);
		ids[5] = new InAppPurchaseID(item6, 4.99m, "$", InAppPurchaseTypes.NonConsumable);
		ids[6] = new InAppPurchaseID(item7, 4.99m, "$", InAppPurchaseTypes.NonConsumable);
		
		var settings = new InAppPurchaseDesc();
		settings.Testing = false;
		settings.ClearNativeCache = false;
		settings.Editor_InAppIDs = ids;
		settings.WinRT_InAppPurchaseAPI = InAppPurchaseAPIs.MicrosoftStore;
		settings.WinRT_MicrosoftStore_InAppIDs = ids;
		settings.WP8_InAppPurchaseAPI = InAppPurchaseAPIs.MicrosoftStore;
		settings.WP8_MicrosoftStore_InAppIDs = ids;
		settings.BB10_InAppPurchaseAPI = InAppPurchaseAPIs.BlackBerryWorld;
		settings.BB10_BlackBerryWorld_InAppIDs = ids;
		settings.iOS_InAppPurchaseAPI = InAppPurchaseAPIs.AppleStore;
		settings.iOS_AppleStore_InAppIDs = ids;
		settings.iOS_AppleStore_SharedSecretKey = "YOUR_APPLE_SHARED_SECRET";
		settings.Android_InAppPurchaseAPI = InAppPurchaseAPIs.GooglePlay;
		settings.Android_GooglePlay_InAppIDs = ids;
		settings.Android_GooglePlay_Base64Key = "YOUR_GOOGLE_PLAY_BASE64_KEY";
		settings.Android_Amazon_InAppIDs = ids;
		settings.Android_Samsung_InAppIDs = ids;
		settings.Android_Samsung_ItemGroupID = string.Empty;

		if (IAPDemo.createdCallbackMethod == null)
		{
			IAPDemo.createdCallbackMethod = new InAppPurchaseCreatedCallbackMethod(createdCallback);
		}
		
		// When initialisation completes, createdCallback is called through the cached delegate.
		InAppPurchaseManager.Init(settings, IAPDemo.createdCallbackMethod);
	}
	
	public static void buyItem(string item)
	{
		// buyItem expects Create to have run first, because the active API comes from
		// InAppPurchaseManager, which createIAP initialises.
		var api = InAppPurchaseManager.MainInAppAPI;
		if (IAPDemo.buyCallbackMethod == null)
		{
			IAPDemo.buyCallbackMethod = new InAppPurchaseBuyCallbackMethod(buyAppCallback);
		}
		
		// Nothing is granted here; the outcome is applied in buyAppCallback.
		api.Buy(item, IAPDemo.buyCallbackMethod);
	}
	
	public static void restoreClicked()
	{
		var api = InAppPurchaseManager.MainInAppAPI;
		if (IAPDemo.restoreCallbackMethod == null)
		{
			IAPDemo.restoreCallbackMethod = new InAppPurchaseRestoreCallbackMethod(restoreAppsCallback);
		}

		// Each restored product reaches restoreAppsCallback with its ID.
		api.Restore(IAPDemo.restoreCallbackMethod);
	}

	public static void getPriceInfoClicked()
	{
		var api = InAppPurchaseManager.MainInAppAPI;
		if (IAPDemo.productInfoCallbackMethod == null)
		{
			IAPDemo.productInfoCallbackMethod = new InAppPurchaseGetProductInfoCallbackMethod(productInfoCallback);
		}

		api.GetProductInfo(IAPDemo.productInfoCallbackMethod);
	}
	
	public static void backClicked()
	{
		// Leaves the current scene; this host survives because of DontDestroyOnLoad.
		Application.LoadLevel("MainDemo");
	}
	
	//Callbacks
	
	public static void createdCallback(bool succeeded)
	{
		// Does not look at succeeded. It always asks the store for interrupted purchases and
		// routes each one to awardInterruptedPurchases.
		var api = InAppPurchaseManager.MainInAppAPI;
		if (IAPDemo.awardCallbackMethod == null)
		{
			IAPDemo.awardCallbackMethod = new InAppPurchaseAwardCallbackMethod(awardInterruptedPurchases);
		}
		
		api.AwardInterruptedPurchases(IAPDemo.awardCallbackMethod);
	}
	
	/// <summary>
	/// Grants the same rewards as buyAppCallback for purchases that the store completed but that
	/// were not delivered. An unknown ID or a failed award changes nothing.
	/// </summary>
	public static void awardInterruptedPurchases(string inAppID, bool succeeded)
	{
		if (succeeded)
		{
			if(item1.Equals(inAppID)){
				// Adds the pack's jewels, copies the new total into the store, power and game-over
				// coin labels, then saves. For example, 500 jewels plus jewels1 gives 3500 on all
				// three screens.
				Game.totalJewelsLeft += 3000;
                RenderingEngine.rdrEngine.storeScreenTotalCoins.text = Game.totalJewelsLeft + "";
                RenderingEngine.rdrEngine.powerScreenTotalCoins.text = Game.totalJewelsLeft + "";
                RenderingEngine.rdrEngine.gameOverScreentotalCoins.text = Game.totalJewelsLeft + "";
				Game.SaveGameSettings();
			}else if(item2.Equals(inAppID)){
				Game.totalJewelsLeft += 8000;
				RenderingEngine.rdrEngine.storeScreenTotalCoins.text = Game.totalJewelsLeft + "";
				RenderingEngine.rdrEngine.powerScreenTotalCoins.text = Game.totalJewelsLeft + "";
				RenderingEngine.rdrEngine.gameOverScreentotalCoins.text = Game.totalJewelsLeft + "";
				Game.SaveGameSettings();
			}else if(item3.Equals(inAppID)){
				Game.totalJewelsLeft += 15000;
				RenderingEngine.rdrEngine.storeScreenTotalCoins.text = Game.totalJewelsLeft + "";
				RenderingEngine.rdrEngine.powerScreenTotalCoins.text = Game.totalJewelsLeft + "";
				RenderingEngine.rdrEngine.gameOverScreentotalCoins.text = Game.totalJewelsLeft + "";
				Game.SaveGameSettings();
			}else if(item4.Equals(inAppID)){
				// Ad removal is saved with its own SaveRemoveAds call rather than
				// SaveGameSettings, and ad visibility is switched off at once.
				Game.adsRemoved = 1;
				Game.SaveRemoveAds();
				Advertisements.visibilityChangeAd(false);
			}else if(item5.Equals(inAppID)){
                // Kids mode sets both flags and flips the home-screen toggle so the On button
                // shows and the OFF button hides.
                Game.kidsMode = 1;
                Game.kidsModeEnabled = 1;
                RenderingEngine.rdrEngine.homeScreenSettingKidsButtonOn.gameObject.SetActive(true);
                RenderingEngine.rdrEngine.homeScreenSettingKidsButtonOFF.gameObject.SetActive(false);
				Game.SaveGameSettings();
			}
			else if (item6.Equals(inAppID))
			{
				// Unlocks the character and selects it at once: characterType 1 goes with item6
				// and 2 with item7.
				Game.heroineCharacter = 1;
				Game.characterType = 1;
				Game.SaveGameSettings();
			}
			else if (item7.Equals(inAppID))
			{
				Game.hero2Character = 1;
				Game.characterType= 2;
				Game.SaveGameSettings();
			}
			
		}
	}
	
	public static void productInfoCallback(InAppPurchaseInfo[] priceInfos, bool succeeded)
	{
		if (succeeded)
		{
			foreach (var inAppID in priceInfos)
			{
			}
		}
	}
	
	/// <summary>
	/// receipt is not read; the reward depends only on inAppID and succeeded.
	/// </summary>
	public static void buyAppCallback(string inAppID, string receipt, bool succeeded)
	{
		if (succeeded)
		{
			if(item1.Equals(inAppID)){
				Game.totalJewelsLeft += 3000;
				RenderingEngine.rdrEngine.storeScreenTotalCoins.text = Game.totalJewelsLeft + "";
				RenderingEngine.rdrEngine.powerScreenTotalCoins.text = Game.totalJewelsLeft + "";
				RenderingEngine.rdrEngine.gameOverScreentotalCoins.text = Game.totalJewelsLeft + "";
				Game.SaveGameSettings();
			}else if(item2.Equals(inAppID)){
				Game.totalJewelsLeft += 8000;
				RenderingEngine.rdrEngine.storeScreenTotalCoins.text = Game.totalJewelsLeft + "";
				RenderingEngine.rdrEngine.powerScreenTotalCoins.text = Game.totalJewelsLeft + "";
				RenderingEngine.rdrEngine.gameOverScreentotalCoins.text = Game.totalJewelsLeft + "";
				Game.SaveGameSettings();
			}else if(item3.Equals(inAppID)){
				Game.totalJewelsLeft += 15000;
				RenderingEngine.rdrEngine.storeScreenTotalCoins.text = Game.totalJewelsLeft + "";
				RenderingEngine.rdrEngine.powerScreenTotalCoins.text = Game.totalJewelsLeft + "";
				RenderingEngine.rdrEngine.gameOverScreentotalCoins.text = Game.totalJewelsLeft + "";
				Game.SaveGameSettings();
			}else if(item4.Equals(inAppID)){
				Game.adsRemoved = 1;
				Game.SaveRemoveAds();
				Advertisements.visibilityChangeAd(false);
			}else if(item5.Equals(inAppID)){
                Game.kidsMode = 1;
                Game.kidsModeEnabled = 1;
                RenderingEngine.rdrEngine.homeScreenSettingKidsButtonOn.gameObject.SetActive(true);
                RenderingEngine.rdrEngine.homeScreenSettingKidsButtonOFF.gameObject.SetActive(false);
                Game.SaveGameSettings();
			}
			else if (item6.Equals(inAppID))
			{
				Game.heroineCharacter = 1;
				Game.characterType = 1;
				Game.SaveGameSettings();
			}
			else if (item7.Equals(inAppID))
			{
				Game.hero2Character = 1;
				Game.characterType= 2;
				Game.SaveGameSettings();
			}
		}
	}
	
	/// <summary>
	/// Restore sets only the ownership flags. It leaves characterType, kidsModeEnabled and the
	/// home-screen buttons as they are, so a restored character is unlocked but not selected.
	/// </summary>
	public static void restoreAppsCallback(string inAppID, bool succeeded)
	{
		if (succeeded)
		{
			if(item4.Equals(inAppID)){
				Game.adsRemoved = 1;
				Game.SaveRemoveAds();
				Advertisements.visibilityChangeAd(false);
			}else if(item5.Equals(inAppID)){
				Game.kidsMode = 1;
				Game.SaveGameSettings();
			}
			else if (item6.Equals(inAppID))
			{
				Game.heroineCharacter = 1;
				Game.SaveGameSettings();
			}
			else if (item7.Equals(inAppID))
			{
				Game.hero2Character = 1;
				Game.SaveGameSettings();
			}
		}
	}
}
