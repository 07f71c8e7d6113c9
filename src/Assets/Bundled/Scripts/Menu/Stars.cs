/*
 * Shows the first count stars of the array and hides the rest; with five stars, Setup(2) shows
 * two.
 */
using UnityEngine;

public class Stars : MonoBehaviour
{
	public GameObject[] stars;

	public void Setup(int count)
	{
		int index = 0;
		foreach(GameObject star in stars)
		{
			star.SetActive(index++ < count);
		}
	}
}
