/*
 * Holds a Config whose Setting has one string, GoogleDevUrl. Both objects are created empty at
 * construction.
 */
using System;

namespace Welrinor
{
	/// <summary>
	/// Holds the game's downloaded config.
	/// </summary>
	public class ConfigDownloader : WelrinorSingleton<ConfigDownloader>
	{
		[Serializable]
		public class Setting
		{
			public string GoogleDevUrl;
		}

		[Serializable]
		public class Config
		{
			public Setting setting = new Setting();
		}

		public Config config = new Config();
	}
}
