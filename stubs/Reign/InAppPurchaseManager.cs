// Stand-in for Reign's in-app purchases (Reign): Init opens a store for the ids it is given (as the
// editor does) and calls back created(true). No payment is behind it: a purchase is unpaid unless a
// test called InAppPurchaseManager.ApproveNextPurchase() first (one approval, one purchase).
namespace Reign
{
	public static class InAppPurchaseManager
	{
		static int approvals;

		public static InAppPurchaseAPI MainInAppAPI { get; private set; }

		// For tests only (nothing in the game calls it): the next purchase is paid.
		public static void ApproveNextPurchase()
		{
			approvals++;
		}

		internal static bool TakeApproval()
		{
			if (approvals == 0)
				return false;
			approvals--;
			return true;
		}

		public static void Init(InAppPurchaseDesc desc, InAppPurchaseCreatedCallbackMethod createdCallback)
		{
			MainInAppAPI = new InAppPurchaseAPI(desc.Editor_InAppIDs ?? new InAppPurchaseID[0]);
			if (createdCallback != null)
				createdCallback(true);
		}
	}
}
