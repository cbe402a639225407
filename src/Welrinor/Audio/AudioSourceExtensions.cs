using UnityEngine;

namespace Welrinor.Audio
{
	public static class AudioSourceExtensions
	{
		/// <summary>
		/// Plays the clip with this volume and looping; a missing clip stops the source.
		/// </summary>
		public static void PlayClip(this AudioSource source, AudioClip clip, float volume, bool loop)
		{
			source.Stop();
			if (clip == null)
				return;
			source.clip = clip;
			source.volume = volume;
			source.loop = loop;
			source.Play();
		}
	}
}
