/*
 * Edit-time tool that, on Start, randomly swaps level content among levels 51 to 1900 in batches
 * of 50. For each batch, FixIt pairs every level that is not a double-boss level with a donor from
 * a shuffled copy. It then rewrites that level's config CSV line and level text file with the
 * donor's, renumbered as the level itself. With isDryRun set it only logs the plan.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class EditorLevelShuffle : MonoBehaviour
{
	private static string FOLDER = "/Bubble Shooter Original/Resources/MapData/";
	private static string CONFIG_FILE = FOLDER + "GameLevelsConfig.csv";
	private static string LEVEL_FILE_PRE = FOLDER + "Levels/config_level_data_{0}.txt";

	public bool isDryRun = true;
	private int minLevel = 51;

	private int maxLevel = 1900;

	private int batchSize = 50;
	private void Awake()
	{
		// Paths are rebuilt under Application.dataPath here, before Start reads or writes any
		// file.
		FOLDER = Application.dataPath + "/Bubble Shooter Original/Resources/MapData/";
		CONFIG_FILE = FOLDER + "GameLevelsConfig.csv";
		LEVEL_FILE_PRE = FOLDER + "Levels/config_level_data_{0}.txt";
	}

	private void Start()
	{
		int batchStart = minLevel;
		while (batchStart <= maxLevel)
		{
			// Batches run 51 to 100, 101 to 150, and so on up to 1851 to 1900; a batch holding a
			// single level is skipped since there is nothing to swap.
			int batchEnd = Mathf.Min(batchStart + batchSize - 1, maxLevel);
			if (batchStart < batchEnd)
			{
				FixIt(batchStart, batchEnd);
			}
			batchStart = batchEnd + 1;
		}
		Debug.LogWarning("---- Done -----");
	}

	private int GetLevel(string line)
	{
		try
		{
			// The level number is the first comma-separated field; the header or any unparsable
			// line maps to 0, which FixIt never processes.
			return int.Parse(line.Split(",".ToCharArray())[0]);
		}
		catch (Exception)
		{
			Debug.LogWarning("Cannot find level: " + line);
			return 0;
		}
	}

	private void FixIt(int start, int end)
	{
		List<int> levels = new List<int>();
		for (int i = start; i <= end; i++)
		{
			if (i > 0 && !GlobalData.IsDragonDoubleBossLevel(i))
			{
				levels.Add(i);
			}
		}
		List<int> shuffledLevels = new List<int>(levels);
		shuffledLevels.Shuffle();
		Debug.LogWarning("Shuffling [" + start + " , " + end + "]  = " + levels.ToWelrinorString());
		Dictionary<int, int> levelShuffleMap = new Dictionary<int, int>();
		for (int j = 0; j < levels.Count; j++)
		{
			levelShuffleMap[levels[j]] = shuffledLevels[j];
		}
		Debug.LogWarning(levelShuffleMap.ToWelrinorString());
		string[] configLines = File.ReadAllLines(CONFIG_FILE);
		Dictionary<int, string> configLineByLevel = new Dictionary<int, string>();
		for (int k = 1; k < configLines.Length; k++)
		{
			configLineByLevel[GetLevel(configLines[k])] = configLines[k];
		}
		Dictionary<int, string> levelFiles = new Dictionary<int, string>();
		for (int level = start; level <= end; level++)
		{
			// The config lines and all level files of the batch are read before any write, so a
			// level overwritten earlier still supplies its original content when it is a donor
			// later.
			levelFiles.Add(level, File.ReadAllText(string.Format(LEVEL_FILE_PRE, level)));
		}
		string[] newConfigLines = configLines.Clone() as string[];
		for (int m = 1; m < newConfigLines.Length; m++)
		{
			int level = GetLevel(newConfigLines[m]);
			if (level <= 0 || start > level || level > end || GlobalData.IsDragonDoubleBossLevel(level))
			{
				continue;
			}
			Debug.Log(" [" + level + "] Processing level: " + newConfigLines[m]);
			if (!levelShuffleMap.ContainsKey(level))
			{
				Debug.LogError("Cannot find level in levelShuffleMap: " + level);
			}
			int donorLevel = levelShuffleMap[level];
			if (donorLevel == level)
			{
				continue;
			}
			Debug.Log("Replacing Level [" + level + "] with [" + donorLevel + "]");
			if (!configLineByLevel.ContainsKey(donorLevel))
			{
				Debug.LogError("Cannot find level in existing config: " + donorLevel);
			}
			newConfigLines[m] = configLineByLevel[donorLevel];
			if (!newConfigLines[m].StartsWith(donorLevel.ToString()))
			{
				Debug.LogError("Newline = " + newConfigLines[m] + " must start with : " + donorLevel);
			}
			newConfigLines[m] = level + newConfigLines[m].Substring(donorLevel.ToString().Length);
			if (!isDryRun)
			{
				File.WriteAllText(string.Format(LEVEL_FILE_PRE, level), levelFiles[donorLevel]);
			}
		}
		if (!isDryRun)
		{
			File.WriteAllLines(CONFIG_FILE, newConfigLines);
		}
	}
}
