/*
 * Singleton holding which GameplayMode, NORMAL or TIME_ATACK, is being played.
 */
using UnityEngine;

public class GameplayManager : SingletonBehaviour<GameplayManager>
{
	public enum GameplayMode { NORMAL, TIME_ATACK }

	public GameplayMode type;
}
