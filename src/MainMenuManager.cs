/*
 * On Start, sets up cars for sale through the offers singleton; CloseMainMenu hides the menu.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour {

	public GameObject mainMenu;

	void Start()
	{
		SingletonBehaviour<SpecialOffersManager>.Instance.InitSetupCarsForSale ();
	}

	public void CloseMainMenu()
	{
		mainMenu.SetActive (false);
	}
}
