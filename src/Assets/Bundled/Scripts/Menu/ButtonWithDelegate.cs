/*
 * Menu button whose touch runs an assigned Action; with none assigned, a touch does nothing.
 */
using UnityEngine;
using System;

public class ButtonWithDelegate : MenuButton
{
	public Action OnTouchAction;

	public override void OnTouch()
	{
		if(OnTouchAction != null) OnTouchAction();
	}
}
