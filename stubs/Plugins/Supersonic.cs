// Stand-in for the Supersonic ad SDK: no ad is fetched or shown; adsAvailable says whether it has one to give.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class SupersonicEvents
{
	public static Action<Dictionary<string, object>> onRVInitSuccessEvent;
	public static Action<string> onRVInitFailEvent, onRVShowFailEvent, onISInitFailEvent, onISLoadedFailEvent;
	public static Action<int> onRVAdCreditedEvent;
	public static Action onRVNoMoreOffersEvent, onRVDidCloseEvent, onISInitSuccessEvent, onISLoadedEvent, onISDidCloseEvent;
}

public static class Supersonic
{
	public static bool adsAvailable = true;

	public static void init()
	{
	}

	public static void initRewardedVideo(string appKey, string userId)
	{
		if(adsAvailable) SupersonicEvents.onRVInitSuccessEvent?.Invoke(new Dictionary<string, object> { { "numOfAdUnits", 1 } });
		else SupersonicEvents.onRVNoMoreOffersEvent?.Invoke();
	}

	/// <summary>
	/// No ad plays in this stub: the credit and close events fire at once, while the SDK raises
	/// them after the user watches a video.
	/// </summary>
	public static void showRewardedVideo()
	{
		if(adsAvailable)
		{
			SupersonicEvents.onRVAdCreditedEvent?.Invoke(1);
			SupersonicEvents.onRVDidCloseEvent?.Invoke();
		}
		else SupersonicEvents.onRVShowFailEvent?.Invoke("no video to show");
	}

	public static void initInterstitial(string appKey, string userId)
	{
		SupersonicEvents.onISInitSuccessEvent?.Invoke();
	}

	public static void loadInterstitial()
	{
		if(adsAvailable) SupersonicEvents.onISLoadedEvent?.Invoke();
		else SupersonicEvents.onISLoadedFailEvent?.Invoke("no fill");
	}

	public static void showInterstitial()
	{
		Debug.Log("Supersonic: interstitial shown");
		SupersonicEvents.onISDidCloseEvent?.Invoke();
	}
}
