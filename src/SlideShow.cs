/*
 * Shows one object of SlideShowObjects at a time and moves to the next every timeStep seconds.
 */
using UnityEngine;

public class SlideShow : MonoBehaviour {

	public GameObject[] SlideShowObjects;
	float time;
	int current;

	public float timeStep = 2f;

	void OnEnable()
	{
		// A random negative start delays the first switch by up to 1.5 seconds beyond timeStep.
		time = -Random.value * 1.5f;

		for (int i = 0; i < SlideShowObjects.Length; i++) {
			SlideShowObjects[i].gameObject.SetActive( i == current);
		}
	}


	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;

		if (time > timeStep) {
			time = 0;

			// The index wraps around: with 3 objects, index 2 moves to 0.
			current = ++current % SlideShowObjects.Length;


			// Re-running OnEnable applies the new visibility and also draws a fresh random delay.
			OnEnable();
		}
		
	}
}
