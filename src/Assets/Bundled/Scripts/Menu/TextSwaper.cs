/*
 * Cycles a menu button's text through swapStrings on each touch. Subclasses can set the starting
 * id and react after each step.
 */
using UnityEngine;

public class TextSwaper : MenuButton
{
	public string[] swapStrings;
	protected int id;

	private void Start()
	{
		SetUpStartSwap();
		UpdateSwap();
	}

	public virtual void SetUpStartSwap()
	{
	}

	private void UpdateSwap()
	{
		GetComponent<TextSwap>().Swap(swapStrings[id]);
	}

	public virtual void OnIter()
	{
	}

	private void IterId()
	{
		// The index wraps around: with three strings, id 2 becomes 0.
		id = (id + 1) % swapStrings.Length;
		UpdateSwap();
		OnIter();
	}

	public override void OnTouch()
	{
		IterId();
	}
}
