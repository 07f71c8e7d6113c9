/*
 * The player's cash, loaded from PlayerPrefs on first read (default 0) and saved on every set.
 */
using UnityEngine;

public class Score {

	private static bool inicialized_cash = false;
	private static int _cash;

	public static int cash
	{
		get {
			if (!inicialized_cash)
			{
				_cash = PlayerPrefs.GetInt("cash", 0);
				inicialized_cash = true;
			}
			return _cash;
		}
		set {
			_cash = value;
			PlayerPrefs.SetInt("cash", value);
			inicialized_cash = true;
		}
	}
}
