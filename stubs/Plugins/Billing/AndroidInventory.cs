// Stand-in for the billing part of the Android native plug-in: the store holds no purchases and a purchase
// answers "not paid"; only a test's own AndroidInventory.AddPurchase puts a purchase in the inventory.
using System.Collections.Generic;

public class AndroidInventory
{
	public List<GooglePurchaseTemplate> Purchases = new List<GooglePurchaseTemplate>();

	public bool IsProductPurchased(string sku) { return null != Purchases.Find(p => p.SKU == sku); }

	/// <summary>For tests only: nothing in the game or the host calls it.</summary>
	public void AddPurchase(GooglePurchaseTemplate purchase) { Purchases.Add(purchase); }
}
