// Stand-in for Unity IAP (UnityEngine.Purchasing): products, as the ConfigurationBuilder was given them.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }

	public class ProductDefinition
	{
		public readonly string id;
		public readonly string storeSpecificId;
		public readonly ProductType type;

		internal ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			storeSpecificId = id;
			this.type = type;
		}
	}

	public class Product
	{
		public readonly ProductDefinition definition;
		public readonly bool availableToPurchase = true;

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
		}
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		// The product with that id, or null when the builder was not given it.
		public Product WithID(string id)
		{
			return all.Find(p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public readonly Product purchasedProduct;

		internal PurchaseEventArgs(Product product)
		{
			purchasedProduct = product;
		}
	}
}
