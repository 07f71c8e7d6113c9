/*
 * Turns a HUD arrow toward an attractor, keeping only its yaw, and blinks the arrow's color once
 * per second.
 */
using UnityEngine;

public class SpootArrowOnHud : MonoBehaviour
{
	public GameObject attractor;
	public GameObject arrow;

	private void Start()
	{
		arrow = gameObject.transform.GetChild(0).gameObject;
	}

	private void Update()
	{
		if(attractor) transform.LookAt(attractor.transform.position);
		transform.rotation = Quaternion.Euler(new Vector3(0f, transform.rotation.eulerAngles.y, 0f));
		// The fractional part of the second selects the color: at Time.time 3.1 the fraction is
		// 0.1, which is below 0.25, so the first color shows.
		if(Time.time - (int)Time.time < 0.25f)
		{
			arrow.renderer.material.SetColor("_Color", new Color(1f, 0.019607844f, 0.05f, 0.7921569f));
		}
		else
		{
			arrow.renderer.material.SetColor("_Color", new Color(0.2f, 0.3529412f, 0.33f, 0.4f));
		}
	}
}
