// Stand-in for Reign's in-app purchases (Reign): the settings, product ids and callbacks IAPDemo uses.
namespace Reign
{
	public delegate void InAppPurchaseCreatedCallbackMethod(bool succeeded);
	public delegate void InAppPurchaseBuyCallbackMethod(string inAppID, string receipt, bool succeeded);
	public delegate void InAppPurchaseRestoreCallbackMethod(string inAppID, bool succeeded);
	public delegate void InAppPurchaseGetProductInfoCallbackMethod(InAppPurchaseInfo[] priceInfos, bool succeeded);
	public delegate void InAppPurchaseAwardCallbackMethod(string inAppID, bool succeeded);

	public enum InAppPurchaseTypes { Consumable, NonConsumable }

	public enum InAppPurchaseAPIs { MicrosoftStore, BlackBerryWorld, AppleStore, GooglePlay }

	public class InAppPurchaseID
	{
		public readonly string ID;
		public readonly decimal Price;
		public readonly string CurrencySymbol;
		public readonly InAppPurchaseTypes Type;

		public InAppPurchaseID(string id, decimal price, string currencySymbol, InAppPurchaseTypes type)
		{
			ID = id;
			Price = price;
			CurrencySymbol = currencySymbol;
			Type = type;
		}
	}

	public class InAppPurchaseInfo
	{
		public string ID;
		public string FormattedPrice;
	}

	// The stand-in plays the editor's part, so it sells Editor_InAppIDs; the other fields are kept as set.
	public class InAppPurchaseDesc
	{
		public bool Testing;
		public bool ClearNativeCache;
		public InAppPurchaseID[] Editor_InAppIDs;
		public InAppPurchaseAPIs WinRT_InAppPurchaseAPI;
		public InAppPurchaseID[] WinRT_MicrosoftStore_InAppIDs;
		public InAppPurchaseAPIs WP8_InAppPurchaseAPI;
		public InAppPurchaseID[] WP8_MicrosoftStore_InAppIDs;
		public InAppPurchaseAPIs BB10_InAppPurchaseAPI;
		public InAppPurchaseID[] BB10_BlackBerryWorld_InAppIDs;
		public InAppPurchaseAPIs iOS_InAppPurchaseAPI;
		public InAppPurchaseID[] iOS_AppleStore_InAppIDs;
		public string iOS_AppleStore_SharedSecretKey;
		public InAppPurchaseAPIs Android_InAppPurchaseAPI;
		public InAppPurchaseID[] Android_GooglePlay_InAppIDs;
		public string Android_GooglePlay_Base64Key;
		public InAppPurchaseID[] Android_Amazon_InAppIDs;
		public InAppPurchaseID[] Android_Samsung_InAppIDs;
		public string Android_Samsung_ItemGroupID;
	}
}
