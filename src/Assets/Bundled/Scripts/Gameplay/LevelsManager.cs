/// <summary>
/// Level kinds; LevelsManager.CurrentLevel holds the current one statically and is null until set.
/// </summary>
public enum LevelType
{
	Normal,
	DriftBurner,
	Tutorial
}

public class Level
{
	public LevelType type;
}

public class LevelsManager
{
	public static Level CurrentLevel;
}
