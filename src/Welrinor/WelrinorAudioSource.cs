/*
 * Routes play, one-shot and stop calls to the object's AudioSource, which Check finds and caches
 * before each call, so the calls work even before Awake. Play stops whatever was playing before it
 * starts the new clip.
 */
using Welrinor.Audio;
using UnityEngine;

namespace Welrinor
{
	/// <summary>
	/// Plays the object's sounds through its AudioSource.
	/// </summary>
	[RequireComponent(typeof(AudioSource))]
	public class WelrinorAudioSource : MonoBehaviour
	{
		public float volume = 1f;
		private AudioSource source;

		public void Check()
		{
			if (source == null)
				source = GetComponent<AudioSource>();
		}

		public void Play(AudioClip clip, float volume, bool loop)
		{
			Check();
			source.PlayClip(clip, volume, loop);
		}

		public void PlayOneShot(AudioClip clip, float volume = 1f)
		{
			Check();
			if (clip != null)
				source.PlayOneShot(clip, volume);
		}

		public void Stop()
		{
			Check();
			source.Stop();
		}
	}
}
