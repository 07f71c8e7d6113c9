/*
 * Each frame sets the bar's width to thirty times the current spin points, so 0.5 gives 15.
 */
using UnityEngine;

public class SpinBar : MonoBehaviour
{
	private void Update()
	{
		transform.localScale = new Vector3(DriftOutput.currentSpinPoint * 30f, 1f, 1f);
	}
}
