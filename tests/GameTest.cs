using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new launch of the game on an empty scene; the engine and the game keep static state.
public class GameTest : IDisposable
{
	protected static readonly string Defaults = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "defaults.json"));
	private TcpListener server;

	public GameTest()
	{
		// Prefs are wiped before NewLaunch so every lazily cached value reloads from empty
		// PlayerPrefs.
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		NewLaunch();
		IAP.catalogue.Clear();
		IAP.androidPurchasedItems.Clear();
		IAP.purchasesGoThrough = false;
		Supersonic.adsAvailable = AdColony.adsAvailable = true;
		ShowAdvertManager.SomeInterestitialWasWatched = 0;
	}

	public void Dispose()
	{
		if(server != null) server.Stop();
	}

	// What a restart resets: the values read lazily from PlayerPrefs and the config's state.
	protected static void NewLaunch()
	{
		foreach(Type type in typeof(Spoot).Assembly.GetTypes())
		{
			foreach(FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			{
				// Every static non-public bool named with "inicializ" counts as a lazy-load flag;
				// open generic types are skipped because their static fields cannot be set.
				if(field.FieldType == typeof(bool) && field.Name.Contains("inicializ") && !type.ContainsGenericParameters) field.SetValue(null, false);
			}
		}
		// Looked up by name, so renaming the field breaks every test.
		typeof(ResourcesManager).GetField("objectCreated", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		ResourcesManager.ready = false;
	}

	// Serves the config on 127.0.0.1, reached through the proxy setting as the game reaches it.
	protected TcpListener Serve(string json)
	{
		server = RemoteConfigServer.Start(0, json);
		// Port 0 picks a free port; the proxy is process-wide and stays set after this test.
		HttpClient.DefaultProxy = new WebProxy("http://" + server.LocalEndpoint);
		return server;
	}

	protected static T Add<T>(bool active = true) where T : Component, new()
	{
		GameObject go = new GameObject(typeof(T).Name);
		// Set before AddComponent, so with active false the component is not enabled until the
		// caller activates it after wiring its fields.
		go.SetActive(active);
		return go.AddComponent<T>();
	}

	protected static GameObject Tinted(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Renderer>();
		return go;
	}

	protected static void Frames(int count, float deltaTime = 0.1f)
	{
		for(int i = 0; i < count; i++) Engine.Frame(deltaTime);
	}

	protected static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	// Three cars, each with its sound; the first is owned.
	protected static CarsContainer Garage()
	{
		CarsContainer garage = Add<CarsContainer>();
		garage.cars = new Car[3];
		for(int i = 0; i < 3; i++)
		{
			GameObject car = new GameObject("car" + i);
			car.AddComponent<CarSound>();
			car.AddComponent<AudioSource>();
			garage.cars[i] = new Car { carControl = car, possesion = i == 0, price = 10000 * i };
		}
		return garage;
	}

	protected static SoundManager Sound()
	{
		SoundManager sound = Add<SoundManager>(false);
		sound.Checkpoint_source = Add<AudioSource>();
		sound.BackgroundMusic = Add<AudioSource>();
		sound.gameObject.SetActive(true);
		return sound;
	}
}
