using UnityEngine;

// A touch on a button calls OnTouch.
public class MenuButton : MonoBehaviour
{
	public virtual void OnTouch()
	{
	}
}
