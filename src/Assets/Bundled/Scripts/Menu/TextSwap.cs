/*
 * Replaces the text of the TextMesh on the same GameObject.
 */
using UnityEngine;

public class TextSwap : MonoBehaviour
{
	public void Swap(string text)
	{
		GetComponent<TextMesh>().text = text;
	}
}
