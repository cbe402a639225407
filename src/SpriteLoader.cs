using System;
using UnityEngine;

/// <summary>
/// The scene's shared effects and icons.
/// </summary>
public class SpriteLoader : MonoBehaviour
{
	[Serializable]
	public class Effects
	{
		public GameObject bossDeathEffect;
	}

	[Serializable]
	public class Others
	{
		public Sprite warningIcon;
	}

	public Effects effects = new Effects();
	public Others others = new Others();
}
