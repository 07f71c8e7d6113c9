/*
 * Picks a rewarded video provider, trying Supersonic first and AdColony second, and reports the
 * outcome through OnVideoAdWatched or OnVideoAdFailure. Awake configures AdColony with every zone
 * id and subscribes to its finish event. For unpaid users, Start polls until a video is available
 * or a time limit passes, and clears waitForFirstVideo either way. Supersonic results arrive
 * through CallVideoAdWatched and CallVideoAdFailed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VideoAdsController : SingletonBehaviour<VideoAdsController>
{
	public bool showDebug;
	public System.Action OnVideoAdWatched = delegate {}, OnVideoAdFailure = delegate {};

	private bool adColonyFirst;

	public static float firstVideoLoadedTime;
	public static bool waitForFirstVideo = true;

	public static bool IsAnyVideoAvailable
	{
		get
		{
			return AdColony.IsVideoAvailable() || SingletonBehaviour<SupersonicController>.Instance.videoReady;
		}
	}

	/// <summary>
	/// Polls every quarter second. The limit measures time since startup, not since the coroutine
	/// began, and stops at the configured wait or 25 seconds, whichever is smaller.
	/// </summary>
	private IEnumerator WaitForFirstVideoCouritine()
	{
		while(true)
		{
			firstVideoLoadedTime = Time.realtimeSinceStartup;
			if(IsAnyVideoAvailable)
			{
				waitForFirstVideo = false;
				if(showDebug) Debug.Log("Waiting For Video Time: " + firstVideoLoadedTime);
				yield break;
			}
			if(firstVideoLoadedTime > ResourcesData.videoAccessWaitOnLoadTime.value || firstVideoLoadedTime > 25f)
			{
				waitForFirstVideo = false;
				if(showDebug) Debug.Log("Waiting For Video Stopped At Time : " + firstVideoLoadedTime);
				yield break;
			}
			yield return new WaitForSeconds(0.25f);
		}
	}

	#region Unity Methods
	private void Awake()
	{
		AdColony.OnVideoFinished += OnAdColonyVideoFinished;
		List<string> zoneIds = new List<string>();
		foreach(string zoneId in PluginsConfiguration.adColonyZones.Values)
		{
			zoneIds.Add(zoneId);
		}
		AdColony.Configure(PluginsConfiguration.appVersion, PluginsConfiguration.adColonyAppId, zoneIds.ToArray());
		ResourcesManager.OnResourcesUpdated += SetProbability;
	}

	private void Start()
	{
		adColonyFirst = PlayerPrefsX.GetBool("adColonyFirst", true);
		// The coroutine is started by name, so this string must match the method's name.
		if(!GameSettings.IS_PAID_USER) StartCoroutine("WaitForFirstVideoCouritine");
		else waitForFirstVideo = false;
	}

	private void OnDestroy()
	{
		AdColony.OnVideoFinished -= OnAdColonyVideoFinished;
		ResourcesManager.OnResourcesUpdated -= SetProbability;
	}
	#endregion

	private void SetProbability()
	{
		// Stores whether a random draw reaches the configured probability; with 0.3, adColonyFirst
		// comes out true about 70 percent of the time.
		adColonyFirst = !(Random.value < ResourcesData.vungleProbability.value);
		PlayerPrefsX.SetBool("adColonyFirst", adColonyFirst);
	}

	#region Public Methods
	public void ShowVideoAd(PluginsConfiguration.VideoAdsZones zone, bool earn)
	{
		// Paid users skip ads that earn nothing, but rewarded videos still play for them.
		if(!earn && GameSettings.IS_PAID_USER) return;

		if(showDebug)
		{
			Debug.Log("AdColony status for zone " + zone + ": " + AdColony.StatusForZone(PluginsConfiguration.adColonyZones[zone]));
			Debug.Log("Supersonic: is ready? " + SingletonBehaviour<SupersonicController>.Instance.videoReady);
		}

		if(SingletonBehaviour<SupersonicController>.Instance.videoReady)
		{
			SingletonBehaviour<SupersonicController>.Instance.ShowVideoAd();
		}
		else if(AdColony.IsVideoAvailable(PluginsConfiguration.adColonyZones[zone]))
		{
			AdColony.ShowVideoAd(PluginsConfiguration.adColonyZones[zone]);
		}
		else
		{
			if(showDebug) Debug.Log("Video not available");
			OnVideoAdFailure();
		}
	}

	public void CallVideoAdWatched()
	{
		OnVideoAdWatched();
	}

	public void CallVideoAdFailed()
	{
		OnVideoAdFailure();
	}
	#endregion

	#region Callbacks
	private void OnAdColonyVideoFinished(bool adWasShown)
	{
		if(showDebug) Debug.Log("AdColony ad was shown: " + adWasShown);
		// An AdColony video that was not shown raises no failure event here.
		if(adWasShown) OnVideoAdWatched();
	}
	#endregion
}
