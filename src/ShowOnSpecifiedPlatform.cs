/*
 * Deactivates its object whenever it is enabled, unless type is ANDROID.
 */
using UnityEngine;


public class ShowOnSpecifiedPlatform : MonoBehaviour {

	public enum PlatformType
	{
		ANDROID,IOS,WIN
	}

	public PlatformType type;

	void OnEnable()
	{
		if (type != PlatformType.ANDROID) {
			gameObject.SetActive(false);
		}

	}
}
