/*
 * String helpers for lists, dictionaries, text and time spans, plus an in-place shuffle that draws
 * from UnityEngine.Random.
 */
using System;
using System.Collections.Generic;
using System.Text;

public static class WelrinorExtensions
{
	/// <summary>
	/// Shuffles in place (Fisher-Yates).
	/// </summary>
	public static void Shuffle<T>(this IList<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			// Range with ints excludes the top, so j runs from 0 to i. The loop stops at i = 1,
			// since a one-item tail needs no swap.
			int j = UnityEngine.Random.Range(0, i + 1);
			T swap = list[i];
			list[i] = list[j];
			list[j] = swap;
		}
	}

	/// <summary>
	/// [1, 2, 3]
	/// </summary>
	public static string ToWelrinorString<T>(this List<T> list)
	{
		return "[" + string.Join(", ", list) + "]";
	}

	/// <summary>
	/// {1 : 2, 3 : 4}
	/// </summary>
	public static string ToWelrinorString<K, V>(this Dictionary<K, V> dictionary)
	{
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<K, V> pair in dictionary)
		{
			// Each pair prints through its key's and value's ToString, in the dictionary's
			// enumeration order.
			pairs.Add(pair.Key + " : " + pair.Value);
		}
		return "{" + string.Join(", ", pairs) + "}";
	}

	public static string Reverse(this string text)
	{
		char[] chars = text.ToCharArray();
		Array.Reverse(chars);
		return new string(chars);
	}

	/// <summary>
	/// The two largest units of the time: "2d 05h", "5h 07m", "7m 09s" or "9s".
	/// </summary>
	public static string ToWelrinorStringDual(this TimeSpan time)
	{
		if (time.TotalDays >= 1)
			return string.Format("{0}d {1:00}h", (int)time.TotalDays, time.Hours);
		if (time.TotalHours >= 1)
			return string.Format("{0}h {1:00}m", time.Hours, time.Minutes);
		if (time.TotalMinutes >= 1)
			return string.Format("{0}m {1:00}s", time.Minutes, time.Seconds);
		// A negative span fails every test above and its Seconds is not above zero, so it shows as
		// "0s".
		return string.Format("{0}s", Math.Max(0, time.Seconds));
	}
}
