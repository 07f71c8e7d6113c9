/*
 * Runs the game's remote configuration and sale offers as a launch would: a test serves JSON from
 * a local server, adds a ResourcesManager, runs a frame, and reads back ResourcesData values,
 * PlayerPrefs keys and offer widgets.
 */
using System;
using UnityEngine;
using Xunit;

public class ConfigTests : GameTest
{
	[Fact]
	public void ServedConfigReplacesTheBuiltInDefaults()
	{
		Serve(Defaults);
		int updates = 0;
		Action counted = () => updates++;
		ResourcesManager.OnResourcesUpdated += counted;
		Add<ResourcesManager>();
		// A second manager added in the same launch is expected to be gone, compared with == so a
		// destroyed one counts as null, and the update event must fire once.
		ResourcesManager second = Add<ResourcesManager>();
		Engine.Frame(0.1f);
		ResourcesManager.OnResourcesUpdated -= counted;
		Assert.True(second == null);
		Assert.True(ResourcesManager.ready);
		Assert.Equal(1, updates);
		// The served 50000 replaces the built-in 60000 seen when the fetch fails, and is also
		// stored under ResourcesData_truckPrice.
		Assert.Equal(50000, ResourcesData.truckPrice.value);
		Assert.Equal(50000, PlayerPrefs.GetInt("ResourcesData_truckPrice"));
		Assert.False(ResourcesData.musicOn.value);
		Assert.Equal(10f, ResourcesData.scoreScale.value);
		Assert.Equal(3.5f, ResourcesData.videoAccessWaitOnLoadTime.value);
	}

	[Fact]
	public void DefaultsAreReadAsNameValuePairsAndClamped()
	{
		// Pairs come as key/value, key2/value2 or k/v; 999999 is expected to be clamped to 200000
		// and 0.001 raised to 0.01.
		Serve("{\"defaults\":[{\"key\":\"truck_price\",\"value\":\"999999\",\"key2\":\"halloween\",\"value2\":\"true\"},{\"k\":\"score_scale\",\"v\":\"0.001\"}]}");
		Add<ResourcesManager>();
		Engine.Frame(0.1f);
		Assert.Equal(200000, ResourcesData.truckPrice.value);
		Assert.True(ResourcesData.halloween.value);
		Assert.Equal(0.01f, ResourcesData.scoreScale.value);
	}

	[Fact]
	public void FailedFetchKeepsTheDefaultsAndIsNotReady()
	{
		// Stopping the listener at once makes the fetch fail, so ready stays false and 60000
		// remains.
		Serve(Defaults).Stop();
		Add<ResourcesManager>();
		Engine.Frame(0.1f);
		Assert.False(ResourcesManager.ready);
		Assert.Equal(60000, ResourcesData.truckPrice.value);
	}

	[Fact]
	public void TruckOfferShowsWhileOnSaleAndOpensTheOffer()
	{
		// A stored sale end two hours ahead puts the third garage car on sale, so the countdown
		// text starts at 01:59.
		Stuff.PlayerPreffsDateTime.SetDateTime("sale001", DateTime.Now.AddHours(2));
		Serve(Defaults);
		Add<ResourcesManager>();
		Car truck = Garage().cars[2];
		ShowOffer button = Add<ShowOffer>();
		button.gameObject.AddComponent<TimeCounter>();
		button.gameObject.AddComponent<TextMesh>();
		SpecialOffersManager offers = Add<SpecialOffersManager>();
		offers.PromotionButton = button;
		offers.buyListenerForCarSaleWindow = Add<BuyListener>();
		ExtraNotification notification = Add<ExtraNotification>();
		notification.offerWindow = new GameObject("offer");
		notification.offerWindow.SetActive(false);
		MainMenuManager menu = Add<MainMenuManager>();
		menu.mainMenu = new GameObject("menu");
		Frames(3);
		Assert.True(truck.is_on_sale);
		Assert.Same(truck, offers.buyListenerForCarSaleWindow.item);
		Assert.True(button.gameObject.activeSelf);
		Assert.StartsWith("01:59:", button.GetComponent<TextMesh>().text);
		button.OnTouch();
		Assert.True(notification.offerWindow.activeSelf);
		Assert.False(menu.mainMenu.activeSelf);
		truck.end_promotion_time = DateTime.Now.AddSeconds(-1);
		Engine.Frame(0.1f);
		Assert.False(button.gameObject.activeSelf);
		Assert.False(truck.is_on_sale);
		NewLaunch();
		Assert.False(ResourcesManager.first_inicialization);
		Assert.True(ResourcesManager.ready_first_inicialization);
	}

	[Theory]
	[InlineData(20, false)]
	[InlineData(2, true)]
	[InlineData(-1, false)]
	public void SaleWindowIsStoredAndPromotesOnlyWithinItsDuration(int storedHoursAhead, bool promoted)
	{
		// Stored ends of 20 hours ahead, 2 hours ahead and 1 hour past: only the 2-hour end
		// promotes, only a future end is kept as stored, and the end in use is written back under
		// the same key.
		Add<ResourcesManager>();
		DateTime stored = DateTime.Now.AddHours(storedHoursAhead);
		Stuff.PlayerPreffsDateTime.SetDateTime("sale", stored);
		PlayerItem car = new PlayerItem();
		Add<SpecialOffersManager>().LoadSale("sale", car);
		Assert.Equal(promoted, car.is_promoted_to_be_on_sale);
		Assert.Equal(storedHoursAhead > 0, car.end_promotion_time == stored);
		Assert.True(car.end_promotion_time > DateTime.Now);
		Assert.Equal(car.end_promotion_time, Stuff.PlayerPreffsDateTime.GetDateTime("sale", DateTime.MinValue, false));
	}

	[Fact]
	public void OfferButtonHidesWithoutAnItemOrForAnOwnedCar()
	{
		// With no item the button hides on enable, and an owned car is never offered, even while
		// promoted and on sale.
		ShowOffer button = Add<ShowOffer>();
		Assert.False(button.gameObject.activeSelf);
		PlayerItem owned = new PlayerItem { possesion = true, is_on_sale = true, is_promoted_to_be_on_sale = true, end_promotion_time = DateTime.Now.AddHours(1) };
		button.item = owned;
		button.gameObject.SetActive(true);
		Assert.False(button.gameObject.activeSelf);
		Assert.False(Add<SpecialOffersManager>().SetupIfPromotedForSale(owned, true));
	}
}
