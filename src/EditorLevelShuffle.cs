using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Shuffles level order within each batch and skips double-boss levels. With isDryRun set it only
/// logs.
/// </summary>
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
		// Awake rebuilds the paths under Application.dataPath. Start relies on these absolute
		// paths.
		FOLDER = Application.dataPath + "/Bubble Shooter Original/Resources/MapData/";
		CONFIG_FILE = FOLDER + "GameLevelsConfig.csv";
		LEVEL_FILE_PRE = FOLDER + "Levels/config_level_data_{0}.txt";
	}

	private void Start()
	{
		int num = minLevel;
		while (num <= maxLevel)
		{
			// From 51 to 1900 in steps of 50 this gives 37 batches, 51–100 up to 1851–1900. A
			// one-level batch is skipped.
			int num2 = Mathf.Min(num + batchSize - 1, maxLevel);
			if (num < num2)
			{
				FixIt(num, num2);
			}
			num = num2 + 1;
		}
		Debug.LogWarning("---- Done -----");
	}

	private int GetLevel(string line)
	{
		try
		{
			return int.Parse(line.Split(",".ToCharArray())[0]);
		}
		catch (Exception)
		{
			Debug.LogWarning("Cannot find level: " + line);
			// Unparsable lines map to level 0, which the loop below skips.
			return 0;
		}
	}

	private void FixIt(int start, int end)
	{
		List<int> list = new List<int>();
		for (int i = start; i <= end; i++)
		{
			if (i > 0 && !GlobalData.IsDragonDoubleBossLevel(i))
			{
				list.Add(i);
			}
		}
		List<int> list2 = new List<int>(list);
		list2.Shuffle();
		Debug.LogWarning("Shuffling [" + start + " , " + end + "]  = " + list.ToWelrinorString());
		Dictionary<int, int> dictionary = new Dictionary<int, int>();
		for (int j = 0; j < list.Count; j++)
		{
			dictionary[list[j]] = list2[j];
		}
		Debug.LogWarning(dictionary.ToWelrinorString());
		string[] array = File.ReadAllLines(CONFIG_FILE);
		Dictionary<int, string> dictionary2 = new Dictionary<int, string>();
		// Starts at 1 to skip the header row.
		for (int k = 1; k < array.Length; k++)
		{
			dictionary2[GetLevel(array[k])] = array[k];
		}
		Dictionary<int, string> dictionary3 = new Dictionary<int, string>();
		for (int l = start; l <= end; l++)
		{
			// All files in the range are read before any write, so every swap copies original
			// contents.
			dictionary3.Add(l, File.ReadAllText(string.Format(LEVEL_FILE_PRE, l)));
		}
		// Lines are replaced from the untouched original config, never from already rewritten
		// lines.
		string[] array2 = array.Clone() as string[];
		for (int m = 1; m < array2.Length; m++)
		{
			int level = GetLevel(array2[m]);
			if (level <= 0 || start > level || level > end || GlobalData.IsDragonDoubleBossLevel(level))
			{
				continue;
			}
			Debug.Log(" [" + level + "] Processing level: " + array2[m]);
			if (!dictionary.ContainsKey(level))
			{
				Debug.LogError("Cannot find level in levelShuffleMap: " + level);
			}
			int num = dictionary[level];
			if (num == level)
			{
				continue;
			}
			Debug.Log("Replacing Level [" + level + "] with [" + num + "]");
			if (!dictionary2.ContainsKey(num))
			{
				Debug.LogError("Cannot find level in existing config: " + num);
			}
			array2[m] = dictionary2[num];
			if (!array2[m].StartsWith(num.ToString()))
			{
				Debug.LogError("Newline = " + array2[m] + " must start with : " + num);
			}
			// Keeps the donor line but swaps its leading id. Level 60 taking "73,a,b" becomes
			// "60,a,b".
			array2[m] = level + array2[m].Substring(num.ToString().Length);
			if (!isDryRun)
			{
				File.WriteAllText(string.Format(LEVEL_FILE_PRE, level), dictionary3[num]);
			}
		}
		if (!isDryRun)
		{
			// The config is written once per batch, after all lines are replaced.
			File.WriteAllLines(CONFIG_FILE, array2);
		}
	}
}
