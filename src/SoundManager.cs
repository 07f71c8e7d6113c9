/*
 * Holds the music and sound-effect switches as statics. Each is read from PlayerPrefs on first
 * access and saved again on every set. Stored ints are inverted: 0 means on and 1 means off. Awake
 * applies both settings, and each setter reapplies its own to the background music or to every
 * car's CarSound. The nested Play class raises the checkpoint sound's pitch on each checkpoint,
 * and Update eases that boost back toward zero.
 */
using UnityEngine;

public class SoundManager : SingletonBehaviour<SoundManager> {

	public AudioSource Checkpoint_source;
	public AudioSource BackgroundMusic;

	private static bool inicialized_musicOn = false;
	private static bool inicialized_soundOn = false;
	
	private static bool _musicOn;
	
	private static bool _soundOn;

	
	public static bool musicOn
	{
		get {
			if (!inicialized_musicOn)
			{
				// With no saved key, a true ResourcesData.musicOn gives a stored default of 0,
				// which reads as on.
				_musicOn = (PlayerPrefs.GetInt("music_on",ResourcesData.musicOn.value?0:1) == 0);
				inicialized_musicOn = true;
			}
			return _musicOn;
		}
		set {
			_musicOn = value;
			PlayerPrefs.SetInt("music_on",value?0:1);

			SetupMusic();
		}
	}
	
	public static bool soundOn
	{
		get
		{
			if (!inicialized_soundOn)
			{
				// With no saved key, the default of 0 means sound effects start on.
				_soundOn = (PlayerPrefs.GetInt("sound_on",0) == 0);
				inicialized_soundOn = true;
			}
			return _soundOn;
		}
		set
		{
			_soundOn = value;
			PlayerPrefs.SetInt("sound_on",value?0:1);

			SetupSoundFX();
		}
	}

	void Awake()
	{
		CarSound.setuped = true;  
		SetupSoundFX();
		SetupMusic();
	}
	
	public static void SetupSoundFX()
	{
		if (soundOn) {
				CarSound.active = true;
		} else {
			CarSound.active = false;
		}
		
		// mute all CarSound components
		foreach (Car c in SingletonBehaviour<CarsContainer>.Instance.cars) {
			c.carControl.gameObject.GetComponent<CarSound>().Switch();
		}
	}

	public static void SetupMusic()
	{
		if (musicOn) {
			SingletonBehaviour<SoundManager>.Instance.BackgroundMusic.mute = false;
			SingletonBehaviour<SoundManager>.Instance.BackgroundMusic.Play();
		} else 
		{
			SingletonBehaviour<SoundManager>.Instance.BackgroundMusic.mute = true;
		}
	}

	void Update () {
		// Lerping by deltaTime moves the boost a frame's share of the way toward 0; at 60 fps that
		// is about 1/60 of the gap per frame.
		SoundManager.Play.CheckPointLerp = Mathf.Lerp (SoundManager.Play.CheckPointLerp,0f,Time.deltaTime);
	}




	public class Play
	{ 

		public static float CheckPointLerp = 1;

		public static void Checkpoint()
		{
			if (!soundOn)
				return;

			// Each checkpoint adds 0.1 before the pitch is set, so a boost of 0.5 becomes 0.6 and
			// the pitch 1.6. Checkpoints in quick succession climb higher before Update eases the
			// boost back.
			CheckPointLerp += 0.1f;
			SingletonBehaviour<SoundManager>.Instance.Checkpoint_source.pitch = 1f+CheckPointLerp;

			SingletonBehaviour<SoundManager>.Instance.Checkpoint_source.Play();
		}
	}

}
