/*
 * Static helpers: they set an object's material colour, keep a DateTime in PlayerPrefs as the
 * string of its ToBinary value, and measure the time left until a given moment.
 */
using UnityEngine;
using System;

namespace Stuff
{
	public class MaterialUtilities
	{
		public static void MainColor(GameObject gameObject, Color color)
		{
			gameObject.renderer.material.color = color;
		}
	}

	// Stored as SingleEventPerDay stores a date.
	public class PlayerPreffsDateTime
	{
		public static DateTime GetDateTime(string key, DateTime defaultTime, bool saveDefault)
		{
			string stored = PlayerPrefs.GetString(key, "");
			if(stored != "") return DateTime.FromBinary(Convert.ToInt64(stored));
			// Saving the default makes later reads return that same moment instead of whatever
			// default the caller passes next time.
			if(saveDefault) SetDateTime(key, defaultTime);
			return defaultTime;
		}

		public static void SetDateTime(string key, DateTime time)
		{
			PlayerPrefs.SetString(key, time.ToBinary().ToString());
		}
	}

	public class DataTimeUtilities
	{
		public static TimeSpan TimeSpanTo(DateTime time)
		{
			// Negative once the moment has passed.
			return time - DateTime.Now;
		}
	}
}
