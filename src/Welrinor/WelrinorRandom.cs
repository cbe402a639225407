using System.Collections.Generic;

namespace Welrinor
{
	public static class WelrinorRandom
	{
		public static T pickRandom<T>(params T[] items)
		{
			return items[UnityEngine.Random.Range(0, items.Length)];
		}

		public static T pickRandom<T>(List<T> items)
		{
			return items[UnityEngine.Random.Range(0, items.Count)];
		}

		/// <summary>
		/// True with the given chance in percent: 60 gives true six times in ten.
		/// </summary>
		public static bool getRandomWeightageBool(int percent)
		{
			return UnityEngine.Random.Range(0, 100) < percent;
		}
	}
}
