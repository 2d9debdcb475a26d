// Stand-in for the Google Play in-app billing plugin: it never charges. Every purchase request is
// printed and answered unpaid through GoogleIABManager.purchaseFailedEvent. Only a test, through
// GoogleIABManager.purchaseSucceeded, can make a purchase succeed.
using System;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
#pragma warning disable 67
	// Never raised: the stand-in keeps no inventory to query.
	public static event Action<string> queryInventoryFailedEvent;
#pragma warning restore 67

	// Test hook: the store answers paid for this SKU. Nothing in the game calls it.
	public static void purchaseSucceeded(string sku)
	{
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(new GooglePurchase { productId = sku });
	}

	internal static void purchaseFailed(string error, int code)
	{
		if (purchaseFailedEvent != null) purchaseFailedEvent(error, code);
	}
}

public class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Debug.Log("Billing: purchase requested for " + sku);
		Debug.Log("Billing: " + sku + " not paid (the billing stand-in takes no payments)");
		GoogleIABManager.purchaseFailed("Purchase of " + sku + " not paid", 1);
	}
}
