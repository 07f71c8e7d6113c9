/*
 * Switch mutes this car's AudioSource exactly when the shared static active flag is false.
 */
using UnityEngine;

public class CarSound : MonoBehaviour {

	public static bool setuped;
	public static bool active;

	public void Switch()
	{
		GetComponent<AudioSource> ().mute = !active;
	}
}
