using System;

public static class GlobalData
{
	public static int currentLevel = 1;

	/// <summary>
	/// Levels fought against a dragon, and those of them with two bosses.
	/// </summary>
	public static int[] dragonLevels = { 20, 40, 60, 80, 100, 150, 200, 250, 300 };
	public static int[] dragonDoubleBossLevels = { 100, 200, 300 };

	/// <summary>
	/// 0 means the current level.
	/// </summary>
	public static bool IsDragonLevel(int level)
	{
		return Array.IndexOf(dragonLevels, level == 0 ? currentLevel : level) >= 0;
	}

	public static bool IsDragonDoubleBossLevel(int level)
	{
		return Array.IndexOf(dragonDoubleBossLevels, level == 0 ? currentLevel : level) >= 0;
	}
}
