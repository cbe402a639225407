/*
 * Turns the AudioSource on this object on or off, starting playback when it is turned on and not
 * already playing. Awake applies initialValue.
 */
using UnityEngine;

namespace Welrinor
{
	public class ToggleAudio : MonoBehaviour 
	{
		private AudioSource myAudio;
		
		public bool initialValue = true;
		
		void Awake()
		{
			myAudio = GetComponent<AudioSource>();
			Toggle(initialValue);
		}
		
		public void Toggle(bool value)
		{
			if (myAudio != null)
			{
				if (myAudio.enabled != value)
				{
					myAudio.enabled = value;
				}
				
				if (value && !myAudio.isPlaying)
				{
					myAudio.Play();
				}
			}
		}
	}
}
