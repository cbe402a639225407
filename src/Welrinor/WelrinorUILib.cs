using UnityEngine;

namespace Welrinor
{
	public static class WelrinorUILib
	{
		private const float TABLET_ASPECT = 3f / 4f;
		private const float TALL_PHONE_ASPECT = 9f / 19.5f;

		public static Sprite SpriteFromTexture2d(Texture2D texture)
		{
			return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		}

		/// <summary>
		/// 0 at a tablet's aspect (3:4), 1 at a tall phone's (9:19.5), from the screen's short side
		/// over its long side. Clamped to 0..1 unless asked otherwise.
		/// </summary>
		public static float GetMyLerpResolution(bool unclamped)
		{
			float aspect = (float)Mathf.Min(Screen.width, Screen.height) / Mathf.Max(Screen.width, Screen.height);
			float factor = (TABLET_ASPECT - aspect) / (TABLET_ASPECT - TALL_PHONE_ASPECT);
			return unclamped ? factor : Mathf.Clamp01(factor);
		}
	}
}
