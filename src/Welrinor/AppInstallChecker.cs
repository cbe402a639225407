using UnityEngine;

namespace Welrinor
{
	/// <summary>
	/// Counts the views of each promoted image, in PlayerPrefs.
	/// </summary>
	public class AppInstallChecker : WelrinorSingleton<AppInstallChecker>
	{
		private const string PP_PREFIX = "Viewed_";

		/// <summary>
		/// The least viewed url, the first one on a tie; null when there is none.
		/// </summary>
		public string GetLowestViewed(string[] urls)
		{
			string lowest = null;
			if (urls == null)
				return lowest;
			foreach (string url in urls)
			{
				if (lowest == null || PlayerPrefs.GetInt(PP_PREFIX + url, 0) < PlayerPrefs.GetInt(PP_PREFIX + lowest, 0))
					lowest = url;
			}
			return lowest;
		}

		public void Viewed(string url)
		{
			PlayerPrefs.SetInt(PP_PREFIX + url, PlayerPrefs.GetInt(PP_PREFIX + url, 0) + 1);
		}
	}
}
