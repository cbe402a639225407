/*
 * Calls registered IUpdate targets at fixed intervals from one persistent manager's Update.
 * Register creates the manager when none exists and returns a fresh id; DeRegister never creates
 * one. An entry whose target is a destroyed Unity object is dropped rather than called.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Welrinor
{
	public interface IUpdate
	{
		void WelrinorUpdate();
	}

	/// <summary>
	/// Calls each registered IUpdate once every interval, on game time or on real time.
	/// </summary>
	public class WelrinorUpdateManager : WelrinorSingleton<WelrinorUpdateManager>
	{
		private class Entry
		{
			public IUpdate target;
			public float interval;
			public bool realTime;
			public float elapsed;
		}

		private static int nextId = 1;
		private readonly Dictionary<int, Entry> entries = new Dictionary<int, Entry>();

		public static int? Register(IUpdate target, float interval, bool realTime)
		{
			int id = nextId++;
			Instance.entries[id] = new Entry { target = target, interval = interval, realTime = realTime };
			return id;
		}

		/// <summary>
		/// Always returns null, so callers clear their id with it.
		/// </summary>
		public static int? DeRegister(int? id)
		{
			if (id.HasValue && HasInstance)
			{
				Instance.entries.Remove(id.Value);
			}
			return null;
		}

		private void Update()
		{
			// Loops over a copy so a target may register or deregister entries; the key check
			// skips entries removed earlier this frame.
			foreach (KeyValuePair<int, Entry> pair in new List<KeyValuePair<int, Entry>>(entries))
			{
				Entry entry = pair.Value;
				entry.elapsed += entry.realTime ? Time.unscaledDeltaTime : Time.deltaTime;
				if (entry.elapsed < entry.interval || !entries.ContainsKey(pair.Key))
					continue;
				// Keeps the remainder: interval 1 with 2.5 elapsed makes one call and leaves 0.5;
				// a zero interval fires every frame.
				entry.elapsed = entry.interval > 0f ? entry.elapsed % entry.interval : 0f;
				if (entry.target is Object unityObject && unityObject == null)
					entries.Remove(pair.Key);
				else
					entry.target.WelrinorUpdate();
			}
		}
	}
}
