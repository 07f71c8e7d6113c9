/*
 * Keeps a static catalog of six consumable store products, fetches their store prices and grants
 * each product's rewards when it is consumed. Awake initializes the store plugin before Start
 * requests product data. The completion callback copies prices into the catalog, raises
 * OnProductsDataDownloaded, then consumes items the plugin lists as purchased. Either
 * ConsumeProduct overload runs the product's OnPurchase action and then OnConsumed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopController : SingletonBehaviour<ShopController>
{
	public enum ShopProductsEnum { smallSupply, goldStack, trunkFullOfGold, bigDelivery, goldenVault, diamondPack }
	
	private static readonly string iapPrefix = "com.ai.driftzonetrucks.";
	
	[HideInInspector]
	public bool productsDataDonwloaded;
	/// <summary>
	/// Both actions start as empty delegates, so they can be invoked without a null check even when
	/// nothing has subscribed.
	/// </summary>
	public System.Action OnProductsDataDownloaded = delegate {}, OnConsumed = delegate {};
	
	public bool showDebug;
	
	/// <summary>
	/// The catalog is static, so prices written by the callback are shared by every ShopController
	/// and last for the life of the process. Every one of the six enum values has an entry, so
	/// indexer lookups by a defined value succeed.
	/// </summary>
	private static readonly Dictionary<ShopProductsEnum, ShopProduct> shopProducts = new Dictionary<ShopProductsEnum, ShopProduct>()
	{
		{ 
			ShopProductsEnum.smallSupply, 
			new ShopProduct() 
			{ 
				productId = iapPrefix + "small_supply", 
				consumable = true, 
				OnPurchase = () =>
				{
					Score.cash += 2500;
					GameSettings.IS_PAID_USER = true;
					TimeControler.BuyPermanentMultiplier(2f);
				} 
			} 
		},
		{
			ShopProductsEnum.goldStack,
			new ShopProduct()
			{ 
				productId = iapPrefix + "gold_stack_2", 
				consumable = true, 
				OnPurchase = () =>
				{
					Score.cash += 5000;
					GameSettings.IS_PAID_USER = true;
					TimeControler.BuyPermanentMultiplier(4f);
				} 
			}
		},
		{
			ShopProductsEnum.trunkFullOfGold,
			new ShopProduct()
			{ 
				productId = iapPrefix + "trunk_full_of_gold_2", 
				consumable = true, 
				OnPurchase = () =>
				{
					Score.cash += 10000;
					GameSettings.IS_PAID_USER = true;
					TimeControler.unlimited_time_shift = true;
				} 
			}
		},
		{
			ShopProductsEnum.bigDelivery,
			new ShopProduct()
			{ 
				productId = iapPrefix + "big_delivery_2", 
				consumable = true, 
				OnPurchase = () =>
				{
					// With the bonus flag on, this pack grants 40000 cash instead of 30000.
					if(ShowBonus.IS_BONUS)Score.cash += 10000;
					Score.cash += 30000;
					GameSettings.IS_PAID_USER = true;
					TimeControler.unlimited_time_shift = true;
				} 
			}
		},
		{
			ShopProductsEnum.goldenVault,
			new ShopProduct()
			{ 
				productId = iapPrefix + "golden_vault_2", 
				consumable = true, 
				OnPurchase = () =>
				{
					if(ShowBonus.IS_BONUS)Score.cash += 30000;
					Score.cash += 80000;
					GameSettings.IS_PAID_USER = true;
					TimeControler.unlimited_time_shift = true;
					RimsContainer.AllRims = true;
				} 
			}
		},
		{
			ShopProductsEnum.diamondPack,
			new ShopProduct()
			{ 
				productId = iapPrefix + "diamond_pack", 
				consumable = true, 
				OnPurchase = () =>
				{
					Score.cash += 200000;
					GameSettings.IS_PAID_USER = true;
					TimeControler.unlimited_time_shift = true;
					RimsContainer.AllRims = true;
					Season.ExtraFeeForUnlock = true;
				} 
			}
		}
	};
	
	/// <summary>
	/// Counts the null product responses received by OnRequestProductCompleted.
	/// </summary>
	private int requestsAttempts = 0;
	
	#region Unity Method
	private void Awake()
	{
		IAP.init(PluginsConfiguration.googlePublicKey);
	}

	private void Start()
	{
		IAP.requestProductData(ProductIdsToArray(), ProductIdsToArray(), OnRequestProductCompleted);
	}
	#endregion

	#region Helper class
	
	internal class ShopProduct
	{
		public string productId;
		/// <summary>
		/// GetPrice returns this placeholder until a matching store product overwrites it.
		/// </summary>
		public string price = "pending...";
		public bool consumable;
		public VoidDelegate OnPurchase;
		
		public delegate void VoidDelegate();
	}
	#endregion
	
	#region Callbacks

	private void OnRequestProductCompleted(List<IAPProduct> products)
	{
		if(products == null)
		{
			requestsAttempts++;
			if(showDebug) Debug.Log("GPG products data was null, attempt: " + requestsAttempts);
			// The first null response makes the count 1 and sends another request. The tenth null
			// response makes it 10 and sends none, so at most ten requests are made in total.
			if(requestsAttempts < 10) IAP.requestProductData(ProductIdsToArray(), ProductIdsToArray(), OnRequestProductCompleted);
			return;
		}
		
		if(showDebug)
		{
			Debug.Log("GPG OnRequestProductCompleted " + (products == null));
			Debug.Log("GPG " + products);
			Debug.Log("GPG products count " + products.Count);	
		}
		
		// Each received product is matched to the catalog by productId. Store products with no
		// catalog entry are only logged, and catalog entries that never match keep the placeholder
		// price.
		foreach(var product in products)
		{
			bool foundMatch = false;
			if(showDebug)	
				Debug.Log("GPG received product: " + product.productId + " " + product.price);
			foreach(var shopProduct in shopProducts.Values)
			{
				if(shopProduct.productId == product.productId)
				{
					shopProduct.price = product.price;
					foundMatch = true;
					break;
				}
			}
			if(!foundMatch && showDebug)
			{
				Debug.Log("IAP OnRequestProductData: something went terribly wrong, no product found with product ID: " + product.productId);
			}
		}
		
		Debug.Log ("GPG Products data downloaded");
		productsDataDonwloaded = true;
		OnProductsDataDownloaded();
		
		// This runs after the download event, so items already reported as purchased are granted
		// here. Only items in the Purchased state are consumed.
		foreach(var purchase in IAP.androidPurchasedItems)
		{
			if(purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
			{
				ConsumeProduct(purchase.productId);
			}
			else if(purchase.purchaseState == GooglePurchase.GooglePurchaseState.Refunded)
			{
			}
		}
	}
	#endregion

	#region Public Methods
	public string GetPrice(ShopProductsEnum product)
	{
		return shopProducts[product].price;
	}

	/// <summary>
	/// The ids are listed in the dictionary's enumeration order, and the same array is passed for
	/// both id arguments of the request.
	/// </summary>
	string[] ProductIdsToArray()
	{
		List<string> allProductIds = new List<string>();
		foreach(var product in shopProducts.Values)
		{
			allProductIds.Add(product.productId);
		}
		return allProductIds.ToArray();
	}

	public string GetProductId(ShopProductsEnum product)
	{
		return shopProducts[product].productId;
	}

	public bool IsConsumable(ShopProductsEnum product)
	{
		return shopProducts[product].consumable;
	}

	/// <summary>
	/// A linear scan by product id: an id that is not in the catalog does nothing, and OnConsumed
	/// fires only when the product has an OnPurchase action.
	/// </summary>
	public void ConsumeProduct(string productId)
	{
		foreach(var product in shopProducts.Values)
		{
			if(product.productId == productId)
			{
				if(product.OnPurchase != null)
				{
					product.OnPurchase();
					OnConsumed();
				}
				else if(showDebug) Debug.Log("Purchase completed but there is no OnPurchase action!");
				break;
			}
		}
	}

	/// <summary>
	/// Grants the same rewards as the string overload, but looks the product up directly by its
	/// enum key.
	/// </summary>
	public void ConsumeProduct(ShopProductsEnum product)
	{
		if(shopProducts[product].OnPurchase != null)
		{
			shopProducts[product].OnPurchase();
			OnConsumed();
		}
		else if(showDebug) Debug.Log("Purchase completed but there is no OnPurchase action!");
	}
	#endregion
}
