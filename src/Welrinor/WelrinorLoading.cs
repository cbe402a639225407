/*
 * Deactivates the assigned panel to hide the overlay; without a panel, Hide does nothing.
 */
using UnityEngine;

namespace Welrinor
{
	/// <summary>
	/// The loading overlay.
	/// </summary>
	public class WelrinorLoading : WelrinorSingletonSafe<WelrinorLoading>
	{
		public GameObject panel;

		public void Hide()
		{
			if (panel != null)
				panel.SetActive(false);
		}
	}
}
