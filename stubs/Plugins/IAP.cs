// Stand-in for the Prime31 IAP billing plug-in and the store behind it: nothing is ever charged.
using System;
using System.Collections.Generic;

public class IAPProduct
{
	public string productId;
	public string price;
}

public class GooglePurchase
{
	public enum GooglePurchaseState { Purchased, Canceled, Refunded }

	public string productId;
	public GooglePurchaseState purchaseState;
}

public static class IAP
{
	// The store's catalogue, product id to price, as the host fills it.
	public static readonly Dictionary<string, string> catalogue = new Dictionary<string, string>();
	public static readonly List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();
	// Purchases answer unpaid unless a test sets this.
	public static bool purchasesGoThrough;
	private static bool connected;

	public static void init(string androidPublicKey)
	{
		connected = true;
	}

	// Answers null before init, as the billing service does when not connected.
	public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
	{
		List<IAPProduct> products = new List<IAPProduct>();
		foreach(string sku in androidSkus)
		{
			if(catalogue.ContainsKey(sku)) products.Add(new IAPProduct { productId = sku, price = catalogue[sku] });
		}
		completionHandler(connected ? products : null);
	}

	public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
	{
		Purchase(productId, completionHandler);
	}

	public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler)
	{
		Purchase(productId, completionHandler);
	}

	private static void Purchase(string productId, Action<bool, string> completionHandler)
	{
		if(!catalogue.ContainsKey(productId)) completionHandler(false, "unknown product " + productId);
		else if(!purchasesGoThrough) completionHandler(false, "not paid: this store takes no payment");
		else completionHandler(true, null);
	}
}
