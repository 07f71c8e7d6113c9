using UnityEngine;

// the player's car, from the garage
public class CurrentCar {

	public static GameObject gameObject
	{
		get {
			return SingletonBehaviour<CarsContainer>.Instance.cars [CarsContainer.playerCar].carControl;
		}
	}

	public static Transform transform
	{
		get {
			return gameObject.transform;
		}
	}
}
