// Stand-in for Reign's in-app purchases (Reign): the store that InAppPurchaseManager.Init opens. Buy is
// paid only after a test's InAppPurchaseManager.ApproveNextPurchase(); Restore hands back the
// non-consumables bought through it, AwardInterruptedPurchases the paid purchases whose buy callback
// did not return; GetProductInfo hands back the ids and prices Init was given.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Reign
{
	public class InAppPurchaseAPI
	{
		readonly InAppPurchaseID[] ids;
		readonly List<string> owned = new List<string>();
		readonly List<string> interrupted = new List<string>();
		int receipts;

		internal InAppPurchaseAPI(InAppPurchaseID[] ids)
		{
			this.ids = ids;
		}

		public void Buy(string inAppID, InAppPurchaseBuyCallbackMethod purchasedCallback)
		{
			InAppPurchaseID item = ids.FirstOrDefault(i => i.ID == inAppID);
			if (item == null || !InAppPurchaseManager.TakeApproval())
			{
				Debug.Log("Reign IAP: " + inAppID + (item == null ? " is not for sale" : " not paid"));
				purchasedCallback(inAppID, null, false);
				return;
			}
			receipts++;
			Debug.Log("Reign IAP: " + inAppID + " paid");
			if (item.Type == InAppPurchaseTypes.NonConsumable && !owned.Contains(inAppID))
				owned.Add(inAppID);
			// Kept as interrupted until the game's callback returns.
			interrupted.Add(inAppID);
			purchasedCallback(inAppID, "receipt " + receipts + " " + inAppID, true);
			interrupted.Remove(inAppID);
		}

		public void Restore(InAppPurchaseRestoreCallbackMethod restoreCallback)
		{
			foreach (string inAppID in owned.ToArray())
				restoreCallback(inAppID, true);
		}

		public void AwardInterruptedPurchases(InAppPurchaseAwardCallbackMethod awardCallback)
		{
			foreach (string inAppID in interrupted.ToArray())
			{
				interrupted.Remove(inAppID);
				awardCallback(inAppID, true);
			}
		}

		public void GetProductInfo(InAppPurchaseGetProductInfoCallbackMethod productInfoCallback)
		{
			InAppPurchaseInfo[] infos = ids.Select(i => new InAppPurchaseInfo
			{
				ID = i.ID,
				FormattedPrice = i.CurrencySymbol + i.Price.ToString(CultureInfo.InvariantCulture)
			}).ToArray();
			productInfoCallback(infos, true);
		}
	}
}
