/*
 * Toggles the global sound-effects switch and writes "SOUND FX: on" or "SOUND FX: off" to this
 * object's TextMesh.
 */
using UnityEngine;

public class SoundEffectsOnOff : MenuButton {


	void OnEnable()
	{
		SetMode ();
	}

	void SetMode()
	{
		string mode = "SOUND FX: ";
		if (SoundManager.soundOn)
			mode+="on";
		if (!SoundManager.soundOn)
			mode+="off";

		GetComponent<TextMesh> ().text = mode;
	}

	public override void OnTouch ()
	{
		// The setter saves the new value and applies it to the car sounds before the label is
		// redrawn.
		SoundManager.soundOn = !SoundManager.soundOn;
		SetMode ();
	}

	
}
