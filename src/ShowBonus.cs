/*
 * Shows one group of objects and hides the other when the bonus applies. Invoking
 * UpdateBonusObjects re-runs this on every enabled instance.
 */
using UnityEngine;

public class ShowBonus : MonoBehaviour {

	public GameObject[] objects_to_show_on_bonus;
	public GameObject[] objects_to_hide_on_bonus;

	public static bool IS_BONUS
	{
		get {
			// Applies to paid users, or once the session count passes four. For example, 5
			// sessions gives true and 4 gives false.
			return GameSettings.IS_PAID_USER || GameSettings.NUMBER_OF_SESSIONS > 4;
		}
	}

	public static System.Action UpdateBonusObjects;

	void OnEnable()
	{
		// Removing first and then adding keeps a single subscription however often the object is
		// enabled.
		UpdateBonusObjects -= OnEnable;
		UpdateBonusObjects += OnEnable;


		bool isBonus = IS_BONUS;
		
		foreach (GameObject o in objects_to_show_on_bonus) {
			o.SetActive (isBonus);
		}
		
		foreach (GameObject o in objects_to_hide_on_bonus) {
			o.SetActive (!isBonus);
		}
	}

	void OnDisable()
	{
		UpdateBonusObjects -= OnEnable;
	}

}
