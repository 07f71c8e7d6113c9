/*
 * Menu button for social actions through the FacebookController singleton. It swaps four graphics
 * to show the idle, loading, failure and success states. OnTouch shows the loading state first;
 * the share and login types then hide the loader and info before calling the controller. Share and
 * like report back through OnResult, which routes to OnSucces or Faild. Success grants bonus cash
 * and records achievements, and LikePage buttons turn themselves off whenever they are enabled.
 */
using UnityEngine;

public class SocialButton : MenuButton {


	public GameObject LoadGFX;
	public GameObject ButtonGFX;
	public GameObject SuccessGFX;
	public GameObject InfoGFX;

	public enum SocialButtonType
	{
		LikePage,ShareScore,LogIn,ShareApp
	}

	public SocialButtonType type;

	void Load()
	{
		ButtonGFX.SetActive (false);
		LoadGFX.SetActive (true);
		// SuccessGFX is optional and checked for null; the other three graphics are used
		// unchecked.
		if (SuccessGFX != null)
			SuccessGFX.SetActive (false);

		InfoGFX.SetActive (true);
	}

	void Faild()
	{
		// Failure tints the button red; Reset sets it back to white.
		Stuff.MaterialUtilities.MainColor (ButtonGFX,Color.red);

		ButtonGFX.SetActive (true);
		LoadGFX.SetActive (false);
		if (SuccessGFX != null)
			SuccessGFX.SetActive (false);

		InfoGFX.SetActive (false);
	}

	public void Reset()
	{
		Stuff.MaterialUtilities.MainColor (ButtonGFX,Color.white);

		ButtonGFX.SetActive (true);
		LoadGFX.SetActive (false);
		if (SuccessGFX != null)
			SuccessGFX.SetActive (false);

		InfoGFX.SetActive (true);
	}


	void OnSucces()
	{
		// Every type except LogIn pays 100, so 250 cash becomes 350.
		if (type != SocialButtonType.LogIn)
		{
			// bonus money
			Score.cash += 100;
		}


		if (SuccessGFX)
			SuccessGFX.SetActive (true);
		ButtonGFX.SetActive (false);
		LoadGFX.SetActive (false);
		InfoGFX.SetActive (false);


		if (type == SocialButtonType.LikePage) {

			GameSettings.FACEBOOK_LIKED = true;
		} 

		if (type == SocialButtonType.ShareScore)
			AchievementsManager.ShareScore.Achieve(false);

		// The Social achievement is recorded for every successful type; ShareScore also records
		// its own.
		AchievementsManager.Social.Achieve(false);


	}

	void OnResult(bool success)
	{
		if (success)
			OnSucces ();
		else
			Faild ();
	}

	void OnEnable()
	{
		if (type == SocialButtonType.LikePage)
		{
			gameObject.SetActive(false);
			return;
		}

		Reset ();
	}

	public override void OnTouch ()
	{
		Load ();

		if (type == SocialButtonType.LikePage)
		{
			SingletonBehaviour<FacebookController>.Instance.LikeFanPage(OnResult);
		}

		if (type == SocialButtonType.ShareScore)
		{
			LoadGFX.SetActive( false);
			InfoGFX.SetActive( false );

			SingletonBehaviour<FacebookController>.Instance.PostScore(OnResult);
		}

		if (type == SocialButtonType.ShareApp)
		{
			LoadGFX.SetActive( false);
			InfoGFX.SetActive( false );

			SingletonBehaviour<FacebookController>.Instance.ShareApplication(OnResult);
		}

		if (type == SocialButtonType.LogIn)
		{
			LoadGFX.SetActive( false);
			InfoGFX.SetActive( false );

			// LogIn passes no callback, so OnResult never runs for it here, and the button keeps
			// the state set above.
			SingletonBehaviour<FacebookController>.Instance.LogIn();
		}

	}


}
