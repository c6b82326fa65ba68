// Stand-in for the billing part of the Android native plug-in: the store holds no purchases and a purchase
// answers "not paid"; only a test's own AndroidInventory.AddPurchase puts a purchase in the inventory.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidInAppPurchaseManager
{
	static AndroidInAppPurchaseManager s_instance;
	public static AndroidInAppPurchaseManager Instance { get { return s_instance ?? (s_instance = new AndroidInAppPurchaseManager()); } }

	public static Action<BillingResult> ActionProductPurchased;
	public static Action<BillingResult> ActionProductConsumed;
	public static Action<BillingResult> ActionBillingSetupFinished;
	public static Action<BillingResult> ActionRetrieveProducsFinished;

	public AndroidInventory Inventory = new AndroidInventory();

	readonly List<string> m_products = new List<string>();

	public void AddProduct(string sku)
	{
		if (!m_products.Contains(sku))
			m_products.Add(sku);
	}

	/// <summary>
	/// Always reports a successful setup on a later frame without reaching Google Play, unlike the
	/// plug-in, whose billing setup connects to the store and can fail.
	/// </summary>
	public void LoadStore()
	{
		EngineHost.Output("[billing] store set up: " + m_products.Count + " products");
		PluginCallbacks.Later(() =>
		{
			if (null != ActionBillingSetupFinished)
				ActionBillingSetupFinished(new BillingResult(true, null, "set up"));
		});
	}

	public void RetrieveProducDetails()
	{
		EngineHost.Output("[billing] purchases retrieved: " + Inventory.Purchases.Count);
		PluginCallbacks.Later(() =>
		{
			if (null != ActionRetrieveProducsFinished)
				ActionRetrieveProducsFinished(new BillingResult(true, null, "retrieved"));
		});
	}

	public void Purchase(string sku, string developerPayload)
	{
		EngineHost.Output("[billing] purchase " + sku + ": not paid");
		PluginCallbacks.Later(() =>
		{
			if (null != ActionProductPurchased)
				ActionProductPurchased(new BillingResult(false, null, "not paid"));
		});
	}

	public void Consume(string sku)
	{
		GooglePurchaseTemplate purchase = Inventory.Purchases.Find(p => p.SKU == sku);
		if (null != purchase)
			Inventory.Purchases.Remove(purchase);
		EngineHost.Output("[billing] consume " + sku + (null != purchase ? ": done" : ": not owned"));
		PluginCallbacks.Later(() =>
		{
			if (null != ActionProductConsumed)
				ActionProductConsumed(new BillingResult(null != purchase, purchase, null != purchase ? "consumed" : "not owned"));
		});
	}
}
