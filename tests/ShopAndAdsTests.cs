/*
 * Tests for the shop and ad controllers, built on the GameTest helpers Add, Engine.Frame, Log and
 * Frames. Shop tests fill IAP.catalogue or IAP.androidPurchasedItems, create a ShopController and
 * a ShopButton, and check the price text, Score.cash, GameSettings.IS_PAID_USER and the stored
 * multiplier. Ad tests create the AdMob and Supersonic controllers, switch the networks'
 * adsAvailable flags off, and check log lines or the watched and failed callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Product = ShopController.ShopProductsEnum;

public class ShopAndAdsTests : GameTest
{
	/// <summary>
	/// The button is added inactive and activated only after its product and TextMesh are assigned,
	/// so whatever runs on activation already sees them.
	/// </summary>
	private static ShopButton Shop(Product product)
	{
		Add<ShopController>();
		ShopButton button = Add<ShopButton>(false);
		button.product = product;
		button.price_textMesh = button.gameObject.AddComponent<TextMesh>();
		button.gameObject.SetActive(true);
		return button;
	}

	[Fact]
	public void ShopShowsThePriceAndGrantsOnlyPaidPurchases()
	{
		IAP.catalogue["com.ai.driftzonetrucks.small_supply"] = Tiers.fromIOS[1].dolar;
		ShopButton button = Shop(Product.smallSupply);
		Assert.Equal("pending...", button.price_textMesh.text);
		// One 0.1 second frame lets the catalogue price reach the button.
		Engine.Frame(0.1f);
		Assert.Equal("$0.99", button.price_textMesh.text);
		// With purchasesGoThrough still false, this touch must leave cash at 0 and the user
		// unpaid.
		button.OnTouch();
		Assert.Equal(0, Score.cash);
		Assert.False(GameSettings.IS_PAID_USER);
		IAP.purchasesGoThrough = true;
		button.OnTouch();
		Assert.Equal(2500, Score.cash);
		Assert.True(GameSettings.IS_PAID_USER);
		Assert.Equal(2f, PlayerPrefs.GetFloat("pernament_multiplayer"));
	}

	[Fact]
	public void TouchBeforePricesArriveBuysNothing()
	{
		IAP.purchasesGoThrough = true;
		IAP.catalogue["com.ai.driftzonetrucks.diamond_pack"] = "$99.99";
		ShopButton button = Shop(Product.diamondPack);
		// No frame has run, so the price is still pending and the touch must grant nothing.
		button.OnTouch();
		Assert.Equal("pending...", button.price_textMesh.text);
		Assert.Equal(0, Score.cash);
	}

	[Fact]
	public void EachProductGrantsItsRewards()
	{
		ShopController shop = Add<ShopController>();
		// Checks the change in cash, not the total, so the purchases can be chained.
		Action<Product, int> buy = (product, cash) =>
		{
			int before = Score.cash;
			shop.ConsumeProduct(product);
			Assert.Equal(cash, Score.cash - before);
		};
		buy(Product.bigDelivery, 30000);
		Assert.True(GameSettings.IS_PAID_USER && TimeControler.unlimited_time_shift);
		// The same product grants 30000 the first time and 40000 the second.
		buy(Product.bigDelivery, 40000);
		buy(Product.goldStack, 5000);
		// The value expected after two bigDelivery purchases and one goldStack.
		Assert.Equal(4f, PlayerPrefs.GetFloat("pernament_multiplayer"));
		buy(Product.trunkFullOfGold, 10000);
		buy(Product.goldenVault, 110000);
		Assert.True(RimsContainer.AllRims);
		Assert.False(Season.ExtraFeeForUnlock);
		buy(Product.diamondPack, 200000);
		Assert.True(Season.ExtraFeeForUnlock);
	}

	[Fact]
	public void OwnedPurchasesAreGrantedOnStart()
	{
		IAP.androidPurchasedItems.Add(new GooglePurchase { productId = "com.ai.driftzonetrucks.gold_stack_2", purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		// The refunded entry must be skipped, so cash is exactly the gold stack's 5000.
		IAP.androidPurchasedItems.Add(new GooglePurchase { productId = "com.ai.driftzonetrucks.diamond_pack", purchaseState = GooglePurchase.GooglePurchaseState.Refunded });
		Add<ShopController>();
		Engine.Frame(0.1f);
		Assert.Equal(5000, Score.cash);
	}

	[Fact]
	public void TiersGivePricesInDollarsAndEuros()
	{
		Assert.Equal("$0.99", Tiers.fromIOS[1].dolar);
		Assert.Equal("0.79€", Tiers.fromIOS[1].euro);
	}

	private static void AdNetworks()
	{
		Add<AdMobController>();
		Add<SupersonicController>();
		Engine.Frame(0.1f);
	}

	[Fact]
	public void InterstitialShowsAndTheBonusBadgeShowsOnTheNextFourEnables()
	{
		AdNetworks();
		// Added inactive so its parent and objToShow are set before it first enables.
		ShowIfInterestitialWasWatched badge = Add<ShowIfInterestitialWasWatched>(false);
		badge.transform.parent = new GameObject("menu").transform;
		badge.objToShow = new GameObject("bonus");
		badge.gameObject.SetActive(true);
		Assert.False(badge.objToShow.activeSelf);
		Assert.Contains("Supersonic: interstitial shown", Log(() => ShowAdvertManager.ShowInterestitial(true)));
		// Traced: the bonus object is visible right after the interstitial and after the first
		// three re-enables, and hidden after the fourth.
		for(int i = 0; i < 4; i++)
		{
			Assert.True(badge.objToShow.activeSelf);
			badge.gameObject.SetActive(false);
			badge.gameObject.SetActive(true);
		}
		Assert.False(badge.objToShow.activeSelf);
	}

	[Fact]
	public void InterstitialFallsBackToAdMobAndSkipsPaidUsers()
	{
		// With Supersonic unavailable, the interstitial must come from AdMob.
		Supersonic.adsAvailable = false;
		AdNetworks();
		Assert.Contains("AdMob: interstitial shown", Log(() => ShowAdvertManager.ShowInterestitial(false)));
		// A paid user gets no interstitial at all.
		GameSettings.IS_PAID_USER = true;
		Assert.DoesNotContain("AdMob", Log(() => ShowAdvertManager.ShowInterestitial(false)));
	}

	private static VideoAdsController Videos(List<string> results)
	{
		Add<ResourcesManager>();
		VideoAdsController videos = Add<VideoAdsController>();
		// The callbacks write into the caller's list, which outlives Engine.Clear below.
		videos.OnVideoAdWatched = () => results.Add("watched");
		videos.OnVideoAdFailure = () => results.Add("failed");
		AdNetworks();
		return videos;
	}

	[Fact]
	public void RewardedVideoIsWatchedThroughSupersonic()
	{
		List<string> results = new List<string>();
		VideoAdsController videos = Videos(results);
		Assert.Contains("Supersonic: reward video watched", Log(() => videos.ShowVideoAd(PluginsConfiguration.VideoAdsZones.defaultZone, true)));
		Assert.Equal(new[] { "watched" }, results);
		ResourcesManager.OnResourcesUpdated();
		// After a watched video, the resource update must store adColonyFirst, replacing the -1
		// default.
		Assert.NotEqual(-1, PlayerPrefs.GetInt("adColonyFirst", -1));
	}

	[Fact]
	public void RewardedVideoFallsBackToAdColonyThenFails()
	{
		List<string> results = new List<string>();
		Supersonic.adsAvailable = false;
		VideoAdsController videos = Videos(results);
		// With Supersonic off this still counts as watched, then the scene is rebuilt.
		videos.ShowVideoAd(PluginsConfiguration.VideoAdsZones.defaultZone, true);
		Engine.Clear();
		videos = Videos(results);
		videos.ShowVideoAd(PluginsConfiguration.VideoAdsZones.defaultZone, true);
		AdColony.adsAvailable = false;
		// With both networks off, the result is a failure.
		videos.ShowVideoAd(PluginsConfiguration.VideoAdsZones.defaultZone, true);
		Assert.Equal(new[] { "watched", "watched", "failed" }, results);
	}

	[Fact]
	public void WaitsForAFirstVideoUpToTheConfiguredTime()
	{
		Supersonic.adsAvailable = AdColony.adsAvailable = false;
		VideoAdsController.waitForFirstVideo = true;
		Videos(new List<string>());
		// After 50 frames the controller is still waiting, and after 70 it has given up.
		Frames(50);
		Assert.True(VideoAdsController.waitForFirstVideo);
		Frames(20);
		Assert.False(VideoAdsController.waitForFirstVideo);
	}
}
