/*
 * Builds menu and garage widgets on an empty scene, touches them through OnTouch, and checks which
 * objects end up active, what text or colour they show, and what lands in Score, PlayerPrefs or
 * GameSettings. Most are added inactive so their fields are set before they enable.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TextSwapButtonShowsTheNextStringOnEachTouch()
	{
		TextSwaper swaper = Add<TextSwaper>();
		swaper.gameObject.AddComponent<TextSwap>();
		TextMesh text = swaper.gameObject.AddComponent<TextMesh>();
		swaper.swapStrings = new[] { "EASY", "HARD" };
		// After one frame the first string shows; each touch moves to the next string and wraps
		// back to the start.
		Engine.Frame(0.1f);
		Assert.Equal("EASY", text.text);
		swaper.OnTouch();
		Assert.Equal("HARD", text.text);
		swaper.OnTouch();
		Assert.Equal("EASY", text.text);
	}

	[Fact]
	public void BonusObjectsShowAfterTheFourthSession()
	{
		// Set up inactive so both lists exist when it enables; on the first launch the bonus
		// objects stay hidden.
		ShowBonus bonus = Add<ShowBonus>(false);
		bonus.objects_to_show_on_bonus = new[] { new GameObject("bonus") };
		bonus.objects_to_hide_on_bonus = new[] { new GameObject("no bonus") };
		bonus.gameObject.SetActive(true);
		Assert.False(bonus.objects_to_show_on_bonus[0].activeSelf);
		Assert.True(bonus.objects_to_hide_on_bonus[0].activeSelf);
		// Three restarts still give no bonus; the fourth does, and UpdateBonusObjects applies it
		// to objects already in the scene.
		for(int i = 0; i < 3; i++)
		{
			NewLaunch();
			Assert.False(ShowBonus.IS_BONUS);
		}
		NewLaunch();
		ShowBonus.UpdateBonusObjects();
		Assert.True(bonus.objects_to_show_on_bonus[0].activeSelf);
		Assert.False(bonus.objects_to_hide_on_bonus[0].activeSelf);
	}

	[Fact]
	public void OnlyAndroidObjectsStayShown()
	{
		ShowOnSpecifiedPlatform android = Add<ShowOnSpecifiedPlatform>();
		// Set up inactive so the iOS type is in place when it enables and hides; the default type
		// keeps its object shown.
		ShowOnSpecifiedPlatform ios = Add<ShowOnSpecifiedPlatform>(false);
		ios.type = ShowOnSpecifiedPlatform.PlatformType.IOS;
		ios.gameObject.SetActive(true);
		Assert.True(android.gameObject.activeSelf);
		Assert.False(ios.gameObject.activeSelf);
	}

	[Fact]
	public void SlideShowShowsOneObjectAtATimeInTurn()
	{
		SlideShow show = Add<SlideShow>(false);
		show.SlideShowObjects = new[] { new GameObject("0"), new GameObject("1"), new GameObject("2") };
		show.gameObject.SetActive(true);
		// Each 4 s frame moves on one object: steps 0, 1, 2, 3 show objects 0, 1, 2 and then 0
		// again.
		for(int step = 0; step < 4; step++)
		{
			Assert.Equal(new[] { 0, 1, 2 }.Select(i => i == step % 3), show.SlideShowObjects.Select(o => o.activeSelf));
			Engine.Frame(4f);
		}
	}

	private static SocialButton Social(SocialButton.SocialButtonType type)
	{
		SocialButton button = Add<SocialButton>(false);
		button.type = type;
		button.LoadGFX = new GameObject("load");
		button.ButtonGFX = Tinted("button");
		button.SuccessGFX = new GameObject("success");
		button.InfoGFX = new GameObject("info");
		button.gameObject.SetActive(true);
		return button;
	}

	[Fact]
	public void SocialButtonsRewardSignedInUsersAndTurnRedOtherwise()
	{
		// The Facebook stub starts signed out, so the first share fails and tints the button red.
		Add<FacebookController>();
		SocialButton share = Social(SocialButton.SocialButtonType.ShareScore);
		share.OnTouch();
		Assert.Equal(new Color(1f, 0f, 0f), share.ButtonGFX.renderer.material.color);
		// Signing in pays nothing; the next share pays 100, swaps the button for the success
		// graphic and sets both achievement flags.
		Social(SocialButton.SocialButtonType.LogIn).OnTouch();
		Assert.Equal(0, Score.cash);
		share.OnTouch();
		Assert.Equal(100, Score.cash);
		Assert.True(share.SuccessGFX.activeSelf);
		Assert.False(share.ButtonGFX.activeSelf);
		Assert.True(PlayerPrefsX.GetBool("achievement_share_score", false) && PlayerPrefsX.GetBool("achievement_social", false));
		// The like button is expected to be inactive right after enabling, yet a touch still
		// records the like and pays another 100.
		SocialButton like = Social(SocialButton.SocialButtonType.LikePage);
		Assert.False(like.gameObject.activeSelf);
		like.OnTouch();
		Assert.True(GameSettings.FACEBOOK_LIKED);
		Assert.Equal(200, Score.cash);
	}

	[Fact]
	public void SoundButtonTogglesEffectsAndMusicFollowsTheConfig()
	{
		Add<ResourcesManager>();
		CarsContainer garage = Garage();
		SoundManager sound = Sound();
		Assert.True(sound.BackgroundMusic.isPlaying && !sound.BackgroundMusic.mute);
		// Quick repeats raise the checkpoint pitch; after ten frames, one second, the next one
		// starts lower.
		SoundManager.Play.Checkpoint();
		float pitch = sound.Checkpoint_source.pitch;
		SoundManager.Play.Checkpoint();
		Assert.True(sound.Checkpoint_source.pitch > pitch);
		pitch = sound.Checkpoint_source.pitch;
		Frames(10);
		SoundManager.Play.Checkpoint();
		Assert.True(sound.Checkpoint_source.pitch < pitch);
		SoundEffectsOnOff button = Add<SoundEffectsOnOff>(false);
		TextMesh text = button.gameObject.AddComponent<TextMesh>();
		button.gameObject.SetActive(true);
		Assert.Equal("SOUND FX: on", text.text);
		button.OnTouch();
		Assert.Equal("SOUND FX: off", text.text);
		Assert.All(garage.cars, car => Assert.True(car.carControl.GetComponent<AudioSource>().mute));
		Assert.Equal(1, PlayerPrefs.GetInt("sound_on"));
		SoundManager.musicOn = false;
		Assert.True(sound.BackgroundMusic.mute);
	}

	private static SelectVisual Selector(ItemType type, SelectType select, BuyListener buyListener = null)
	{
		// Each selector gets its own camera anchor and one arrow object to show, assigned while
		// inactive.
		SelectVisual selector = Add<SelectVisual>(false);
		selector.type = type;
		selector.selectType = select;
		selector.buyListener = buyListener;
		selector.changeCameraTransform = Add<ChangeCameraTransformTo>();
		selector.toShow = new[] { new GameObject("arrows") };
		selector.toHideAlways = new GameObject[0];
		selector.gameObject.SetActive(true);
		return selector;
	}

	[Fact]
	public void GarageOffersLockedCarsAndBringsBackThePlayersCar()
	{
		CarsContainer garage = Garage();
		Camera camera = Add<Camera>();
		BuyListener buyListener = Add<BuyListener>();
		TextMesh price = buyListener.gameObject.AddComponent<TextMesh>();
		SelectVisual next = Selector(ItemType.CAR, SelectType.NEXT, buyListener);
		SelectVisual previous = Selector(ItemType.CAR, SelectType.PREVIOUS, buyListener);
		SelectVisual current = Selector(ItemType.CAR, SelectType.SET_CURRENT_SELECTOR);
		string seen = "";
		// Callbacks are recorded in order: moving to unowned car 1 fires OnLocked, and moving back
		// to owned car 0 fires OnUnlocked.
		next.OnLocked = previous.OnLocked = () => seen += "locked ";
		next.OnUnlocked = previous.OnUnlocked = () => seen += "unlocked ";
		next.changeCameraTransform.transform.position = new Vector3(1f, 2f, 3f);
		Engine.Frame(0.1f);
		next.OnTouch();
		Assert.Equal(new[] { false, true, false }, garage.cars.Select(car => car.carControl.activeSelf));
		Assert.True(buyListener.gameObject.activeSelf);
		// The buy listener shows for locked car 1 at its Garage price of 10000, and the camera
		// jumps to the next selector's anchor.
		Assert.Equal("10000", price.text);
		Assert.Equal(new Vector3(1f, 2f, 3f), camera.transform.position);
		previous.OnTouch();
		Assert.False(buyListener.gameObject.activeSelf);
		Assert.Equal("locked unlocked ", seen);
		next.OnTouch();
		// Parented under the destroyed selector, its arrows go too; the set-current selector then
		// brings back owned car 0 and shows its own arrows, while the next selector's arrows stay
		// hidden.
		previous.toShow[0].transform.parent = previous.transform;
		Object.Destroy(previous.gameObject);
		Engine.Frame(0.1f);
		current.OnTouch();
		Assert.Equal(new[] { true, false, false }, garage.cars.Select(car => car.carControl.activeSelf));
		Assert.True(current.toShow[0].activeSelf);
		Assert.False(next.toShow[0].activeSelf);
	}

	[Fact]
	public void GarageBrowsesUpgradesSpoilersRimsColoursAndSizesWithoutABuyListener()
	{
		GameObject car = Garage().cars[0].carControl;
		Add<Camera>();
		ItemsContainer[] containers = { car.AddComponent<CarUpgrades>(), car.AddComponent<ChangeCarpaint>(), Add<RimsContainer>(), Add<RimsColorContainer>() };
		// Three blank items each: NEXT from 0 gives 1 and PREVIOUS wraps from 0 to 2, hence 1, 1,
		// 2, 1, while RIM_SIZE moves the rims' size to 1 rather than their index.
		foreach(ItemsContainer container in containers) container.items = new[] { new PlayerItem(), new PlayerItem(), new PlayerItem() };
		Selector(ItemType.CAR_UPGRADE, SelectType.NEXT).OnTouch();
		Selector(ItemType.SPOILERS, SelectType.NEXT).OnTouch();
		Selector(ItemType.RIMS, SelectType.PREVIOUS).OnTouch();
		Selector(ItemType.RIM_MATERIAL, SelectType.NEXT).OnTouch();
		Selector(ItemType.RIM_SIZE, SelectType.NEXT).OnTouch();
		Assert.Equal(new[] { 1, 1, 2, 1 }, containers.Select(container => container.current));
		Assert.Equal(1, ((RimsContainer)containers[2]).size);
	}
}
