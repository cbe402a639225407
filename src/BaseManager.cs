using System;
using UnityEngine;

/// <summary>
/// The scene's sound sets for the rescued birds and the enemies.
/// </summary>
public class BaseManager : MonoBehaviour
{
	[Serializable]
	public class Rescuable
	{
		public AudioClip release;
		public AudioClip landed;
		public AudioClip[] flying = new AudioClip[0];
	}

	[Serializable]
	public class CharEnemy
	{
		public AudioClip entry;
		public AudioClip Mock;
		public AudioClip happy;
		public AudioClip hit;
		public AudioClip die;
	}

	public Rescuable sfxRescuable = new Rescuable();
	public CharEnemy sfxBoss = new CharEnemy();
	public CharEnemy sfxMiniBoss = new CharEnemy();
	public CharEnemy sfxMinion = new CharEnemy();
}
