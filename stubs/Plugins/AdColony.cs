// Stand-in for the AdColony video-ad SDK: a video is on hand in each configured zone while adsAvailable.
using System;
using System.Collections.Generic;

public static class AdColony
{
	public static bool adsAvailable = true;
	public static Action<bool> OnVideoFinished;
	private static readonly List<string> zones = new List<string>();

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		zones.Clear();
		zones.AddRange(zoneIds);
	}

	public static bool IsVideoAvailable()
	{
		return adsAvailable && zones.Count > 0;
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return adsAvailable && zones.Contains(zoneId);
	}

	public static string StatusForZone(string zoneId)
	{
		return !zones.Contains(zoneId) ? "invalid" : adsAvailable ? "active" : "loading";
	}

	/// <summary>
	/// Plays nothing: OnVideoFinished fires at once, while the SDK fires it when the ad closes.
	/// </summary>
	public static bool ShowVideoAd(string zoneId)
	{
		bool shown = IsVideoAvailable(zoneId);
		OnVideoFinished?.Invoke(shown);
		return shown;
	}
}
