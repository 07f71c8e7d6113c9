/*
 * Player flags cached in statics and backed by PlayerPrefs. Each getter loads its stored value
 * once, on first use, and each setter updates the cache and the stored value together.
 */
using UnityEngine;

public class GameSettings {

	private static bool inicialized_IS_PAID_USER = false;
	private static bool inicialized_FACEBOOK_LIKED = false;
	private static bool inicialized_NUMBER_OF_SESSIONS = false;

	private static bool _IS_PAID_USER;
	private static bool _FACEBOOK_LIKED;
	private static int _NUMBER_OF_SESSIONS;

	public static bool IS_PAID_USER
	{
		get {
			if (!inicialized_IS_PAID_USER)
			{
				_IS_PAID_USER = PlayerPrefsX.GetBool("is_paid_user", false);
				inicialized_IS_PAID_USER = true;
			}
			return _IS_PAID_USER;
		}
		set {
			_IS_PAID_USER = value;
			PlayerPrefsX.SetBool("is_paid_user", value);
			inicialized_IS_PAID_USER = true;
		}
	}

	public static bool FACEBOOK_LIKED
	{
		get {
			if (!inicialized_FACEBOOK_LIKED)
			{
				_FACEBOOK_LIKED = PlayerPrefsX.GetBool("facebook_liked", false);
				inicialized_FACEBOOK_LIKED = true;
			}
			return _FACEBOOK_LIKED;
		}
		set {
			_FACEBOOK_LIKED = value;
			PlayerPrefsX.SetBool("facebook_liked", value);
			inicialized_FACEBOOK_LIKED = true;
		}
	}

	// counted once per launch, on the first read
	public static int NUMBER_OF_SESSIONS
	{
		get {
			if (!inicialized_NUMBER_OF_SESSIONS)
			{
				// The stored count is read, incremented and saved in one step, and the flag then
				// holds the result, so every later read in the same run returns that number:
				// stored 4 gives 5, and 5 is saved.
				_NUMBER_OF_SESSIONS = PlayerPrefs.GetInt("number_of_sessions", 0) + 1;
				PlayerPrefs.SetInt("number_of_sessions", _NUMBER_OF_SESSIONS);
				inicialized_NUMBER_OF_SESSIONS = true;
			}
			return _NUMBER_OF_SESSIONS;
		}
	}
}
