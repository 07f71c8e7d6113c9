/*
 * Downloads remote settings once per run and feeds them into the ResourcesData wrappers. Awake
 * keeps the first instance across scene loads and creates the wrappers; Start fetches the URL, and
 * on success GetData flattens the "defaults" list into a key-to-value map, hands it to every
 * wrapper type, sets ready and raises OnResourcesUpdated. Two persisted flags report a first
 * session and any finished download.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Descarga un json de datos y los guarda para que puedan ser usados.
/// </summary>
public class ResourcesManager : ResourcesData
{
    private static bool objectCreated = false;
    private string url = "http://remote-config.example/getdata";
	
	/// <summary>
	/// Starts as an empty delegate so it can be invoked with no subscribers; it fires only after a
	/// successful download.
	/// </summary>
	public static System.Action OnResourcesUpdated = delegate { };
	public static bool ready = false;
	
	private static bool _ready_first_inicialization = false;
	private static bool _rfi_inicializad = false;
	/// <summary>
	/// True only in the first session that reads it: the first read loads the stored flag,
	/// defaulting to true, and immediately stores false; later reads in that session return the
	/// cached result.
	/// </summary>
	public static bool first_inicialization
	{
		get
		{
			if (!_fi_inicialized)
			{
				_first_inicialization = PlayerPrefsX.GetBool(prefix + "first_inicialization", true);
				PlayerPrefsX.SetBool(prefix + "first_inicialization", false);

				_fi_inicialized = true;
			}
			
			return _first_inicialization;
		}
	}
	/// <summary>
	/// if ready is true, then is not first inicialization. if first_inicialization is true, then is first inicialization.
	/// </summary>
	public static bool ready_first_inicialization
	{
		// False until ready is true in some session; the first read after that persists true, so
		// later sessions return true even before their own download finishes.
		get
		{
			if (!_rfi_inicializad)
			{
				_ready_first_inicialization = PlayerPrefsX.GetBool(prefix + "ready_first_inicialization", false);
				_rfi_inicializad = true;
			}

			if (!_ready_first_inicialization && ready)
			{
				_ready_first_inicialization = true;
				PlayerPrefsX.SetBool(prefix + "ready_first_inicialization", true);
			}
			
			return _ready_first_inicialization;
		}
	}

	private static bool _first_inicialization = true;
	private static bool _fi_inicialized = false;
	public bool showDebug;

    void Awake()
    {
        if (!objectCreated)
        {
            instance = this;
            objectCreated = true;
            DontDestroyOnLoad(gameObject);

            InitializeStuff();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(GetData());
    }

    IEnumerator GetData()
    {
		var www = new WWW(url);
        yield return www;

        // On a network error ready stays false and OnResourcesUpdated never fires this run;
        // wrappers keep stored or default values.
        if (www.error != null)
        {
            if(showDebug) Debug.Log("Remote Data Manager ERROR: " + www.error);
        }
        else
        {
            Dictionary<string, object> result = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;

            if (result.ContainsKey("defaults"))
            {
                var deserializeDefaults = DeserializeDefaults((List<object>)result["defaults"]);
                Resource_Bool.ReadAll(deserializeDefaults);
                Resource_Int.ReadAll(deserializeDefaults);
                Resource_String.ReadAll(deserializeDefaults);
                Resource_Float.ReadAll(deserializeDefaults);
            }

			// Set even when the response has no "defaults" entry.
			ready = true;
			if (OnResourcesUpdated != null) OnResourcesUpdated();
        }
    }

    private Dictionary<string, string> DeserializeDefaults(List<object> rawData)
    {
        Dictionary<string, string> outputData = new Dictionary<string, string>();

        foreach (Dictionary<string, object> dictionaryObject in rawData)
        {
            // Takes each element's entries in pairs: the value of entry i is the setting key and
            // the value of entry i+1 its value, so {"key":"truck_price","value":"75000"} yields
            // truck_price to "75000", relying on the order the parsed entries enumerate. An odd
            // entry count makes ElementAt(i + 1) throw ArgumentOutOfRangeException; a key repeated
            // across elements makes Add throw ArgumentException.
            for (int i = 0; i < dictionaryObject.Count; i += 2)
            {
                outputData.Add(dictionaryObject.ElementAt(i).Value.ToString(), dictionaryObject.ElementAt(i + 1).Value.ToString());
            }
        }

        return outputData;
    }

    private List<Dictionary<string, string>> Deserialize(List<object> inputData)
    {
        List<Dictionary<string, string>> outputData = new List<Dictionary<string, string>>();

        foreach (Dictionary<string, object> dictionaryObject in inputData)
        {
            Dictionary<string, string> outputDictionary = new Dictionary<string, string>();

            for (int i = 0; i < dictionaryObject.Count; i++)
            {
                outputDictionary.Add(dictionaryObject.ElementAt(i).Key, dictionaryObject.ElementAt(i).Value.ToString());
            }

            outputData.Add(outputDictionary);
        }

        //debug
        if (showDebug)
        {
            foreach (Dictionary<string, string> dictionary in outputData)
            {
                foreach (KeyValuePair<string, string> pair in dictionary)
                {
                    Debug.Log(pair.Key + " : " + pair.Value);
                }
            }
        }
        //debug

        return outputData;
    }
}
