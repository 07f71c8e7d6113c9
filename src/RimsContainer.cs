/*
 * Rim chooser whose size steps within 0 to maxSize. It also keeps a static AllRims flag, read from
 * PlayerPrefsX only once.
 */
using UnityEngine;

public class RimsContainer : ItemsContainer {

	public int size;
	public int maxSize = 2;

	private static bool inicialized_AllRims = false;
	private static bool _AllRims;

	public static bool AllRims
	{
		get {
			if (!inicialized_AllRims)
			{
				_AllRims = PlayerPrefsX.GetBool("all_rims", false);
				inicialized_AllRims = true;
			}
			return _AllRims;
		}
		set {
			_AllRims = value;
			PlayerPrefsX.SetBool("all_rims", value);
			inicialized_AllRims = true;
		}
	}

	public void NextSize()
	{
		// With maxSize 2, NextSize from 2 stays 2, and PreviousSize from 0 stays 0.
		size = Mathf.Clamp (size + 1, 0, maxSize);
	}

	public void PreviousSize()
	{
		size = Mathf.Clamp (size - 1, 0, maxSize);
	}
}
