/*
 * Holds one static spin value, shared by all code and not per instance.
 */
using UnityEngine;

public class DriftOutput : MonoBehaviour
{
	public static float currentSpinPoint;
}
