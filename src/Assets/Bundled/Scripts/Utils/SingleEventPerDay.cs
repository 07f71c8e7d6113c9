/*
 * Limits an event to about once a day using a timestamp in PlayerPrefs. With nothing stored, a
 * fixed past default makes the event available.
 */
using UnityEngine;
using System;

public class SingleEventPerDay
{
	private string name;

	public SingleEventPerDay(string name)
	{
		this.name = name;
	}

	private DateTime lastTime
	{
		get
		{
			DateTime defaultTime = new DateTime(1981, 12, 24, 1, 2, 3);
			string stored = PlayerPrefs.GetString("ltSEPD" + name, defaultTime.ToBinary().ToString());
			return DateTime.FromBinary(Convert.ToInt64(stored));
		}
	}

	public bool Available
	{
		get
		{
			return (DateTime.Now - lastTime).TotalHours > 23d;
		}
	}

	public void Consume()
	{
		// Stores today's midnight, not the current time, so consuming at 22:00 makes the event
		// available again after 23:00 the same day.
		PlayerPrefs.SetString("ltSEPD" + name, DateTime.Today.ToBinary().ToString());
	}
}
