/*
 * Writes time_span into the TextMesh with hours counted in full: 26 h 5 min 3 s shows 26:05:03.
 */
using UnityEngine;
using System;

public class TimeCounter : MonoBehaviour {

	public TimeSpan time_span;

	public void OnUpdate()
	{
		GetComponent<TextMesh> ().text = string.Format ("{0:00}:{1:00}:{2:00}", (int)time_span.TotalHours, time_span.Minutes, time_span.Seconds);
	}
}
