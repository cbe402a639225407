/*
 * Listeners form a stack. Add moves a listener that is already listed to the top instead of
 * listing it twice, Remove of one not listed does nothing, and with an empty list the key is
 * ignored.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Welrinor
{
	public interface IEscape
	{
		void Escaped();
	}

	/// <summary>
	/// On the Escape key, the last added IEscape gets Escaped().
	/// </summary>
	public class WelrinorEscape : WelrinorSingleton<WelrinorEscape>
	{
		private readonly List<IEscape> listeners = new List<IEscape>();

		public void Add(IEscape listener)
		{
			listeners.Remove(listener);
			listeners.Add(listener);
		}

		public void Remove(IEscape listener)
		{
			listeners.Remove(listener);
		}

		private void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape) && listeners.Count > 0)
			{
				listeners[listeners.Count - 1].Escaped();
			}
		}
	}
}
