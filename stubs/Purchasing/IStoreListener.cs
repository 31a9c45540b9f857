// Stand-in for Unity IAP (UnityEngine.Purchasing): the interfaces the game's Purchaser uses.
using System;

namespace UnityEngine.Purchasing
{
	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public enum InitializationFailureReason { NoProductsAvailable }

	public enum PurchaseFailureReason { PaymentDeclined }

	/// <summary>
	/// Only Complete here; Unity IAP also has Pending, for purchases confirmed later.
	/// </summary>
	public enum PurchaseProcessingResult { Complete }
}
