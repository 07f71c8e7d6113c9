/*
 * Promotion button that opens the offer and closes the main menu when touched. It stays visible
 * only while its item is on sale, not owned and before its end time. Update passes the remaining
 * time to the timer every frame. Once that time passes, it clears the sale flag and hides the
 * button.
 */
using UnityEngine;

public class ShowOffer : MenuButton {

	public TimeCounter Timer_In_PromotionButton;


	public PlayerItem item;

	public override void OnTouch ()
	{
		SingletonBehaviour<ExtraNotification>.Instance.ShowOffer ();

		SingletonBehaviour<MainMenuManager>.Instance.CloseMainMenu();
	}

	void Start()
	{
		// This replaces any timer assigned in the Inspector with the TimeCounter on this object.
		Timer_In_PromotionButton = GetComponent<TimeCounter> ();
	}
	public void Setup()
	{
		if (item == null) {
			gameObject.SetActive(false);
			return;
		}

		if (!item.is_on_sale || item.possesion) {
			gameObject.SetActive (false);
			
		} else 
		{
			// With an end time 30 seconds away, the button stays active; with an end time already
			// past, it is hidden.
			gameObject.SetActive ((item.end_promotion_time - System.DateTime.Now).TotalSeconds > 0);
		}
	}

	void OnEnable()
	{
		Setup ();
	}
	void Update()
	{
		if (item != null && item.is_on_sale && !item.possesion) {
			Timer_In_PromotionButton.time_span = item.end_promotion_time - System.DateTime.Now;

			Timer_In_PromotionButton.OnUpdate();

			if ((item.end_promotion_time - System.DateTime.Now).TotalSeconds < 0) {
				// Clearing the sale flag keeps Setup hiding the button on later enables.
				item.is_on_sale = false;
				gameObject.SetActive (false);
			}
		}
	}

}
