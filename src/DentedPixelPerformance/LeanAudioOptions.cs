/*
 * Audio options holding a sample rate, default 44100, and vibrato vectors; each setter returns
 * this so calls chain.
 */
using UnityEngine;

namespace DentedPixelPerformance
{
    public class LeanAudioOptions
    {
		public Vector3[] vibrato;
		public int frequencyRate = 44100;
		public LeanAudioOptions(){}
		
		public LeanAudioOptions setFrequency(int frequencyRate){
			this.frequencyRate = frequencyRate;
			return this;
		}
		
		public LeanAudioOptions setVibrato( Vector3[] vibrato ){
			this.vibrato = vibrato;
			return this;
		}
    }
}
