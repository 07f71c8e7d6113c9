/*
 * Static interstitial state. Unless the user has paid, showing an ad clears the pending main-menu
 * flag when called from the menu, sets the bonus counter to four and notifies listeners.
 */
using UnityEngine;

public class ShowAdvertManager  {


	/// <summary>
	/// ShowIfInterestitialWasWatched lowers this by one each time it shows its bonus object.
	/// </summary>
	public static int SomeInterestitialWasWatched = 0;
	public static System.Action SomeInterestitialWasWatchedAction;
	
	public static int resync = 0;
	
	public static bool showInterestitalInMainMenuNotConsumed = false;

	public static void ShowInterestitial(bool inMainMenu)
	{
			Debug.Log ("[][][][][][][][] TRY TO SHOW INTERESTITIAL [][][][][][][][]");

		if (!GameSettings.IS_PAID_USER) {

			SingletonBehaviour<SupersonicController>.Instance.ShowAd ();
			
			if (inMainMenu) {
				showInterestitalInMainMenuNotConsumed = false;
			}
			
			// Interestitial was watched, so will show bonus money, up to 4 times
			SomeInterestitialWasWatched = 4;
			
			// The static action may have no subscribers, hence the null check.
			if (SomeInterestitialWasWatchedAction != null)
				SomeInterestitialWasWatchedAction ();
			
		}
	}

	

}
