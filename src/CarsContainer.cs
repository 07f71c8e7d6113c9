/*
 * Garage of cars whose chosen car persists. The playerCar index is read from PlayerPrefs once, on
 * first use, and written back on every set. Start reselects the saved car.
 */
using UnityEngine;

// Shows only the selected car; an owned car that is selected becomes the player's car.
public class CarsContainer : ItemsContainer {

	public Car[] cars;

	private static bool inicialized_playerCar = false;
	private static int _playerCar;

	public static int playerCar
	{
		get {
			if (!inicialized_playerCar)
			{
				// Defaults to 0, so a new player starts on the first car.
				_playerCar = PlayerPrefs.GetInt("player_car", 0);
				inicialized_playerCar = true;
			}
			return _playerCar;
		}
		set {
			_playerCar = value;
			PlayerPrefs.SetInt("player_car", value);
			inicialized_playerCar = true;
		}
	}

	protected override PlayerItem[] Items
	{
		get {
			return cars;
		}
	}

	void Start()
	{
		Load ();
	}

	public void Load()
	{
		// A stored index beyond the cars array makes Select throw.
		Select (playerCar);
	}

	protected override void Select(int index)
	{
		base.Select (index);

		if (cars [index].possesion)
			playerCar = index;

		for (int i = 0; i < cars.Length; i++) {
			cars [i].carControl.SetActive (i == index);
		}
	}
}
