/*
 * Declares the game's remotely tunable settings as static typed wrappers, each with a built-in
 * default, a local storage name and a remote key. InitializeStuff creates the wrappers, and each
 * constructor registers itself in its type's static allResources list. A wrapper's value is read
 * lazily from PlayerPrefs under prefix plus its storage name, falling back to the default, so a
 * value saved in an earlier session wins over the default. When remote data arrives, the ReadAll
 * methods walk each list, overwrite every wrapper whose key is present, clamp numbers to their
 * range, and save the result for later sessions.
 */
using UnityEngine;
using System.Globalization;
using System.Collections.Generic;

/// <summary>
/// All the static fields stay null until InitializeStuff runs, so reading any of them before that
/// throws NullReferenceException.
/// </summary>
public class ResourcesData : SingletonBehaviour<ResourcesData>
{
    public static Resource_Bool moreGamesOn; 
    public static Resource_Int driftTrucksExtraCashX;
    public static Resource_Bool musicOn;
    public static Resource_Int summaryInterestitialInverval;
	public static Resource_Int summaryInterestitialStart;
	public static Resource_Int onStartInterestitialInverval;
	public static Resource_Int onStartInterestitialStart;
    public static Resource_Bool freemoto;
    public static Resource_Float vungleProbability;
    public static Resource_Bool videoAccessChecking;
	public static Resource_Float videoAccessWaitOnLoadTime;
	public static Resource_Int secondFreeCashAmount;
	public static Resource_Int thirdFreeCashAmount;
	public static Resource_Int firstFreeCashAmount;
	public static Resource_Int freeCashParmA;
	public static Resource_Int freeCashParmB;
	public static Resource_Int freeCashParmC;
	public static Resource_Int truckPrice;
	public static Resource_Int cash_for_unlock_next_season;
	public static Resource_Int unlockNextSeasonInfo;
	public static Resource_Float truckPromotionStartMax;
	public static Resource_Float truckPromotionStartMin;
	public static Resource_Int truckPromotionDuration;
	public static Resource_Int truckPromotionInterval;
	public static Resource_Int moreGamesButtonMinSession;
	public static Resource_Int newGameMinSession;
	public static Resource_Float moreGamesButtonProbability;
	public static Resource_Float levelTimeReductionPow;
	public static Resource_Float levelTimeReductionMul;
	public static Resource_Float scoreScale;
	public static Resource_Float cashMultiply;
	public static Resource_Float cashMultiply2;
	public static Resource_Bool halloween;



	/// <summary>
	/// Prepended to every storage name, so the local key for truckPrice is
	/// "ResourcesData_truckPrice".
	/// </summary>
	protected static readonly string prefix = "ResourcesData_";

	/// <summary>
	/// Every call builds new wrappers and appends them to the lists, so it is meant to run once per
	/// process; ResourcesManager.Awake calls it only for the first surviving instance. Storage
	/// names and remote keys differ for some entries, for example freeCashParmA is stored as
	/// "firstFreeCashParmA" but matched remotely as "free_cash_parm_a".
	/// </summary>
	protected void InitializeStuff()
	{
		moreGamesOn = new Resource_Bool(false, "driftTrucksMoreGamesOn", "driftTrucksMoreGamesOn");
		driftTrucksExtraCashX = new Resource_Int(5, "driftTrucksExtraCashX", "driftTrucksExtraCashX");
		musicOn = new Resource_Bool(true, "musicOn", "musicOn");
		summaryInterestitialInverval = new Resource_Int(3, "summaryInterestitialInverval_", "summary_interestitial_inverval_1.1.9");
		summaryInterestitialStart = new Resource_Int(2, "summaryInterestitialStart_", "summary_interestitial_start_1.1.9");
		onStartInterestitialInverval = new Resource_Int(3, "onStartInterestitialInverval_", "on_start_interestitial_inverval");
		onStartInterestitialStart = new Resource_Int(2, "onStartInterestitialStart_", "on_start_interestitial_start");
		freemoto = new Resource_Bool(false, "freemoto", "free_moto");
        vungleProbability = new Resource_Float(0.05f, "vungleProbability", "vungle");
        videoAccessChecking = new Resource_Bool(false, "videoAccessChecking", "video_access_checking");
        videoAccessWaitOnLoadTime = new Resource_Float(6f, "videoAccessWaitOnLoadTime", "video_access_wait_on_load_time");
        secondFreeCashAmount = new Resource_Int(250, "secondFreeCashAmount", "second_free_cash_amount");
        thirdFreeCashAmount = new Resource_Int(100, "thirdFreeCashAmount", "third_free_cash_amount");
        firstFreeCashAmount = new Resource_Int(500, "firstFreeCashAmount", "first_free_cash_amount");
        freeCashParmA = new Resource_Int(20, "firstFreeCashParmA", "free_cash_parm_a");
        freeCashParmB = new Resource_Int(3, "firstFreeCashParmB", "free_cash_parm_b");
        freeCashParmC = new Resource_Int(31, "firstFreeCashParmC", "free_cash_parm_c");
        truckPrice = new Resource_Int(60000, "truckPrice", "truck_price");
		cash_for_unlock_next_season = new Resource_Int(10000, "cashForUnlockNextSeason", "cash_for_unlock_next_season");
		unlockNextSeasonInfo = new Resource_Int(60000, "unlockNextSeasonInfo", "unlock_next_season_info");
		truckPromotionStartMax = new Resource_Float(18f, "truckPromotionStartMax", "truck_promotion_start_max");
		truckPromotionStartMin = new Resource_Float(12f, "truckPromotionStartMin", "truck_promotion_start_min");
		truckPromotionDuration = new Resource_Int(12, "truckPromotionDuration", "truck_promotion_duration");
		truckPromotionInterval = new Resource_Int(12, "truckPromotionInterval", "truck_promotion_interval");
        moreGamesButtonProbability = new Resource_Float(0.005f, "moreGamesProbability", "upsight_more_games_button_probability");
        moreGamesButtonMinSession = new Resource_Int(300, "moreGamesMinSession", "upsight_more_games_button_min_session");
		newGameMinSession = new Resource_Int(300, "newGameMinSession", "new_game_min_session");
		levelTimeReductionPow = new Resource_Float(1.3f, "levelTimeReductionPow", "level_time_reduction_pow");
		levelTimeReductionMul = new Resource_Float(0.2f, "levelTimeReductionMul", "level_time_reduction_mul");
		// The only wrapper with a custom range: a remote "50" is stored as 10 and "0" as 0.01,
		// while the 0.8 default itself is never clamped.
		scoreScale = new Resource_Float(0.8f, "scoreScale", "score_scale", 0.01f, 10f);
		cashMultiply = new Resource_Float(1f, "cashMultiply", "cash_multiply");
		cashMultiply2 = new Resource_Float(1f, "cashMultiply2", "cash_multiply_2");
		halloween = new Resource_Bool(false, "halloween", "halloween");
    } 

	public class Resource_Bool
    {
		private bool _value;
		public string preffsName;
		public string key;
        /// <summary>
        /// False until the first get or set; after that the getter returns _value and never rereads
        /// PlayerPrefs.
        /// </summary>
        private bool inicialized = false;
		public static List<Resource_Bool> allResources = new List<Resource_Bool>();

        public bool value
        {
            get
            {
                if (!inicialized)
                {
					// Example: musicOn defaults to true, but if an earlier session stored false,
					// this first read returns false.
					_value = PlayerPrefsX.GetBool(prefix + preffsName, _value);
                    inicialized = true;
                }

                return _value;
            }
			// Writes through to PlayerPrefs at once and marks the wrapper loaded, so a later get
			// returns this value without reading storage.
			set
			{
				_value = value;
				PlayerPrefsX.SetBool(prefix + preffsName, value );
				inicialized = true;
			}
        }

		/// <summary>
		/// Registration in allResources happens on every construction, so each instance stays in
		/// the list and receives ReadAll updates for as long as the list lives.
		/// </summary>
		public Resource_Bool(bool defaultValue, string preffsName, string key)
		{
			_value = defaultValue;
			this.key = key;
			this.preffsName = preffsName;

			allResources.Add(this);
		}

		/// <summary>
		/// Keys absent from the remote data leave the current value and storage untouched.
		/// Convert.ToBoolean accepts "true" or "false" in any case; other text such as "1" throws
		/// FormatException, which stops ReadAll before the remaining wrappers.
		/// </summary>
		private void ReadFromString(Dictionary<string, string> json)
		{
			if (json.ContainsKey(key))
			{
				value = System.Convert.ToBoolean(json[key]);
			}
		}

		/// <summary>
		/// Iterates in registration order, which for these wrappers is the order of
		/// InitializeStuff.
		/// </summary>
		public static void ReadAll(Dictionary<string, string> json)
		{
			foreach (var resource in allResources)
			{
				resource.ReadFromString(json);
			}
		}
    }

	public class Resource_Int
	{
		private int max_value;
		private int min_value;
		private int _value;
		public string preffsName;
		public string key;
		private bool inicialized = false;
		public static List<Resource_Int> allResources = new List<Resource_Int>();

		public int value
		{
			get
			{
				if (!inicialized)
				{
					_value = PlayerPrefs.GetInt(prefix + preffsName, _value);
					inicialized = true;
				}
				
				return _value;
			}
			set
			{
				_value = value;
				PlayerPrefs.SetInt(prefix + preffsName, value );
				inicialized = true;
			}
		}

		/// <summary>
		/// min and max default to -100000 and 200000; they limit only remote values, not the
		/// default or a value assigned through value.
		/// </summary>
		public Resource_Int(int defaultValue, string preffsName, string key, int min = -100000, int max = 200000)
		{
			_value = defaultValue;
			this.key = key;
			this.preffsName = preffsName;
			this.max_value = max;
			this.min_value = min;

			allResources.Add(this);
		}

		private void ReadFromString(Dictionary<string, string> json)
		{
			if (json.ContainsKey(key))
			{
				// Example: a remote "250000" for truckPrice is clamped to 200000 and saved.
				// Convert.ToInt32 uses the current culture and accepts only integers, so "1.5"
				// throws FormatException.
				var rawValue = System.Convert.ToInt32(json[key]);

				value = Mathf.Clamp(rawValue, min_value, max_value);
			}
		}

		public static void ReadAll(Dictionary<string, string> json)
		{
			foreach (var resource in allResources)
			{
				resource.ReadFromString(json);
			}
		}
	}

	public class Resource_Float
	{
		private float max_value;
		private float min_value;
		private float _value;
		public string preffsName;
		public string key;
		private bool inicialized = false;
		public static List<Resource_Float> allResources = new List<Resource_Float>();
		
		public float value
		{
			get
			{
				if (!inicialized)
				{
					_value = PlayerPrefs.GetFloat(prefix + preffsName, _value);
					inicialized = true;
				}
				
				return _value;
			}
			// Protected, so only this class and its subclasses can assign; here only
			// ReadFromString does, from remote data.
			protected set
			{
				_value = value;
				PlayerPrefs.SetFloat(prefix + preffsName, value );
				inicialized = true;
			}
		}

		/// <summary>
		/// Range defaults to -1000 to 1000; scoreScale passes its own.
		/// </summary>
		public Resource_Float(float defaultValue, string preffsName, string key, float min = -1000, float max = 1000)
		{
			_value = defaultValue;
			this.key = key;
			this.preffsName = preffsName;
			this.min_value = min;
			this.max_value = max;

			allResources.Add(this);
		}

		private void ReadFromString(Dictionary<string, string> json)
		{
			if (json.ContainsKey(key))
			{
				// InvariantCulture makes "0.05" read as 0.05 even on devices whose locale uses a
				// comma decimal separator; a remote "2000" would clamp to 1000.
				var rawValue = System.Convert.ToSingle(json[key], CultureInfo.InvariantCulture);
				
				value = Mathf.Clamp(rawValue, min_value, max_value);
			}
		}
		
		public static void ReadAll(Dictionary<string, string> json)
		{
			foreach (var resource in allResources)
			{
				resource.ReadFromString(json);
			}
		}
	}

	/// <summary>
	/// Same lazy-load and write-through pattern as the other wrappers, without a range; remote text
	/// is stored as is.
	/// </summary>
	public class Resource_String
	{
		private string _value;
		public string preffsName;
		public string key;
		private bool inicialized = false;
		public static List<Resource_String> allResources = new List<Resource_String>();
		
		public string value
		{
			get
			{
				if (!inicialized)
				{
					_value = PlayerPrefs.GetString(prefix + preffsName, _value);
					inicialized = true;
				}
				
				return _value;
			}
			set
			{
				_value = value;
				PlayerPrefs.SetString(prefix + preffsName, value );
				inicialized = true;
			}
		}
		
		public Resource_String(string defaultValue, string preffsName, string key)
		{
			_value = defaultValue;
			this.key = key;
			this.preffsName = preffsName;
			
			allResources.Add(this);
		}

		private void ReadFromString(Dictionary<string, string> json)
		{
			if (json.ContainsKey(key))
			{
				value = json[key];
			}
		}
		
		public static void ReadAll(Dictionary<string, string> json)
		{
			foreach (var resource in allResources)
			{
				resource.ReadFromString(json);
			}
		}
	}
}
