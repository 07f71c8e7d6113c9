/*
 * Achievements keyed by PluginsConfiguration values. Achieve stores a PlayerPrefsX flag under
 * "achievement_" plus the key. A later call for the same key returns at once, so it logs the
 * unlock only the first time, and only when showInfo is set.
 */
using UnityEngine;

public class AchievementsManager {

	public static Achievement ShareScore = new Achievement (PluginsConfiguration.Achievements.share_score);
	public static Achievement Social = new Achievement (PluginsConfiguration.Achievements.social);

	public class Achievement
	{
		private PluginsConfiguration.Achievements key;

		public Achievement(PluginsConfiguration.Achievements key)
		{
			this.key = key;
		}

		// recorded once
		public void Achieve(bool showInfo)
		{
			if (PlayerPrefsX.GetBool ("achievement_" + key, false))
				return;

			PlayerPrefsX.SetBool ("achievement_" + key, true);
			if (showInfo)
				Debug.Log ("Achievement unlocked: " + key);
		}
	}
}
