/*
 * Each Refresh writes its item's price into the sibling TextMesh.
 */
using UnityEngine;

public class BuyListener : MonoBehaviour {

	public PlayerItem item;

	public void Refresh()
	{
		GetComponent<TextMesh> ().text = item.price.ToString ();
	}
}
