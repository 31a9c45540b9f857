// Stand-in for Unity IAP (UnityEngine.Purchasing): a store with no payment behind it. Initialize builds
// the product list from the builder and calls OnInitialized; InitiatePurchase answers unpaid
// (OnPurchaseFailed, PaymentDeclined) unless a test called UnityPurchasing.ApproveNextPurchase() first:
// one approval pays for one purchase, and then ProcessPurchase runs with that product.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		static int approvals;

		// For tests only (nothing in the game calls it): the next purchase is paid.
		public static void ApproveNextPurchase()
		{
			approvals++;
		}

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store(listener);
			foreach (ProductDefinition definition in builder.products)
				store.products.all.Add(new Product(definition));
			listener.OnInitialized(store, store);
		}

		internal static bool TakeApproval()
		{
			if (approvals == 0)
				return false;
			approvals--;
			return true;
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			readonly IStoreListener listener;
			readonly ProductCollection collection = new ProductCollection();
			// Non-consumables paid for through this store, which a restore hands back.
			readonly List<Product> owned = new List<Product>();

			public Store(IStoreListener listener)
			{
				this.listener = listener;
			}

			public ProductCollection products { get { return collection; } }

			public void InitiatePurchase(Product product)
			{
				if (!TakeApproval())
				{
					Debug.Log("Unity IAP: " + product.definition.id + " not paid");
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
					return;
				}
				Debug.Log("Unity IAP: " + product.definition.id + " paid");
				if (product.definition.type == ProductType.NonConsumable && !owned.Contains(product))
					owned.Add(product);
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}

			public T GetExtension<T>()
			{
				return this is T extension ? extension : default(T);
			}

			public void RestoreTransactions(Action<bool> callback)
			{
				foreach (Product product in owned.ToArray())
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				callback(true);
			}
		}
	}
}
