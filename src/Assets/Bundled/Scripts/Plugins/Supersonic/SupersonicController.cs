/*
 * Runs the Supersonic plugin's rewarded videos and interstitials, tracking readiness through
 * plugin events and falling back to AdMob when needed. Awake initializes the plugin and Start
 * initializes both ad types. After that, the readiness flags change only in the event handlers
 * subscribed in OnEnable. A rewarded video counts as watched only if the credit event arrives
 * before the close event; otherwise the close is reported to VideoAdsController as a failure.
 */
using UnityEngine;
using System.Collections.Generic;

public class SupersonicController : SingletonBehaviour<SupersonicController>
{
	/// <summary>
	/// Set when rewarded video init succeeds and cleared when no more offers remain;
	/// VideoAdsController reads it to pick a provider.
	/// </summary>
	public bool videoReady;
	
	/// <summary>
	/// Once interstitial init fails this stays true, and ShowAd routes every interstitial to AdMob
	/// from then on.
	/// </summary>
	private bool interstitialsNotAvailable;
	private bool interstitialReady;
	
	/// <summary>
	/// Links the credit and close events: it is true from crediting until the next close or show
	/// failure.
	/// </summary>
	private bool rewardVideoWatched;

	public bool showDebug = true;

	private void Awake()
	{
		Supersonic.init();
	}

	private void Start()
	{
		// Both ad types are initialized with the same app id and the device's unique identifier.
		Supersonic.initRewardedVideo(PluginsConfiguration.SupersonicAndroidAppID, SystemInfo.deviceUniqueIdentifier);
		Supersonic.initInterstitial(PluginsConfiguration.SupersonicAndroidAppID, SystemInfo.deviceUniqueIdentifier);
	}
	
	public void ShowVideoAd()
	{
		if(videoReady)Supersonic.showRewardedVideo();
	}
	
	public void ShowAd()
	{
		// Paid users get no interstitial. Otherwise AdMob serves one whenever Supersonic has no
		// loaded interstitial.
		if(GameSettings.IS_PAID_USER)return;
		if(interstitialsNotAvailable || !interstitialReady)
		{
			SingletonBehaviour<AdMobController>.Instance.ShowAd();
		}
		else if(interstitialReady)
		{
			Supersonic.showInterstitial();
		}
	}
	
	#region Event callbacks
	/// <summary>
	/// Every subscription here has a matching removal in OnDisable, so a disabled controller
	/// receives no plugin events.
	/// </summary>
	void OnEnable()
	{
		SupersonicEvents.onRVInitSuccessEvent += OnRewardVideoInitSuccess;
		SupersonicEvents.onRVInitFailEvent += OnRewardVideoInitFailed;
		SupersonicEvents.onRVAdCreditedEvent += OnRewardVideoWatched;
		SupersonicEvents.onRVNoMoreOffersEvent += OnRewardVideoNoMoreOffers;
		SupersonicEvents.onRVDidCloseEvent += OnRewardVideoClose;
		SupersonicEvents.onRVShowFailEvent += OnRewardVideoShowFailed;
		
		SupersonicEvents.onISInitSuccessEvent += OnInterstitialInitSuccess;
		SupersonicEvents.onISInitFailEvent += OnInterstitialInitFailed;
		SupersonicEvents.onISLoadedEvent += OnInterstitialLoaded;
		SupersonicEvents.onISLoadedFailEvent += OnInterstitialFaileToLoad;
		SupersonicEvents.onISDidCloseEvent += OnInterstitialClose;
	}

	void OnDisable()
	{
		SupersonicEvents.onRVInitSuccessEvent -= OnRewardVideoInitSuccess;
		SupersonicEvents.onRVInitFailEvent -= OnRewardVideoInitFailed;
		SupersonicEvents.onRVAdCreditedEvent -= OnRewardVideoWatched;
		SupersonicEvents.onRVNoMoreOffersEvent -= OnRewardVideoNoMoreOffers;
		SupersonicEvents.onRVDidCloseEvent -= OnRewardVideoClose;
		SupersonicEvents.onRVShowFailEvent -= OnRewardVideoShowFailed;
		
		SupersonicEvents.onISInitSuccessEvent -= OnInterstitialInitSuccess;
		SupersonicEvents.onISInitFailEvent -= OnInterstitialInitFailed;
		SupersonicEvents.onISLoadedEvent -= OnInterstitialLoaded;
		SupersonicEvents.onISLoadedFailEvent -= OnInterstitialFaileToLoad;
		SupersonicEvents.onISDidCloseEvent -= OnInterstitialClose;
	}

	//Called after the controller has been successfully initialized
	void OnRewardVideoInitSuccess(Dictionary<string, object> dict)
	{
		// The dictionary is read only when showDebug is on; a missing numOfAdUnits key would then
		// throw.
		if(showDebug)Debug.Log("Supersonic: reward video init succeeded. Available videos: "+dict["numOfAdUnits"]);
		videoReady = true;
	}
	
	//Called after the controller initialization has failed, along with a description of the error.
	void OnRewardVideoInitFailed(string error)
	{
		if(showDebug)Debug.Log("Supersonic: reward video init failed. " + error);
	}
	
	/*Called each time the user has completed watching the video, meaning the user is eligible to receive the 
	reward.*/
	void OnRewardVideoWatched(int reward)
	{
		if(showDebug)Debug.Log("Supersonic: reward video watched");
		rewardVideoWatched = true;
		SingletonBehaviour<VideoAdsController>.Instance.CallVideoAdWatched();
	}
	
	//Called when there are no more reward videos available
	void OnRewardVideoNoMoreOffers()
	{
		if(showDebug)Debug.Log("Supersonic: no more reward video offers.");
		videoReady = false;
	}
	
	//Called when the reward video is closed
	void OnRewardVideoClose()
	{
		if(showDebug)Debug.Log("Supersonic: video closed");
		// A close with no prior credit is reported as a failure. After a credited view, the flag
		// is reset for the next video.
		if(rewardVideoWatched)rewardVideoWatched = false;
		else SingletonBehaviour<VideoAdsController>.Instance.CallVideoAdFailed();
	}
	
	//Called when the RewardedVideo did not open video - if called then unlock function missed!
	void OnRewardVideoShowFailed(string error)
	{
		if(showDebug)Debug.Log("Supersonic: video show failed. "+ error);
		rewardVideoWatched = false;
		SingletonBehaviour<VideoAdsController>.Instance.CallVideoAdFailed();
	}

	void OnInterstitialInitSuccess()
	{
		if(showDebug)Debug.Log("Supersonic: Interstitial init success.");
		// Loading starts right after init, so an interstitial can be ready before the first ShowAd
		// call.
		Supersonic.loadInterstitial();
	}
	
	void OnInterstitialInitFailed(string error)
	{
		if(showDebug)Debug.Log("Supersonic: Interstitial init failed. " + error);
		interstitialsNotAvailable = true;
		// AdMob is preloaded here because ShowAd will send every interstitial to it from now on.
		SingletonBehaviour<AdMobController>.Instance.PreloadInterstitial();
	}
	
	void OnInterstitialLoaded()
	{
		if(showDebug)Debug.Log("Supersonic: Interstitial loaded.");
		interstitialReady = true;
	}
	
	void OnInterstitialFaileToLoad(string error)
	{
		if(showDebug)Debug.Log("Supersonic: Interstitial failed to load. " + error);
		// AdMob is preloaded so that ShowAd's fallback has an ad while interstitialReady is false.
		SingletonBehaviour<AdMobController>.Instance.PreloadInterstitial();
		interstitialReady = false;
	}
		
	void OnInterstitialClose()
	{
		if(showDebug)Debug.Log("Supersonic: Interstitial closed.");
		interstitialReady = false;
		// The next interstitial is requested right away so a later ShowAd can use Supersonic
		// again.
		Supersonic.loadInterstitial();
	}
	
	#endregion Event callbacks
}
