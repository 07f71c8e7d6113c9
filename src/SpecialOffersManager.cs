/*
 * Sets up a timed sale on the third car in CarsContainer and hands it to the promotion button and
 * the sale window's buy listener. InitSetupCarsForSale only raises a flag. Update then waits until
 * ResourcesManager reports that first initialization is ready, and runs the setup once. If first
 * initialization is not under way, the request is dropped. LoadSale saves the sale end time under
 * a key so the same window carries over between runs. It marks the item promoted only when fewer
 * hours remain than the promotion duration.
 */
using UnityEngine;

public class SpecialOffersManager : SingletonBehaviour<SpecialOffersManager> {

	public BuyListener buyListenerForCarSaleWindow;

	public ShowOffer PromotionButton;


	public void InitSetupCarsForSale()
	{
		start_setup = true;
	}

	private bool start_setup = false;
	private bool setuped = false;
	private bool inicialized = false;
	void SetupCarsForSale()
	{
		// ca save is special
		PlayerItem promotionCar = SingletonBehaviour<CarsContainer>.Instance.cars [2];

		LoadSale ("sale001",promotionCar);
		SetupIfPromotedForSale (promotionCar,true);
	}

	void Update()
	{
		if (start_setup) {

			if (!ResourcesManager.first_inicialization) {
				start_setup = false;
				return;
			}

			if (ResourcesManager.ready_first_inicialization)
			{
				SetupCarsForSale();
				
				start_setup = false;

			}
		}// end start_setup
	}


	public bool SetupIfPromotedForSale(PlayerItem item,bool status)
	{
		// Unpromoted or owned items return false and leave the button and listener untouched.
		if (!item.is_promoted_to_be_on_sale || item.possesion)
			return false;

		item.is_on_sale = status;
		PromotionButton.item = item;
		PromotionButton.Setup ();
		buyListenerForCarSaleWindow.item = item;
		return true;
	}


	public void LoadSale(string key,PlayerItem itemOnSale)
	{
		// The default end time is now plus the minimum start offset plus a random share of the
		// maximum, in hours. It is then passed to the saved-time lookup under key, whose result
		// replaces it.
		System.DateTime time = System.DateTime.Now.AddHours (ResourcesData.truckPromotionStartMin.value + Random.value * ResourcesData.truckPromotionStartMax.value);
		time = Stuff.PlayerPreffsDateTime.GetDateTime (key,time,true);


		// An end time already in the past is replaced by a fresh one, duration plus a random share
		// of the interval, hours ahead.
		if (Stuff.DataTimeUtilities.TimeSpanTo (time).TotalSeconds < 0) {
			time = System.DateTime.Now.AddHours (ResourcesData.truckPromotionDuration.value + Random.value * ResourcesData.truckPromotionInterval.value);
		}
			

		// With a 24-hour duration, 10 hours left marks the item promoted and 30 hours left does
		// not. The end time is kept in both cases.
		if (Stuff.DataTimeUtilities.TimeSpanTo (time).TotalHours < ResourcesData.truckPromotionDuration.value) {
			itemOnSale.is_promoted_to_be_on_sale = true;
		} else {
			itemOnSale.is_promoted_to_be_on_sale = false;
		}

		itemOnSale.end_promotion_time = time;

		// Saving after the checks keeps any newly drawn end time for the next run.
		Stuff.PlayerPreffsDateTime.SetDateTime (key, time);
	}
}
