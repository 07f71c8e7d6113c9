/*
 * Tracks a current index into Items, a list that subclasses may replace. Next and Previous wrap
 * around its ends.
 */
using UnityEngine;

// next / previous / current item, shared by the garage's containers
public class ItemsContainer : MonoBehaviour, IItemsContainer {

	public PlayerItem[] items;
	public int current;

	protected virtual PlayerItem[] Items
	{
		get {
			return items;
		}
	}

	public void Next()
	{
		Select ((current + 1) % Items.Length);
	}

	public void Previous()
	{
		// Adding Length keeps the value non-negative: with 3 items, current 0 gives (0 + 3 - 1) %
		// 3 = 2.
		Select ((current + Items.Length - 1) % Items.Length);
	}

	public PlayerItem GetPlayerItem()
	{
		return Items [current];
	}

	protected virtual void Select(int index)
	{
		current = index;
	}
}
