/*
 * Holds the ExtraFeeForUnlock flag, false until stored, cached in a static after its first read
 * from PlayerPrefsX and written through on every set.
 */
using UnityEngine;

public class Season {

	private static bool inicialized_ExtraFeeForUnlock = false;
	private static bool _ExtraFeeForUnlock;

	public static bool ExtraFeeForUnlock
	{
		get {
			if (!inicialized_ExtraFeeForUnlock)
			{
				_ExtraFeeForUnlock = PlayerPrefsX.GetBool("extra_fee_for_unlock", false);
				inicialized_ExtraFeeForUnlock = true;
			}
			return _ExtraFeeForUnlock;
		}
		set {
			_ExtraFeeForUnlock = value;
			PlayerPrefsX.SetBool("extra_fee_for_unlock", value);
			inicialized_ExtraFeeForUnlock = true;
		}
	}
}
