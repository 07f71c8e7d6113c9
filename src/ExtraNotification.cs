/*
 * Opens its assigned offer window by activating it on ShowOffer.
 */
using UnityEngine;

public class ExtraNotification : MonoBehaviour {

	public GameObject offerWindow;

	public void ShowOffer()
	{
		offerWindow.SetActive (true);
	}
}
