/*
 * Keeps the unlimited time shift flag in PlayerPrefs, loading it on the first read and caching it,
 * and saves a bought permanent multiplier.
 */
using UnityEngine;

public class TimeControler {

	private static bool inicialized_unlimited_time_shift = false;
	private static bool _unlimited_time_shift;

	public static bool unlimited_time_shift
	{
		get {
			if (!inicialized_unlimited_time_shift)
			{
				_unlimited_time_shift = PlayerPrefsX.GetBool("unlimited_time_shift", false);
				inicialized_unlimited_time_shift = true;
			}
			return _unlimited_time_shift;
		}
		set {
			_unlimited_time_shift = value;
			PlayerPrefsX.SetBool("unlimited_time_shift", value);
			// Marked as loaded so later gets return this value without reading PlayerPrefs.
			inicialized_unlimited_time_shift = true;
		}
	}

	public static void BuyPermanentMultiplier(float multiplier)
	{
		PlayerPrefs.SetFloat("pernament_multiplayer", multiplier);
	}
}
