/*
 * Shows objToShow while bonus views from an ad remain, using one view per showing. Subscribing in
 * Awake lets the ad broadcast re-run the check.
 */
using UnityEngine;

public class ShowIfInterestitialWasWatched : MonoBehaviour {

	public GameObject objToShow;

	void Awake()
	{
		ShowAdvertManager.SomeInterestitialWasWatchedAction += OnEnable;
	}
	void OnDestroy()
	{
		ShowAdvertManager.SomeInterestitialWasWatchedAction -= OnEnable;
	}

	void OnEnable()
	{
		// The else belongs to the inner if. When the parent is inactive, objToShow is left as it
		// was and no view is used.
		if (transform.parent.gameObject.activeSelf)
		if (!GameSettings.IS_PAID_USER &&ShowAdvertManager.SomeInterestitialWasWatched > 0) {
			objToShow.SetActive(true);

			ShowAdvertManager.SomeInterestitialWasWatched--;

		} else {
			objToShow.SetActive (false);
		}
	}

}
