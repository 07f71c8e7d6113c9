using UnityEngine;

[ExecuteInEditMode]
public class Snap : MonoBehaviour {

	/// <summary>
	/// Vertical local offset from snap0 to snap1; negative when snap1 sits lower.
	/// </summary>
	public float distance {
		get {
			return snap1.transform.localPosition.y - snap0.transform.localPosition.y;
		}
	}

	public Transform snap0;
	public Transform snap1;

	// Update is called once per frame
	void Update () {
	
	}
}
