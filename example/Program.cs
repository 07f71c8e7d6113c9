// The host's part, done by Unity in the game: builds the menu scene as the scene holds it, then runs it.
using System;
using UnityEngine;

public static class Program
{
	// the price tier of each shop product, in the order of ShopController.ShopProductsEnum
	private static readonly int[] tiers = { 1, 2, 5, 10, 20, 60 };

	/// <summary>
	/// Adding a component to an inactive object lets the caller set fields first; as in Unity,
	/// Awake and OnEnable wait until SetActive(true).
	/// </summary>
	private static T Add<T>(bool active = true) where T : Component, new()
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(active);
		return go.AddComponent<T>();
	}

	private static GameObject Tinted(string name)
	{
		GameObject go = new GameObject(name);
		// Gives the object a Renderer, so its material colour can be set and read later, as the
		// share button's is at the end.
		go.AddComponent<Renderer>();
		return go;
	}

	public static void Main()
	{
		ResourcesManager config = Add<ResourcesManager>(false);
		config.showDebug = true;
		config.gameObject.SetActive(true);

		CarsContainer garage = Add<CarsContainer>();
		// Three cars priced 0, 30000 and 60000. Only car0 is owned, so with no stored player_car
		// the garage's Start picks car0 and shows only it, and the loop below moves that car.
		garage.cars = new Car[3];
		for(int i = 0; i < garage.cars.Length; i++)
		{
			GameObject car = new GameObject("car" + i);
			car.AddComponent<CarSound>();
			car.AddComponent<AudioSource>();
			garage.cars[i] = new Car { carControl = car, possesion = i == 0, price = 30000 * i };
		}

		SoundManager sound = Add<SoundManager>(false);
		sound.Checkpoint_source = Add<AudioSource>();
		sound.BackgroundMusic = Add<AudioSource>();
		sound.gameObject.SetActive(true);

		ShopController shop = Add<ShopController>();
		shop.showDebug = true;
		foreach(ShopController.ShopProductsEnum product in Enum.GetValues(typeof(ShopController.ShopProductsEnum)))
		{
			// Maps each product's id to the dollar price of its tier, so the IAP stub's catalogue
			// holds every product the shop asks for: product index 2 takes tier 5.
			IAP.catalogue[shop.GetProductId(product)] = Tiers.fromIOS[tiers[(int)product]].dolar;
		}
		ShopButton shopButton = Add<ShopButton>(false);
		shopButton.price_textMesh = shopButton.gameObject.AddComponent<TextMesh>();
		shopButton.gameObject.SetActive(true);

		Add<SupersonicController>();
		Add<AdMobController>();
		Add<VideoAdsController>();
		Add<FacebookController>();

		ShowOffer promotionButton = Add<ShowOffer>();
		promotionButton.gameObject.AddComponent<TimeCounter>();
		promotionButton.gameObject.AddComponent<TextMesh>();
		SpecialOffersManager offers = Add<SpecialOffersManager>();
		offers.PromotionButton = promotionButton;
		offers.buyListenerForCarSaleWindow = Add<BuyListener>();
		offers.buyListenerForCarSaleWindow.gameObject.AddComponent<TextMesh>();
		Add<ExtraNotification>().offerWindow = new GameObject("offer window");
		// MainMenuManager's Start runs on the first frame and reaches SpecialOffersManager through
		// its singleton, which exists by then.
		Add<MainMenuManager>().mainMenu = new GameObject("main menu");

		SoundEffectsOnOff soundButton = Add<SoundEffectsOnOff>(false);
		TextMesh soundText = soundButton.gameObject.AddComponent<TextMesh>();
		soundButton.gameObject.SetActive(true);

		SocialButton shareButton = Add<SocialButton>(false);
		shareButton.type = SocialButton.SocialButtonType.ShareScore;
		shareButton.LoadGFX = new GameObject("load");
		// Made with a Renderer so the button colour can be printed after the share.
		shareButton.ButtonGFX = Tinted("button");
		shareButton.SuccessGFX = new GameObject("success");
		shareButton.InfoGFX = new GameObject("info");
		shareButton.gameObject.SetActive(true);

		LevelsManager.CurrentLevel = new Level { type = LevelType.DriftBurner };
		DriftBurnerManager driftBurner = Add<DriftBurnerManager>();
		Spoot checkpoint = Add<Spoot>();
		checkpoint.sign = Tinted("sign");
		MeshSpoot sign = checkpoint.sign.AddComponent<MeshSpoot>();
		checkpoint.choragiew = Tinted("flag");
		checkpoint.transform.position = new Vector3(0f, 0f, 20f);

		// three seconds at 30 frames a second, the car driving at 10 m/s through the checkpoint
		for(int frame = 0; frame < 90; frame++)
		{
			// z = frame / 3 reaches the checkpoint's 20 m at frame 60, two seconds in, and ends
			// near 29.7 m.
			CurrentCar.transform.position = new Vector3(0f, 0f, frame / 3f);
			// Each frame runs pending Start calls, then Update, audio filters, coroutines and
			// deferred destroys.
			Engine.Frame(1f / 30f);
		}

		Console.WriteLine("config: ready " + ResourcesManager.ready + ", truck price " + ResourcesData.truckPrice.value + ", music " + ResourcesData.musicOn.value);
		// checkpoint == null uses Unity's overloaded equality, which is true once the object has
		// been destroyed.
		Console.WriteLine("checkpoint: collected " + driftBurner.collected.Count + ", sign achieved " + sign.achieved + ", removed " + (checkpoint == null));
		soundButton.OnTouch();
		Console.WriteLine("sound button: " + soundText.text + ", car muted " + garage.cars[0].carControl.GetComponent<AudioSource>().mute);
		Console.WriteLine("shop: " + shopButton.product + " at " + shopButton.price_textMesh.text + ", cash " + Score.cash);
		// IAP.purchasesGoThrough is never set here, so the stub store answers this purchase as not
		// paid.
		shopButton.OnTouch();
		Console.WriteLine("shop after the touch: cash " + Score.cash + ", paid user " + GameSettings.IS_PAID_USER);
		shareButton.OnTouch();
		// A colour that was never set reads as white from the stub Material.
		Color color = shareButton.ButtonGFX.renderer.material.color;
		Console.WriteLine("share score: " + (shareButton.SuccessGFX.activeSelf ? "shared" : "failed, button colour " + color.r + "," + color.g + "," + color.b) + ", cash " + Score.cash);
	}
}
