// Stand-ins for the AdMob interstitial service and the Facebook service: nothing is shown or posted.
using System;
using UnityEngine;

public class AdMobController : MonoBehaviour
{
	public bool interstitialLoaded;

	public void PreloadInterstitial()
	{
		interstitialLoaded = true;
	}

	public void ShowAd()
	{
		Debug.Log(interstitialLoaded ? "AdMob: interstitial shown" : "AdMob: no interstitial loaded");
		interstitialLoaded = false;
	}
}

// Signing in always works; the rest answers true only when signed in.
public class FacebookController : MonoBehaviour
{
	public bool loggedIn;

	public void LogIn()
	{
		loggedIn = true;
	}

	public void LikeFanPage(Action<bool> onResult)
	{
		onResult(loggedIn);
	}

	public void PostScore(Action<bool> onResult)
	{
		onResult(loggedIn);
	}

	public void ShareApplication(Action<bool> onResult)
	{
		onResult(loggedIn);
	}
}
