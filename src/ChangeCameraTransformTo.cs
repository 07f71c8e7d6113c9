/*
 * Snaps the main camera to this object's position and rotation.
 */
using UnityEngine;

public class ChangeCameraTransformTo : MonoBehaviour {

	public void Change()
	{
		Camera.main.transform.position = transform.position;
		Camera.main.transform.rotation = transform.rotation;
	}
}
