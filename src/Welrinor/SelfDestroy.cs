/*
 * Destroys or deactivates its GameObject life seconds after Start, and again after each later
 * enable, depending on killType.
 */
using UnityEngine;

namespace Welrinor
{
	public class SelfDestroy : MonoBehaviour 
	{
		public enum KillType
		{
			DESTROY,
			DEACTIVATE
		}
		

		public float life;
		public KillType killType;
		
		private bool isStarted = false;
		
		public void Initialize(float life, KillType killType = KillType.DESTROY)
		{
			this.life = life;
			this.killType = killType;
		}
		
		void Start () {
			isStarted = true;
			Kickoff();
		}
		
		void OnEnable()
		{
			// Waiting for Start lets Initialize set life and killType before the first timer. With
			// DEACTIVATE and life 2, the object hides 2s after each enable.
			if ( isStarted ) 
				Kickoff();
		}
		
		private void Kickoff()
		{
			if (killType == KillType.DESTROY )
				Destroy(gameObject, life);
			else if ( killType == KillType.DEACTIVATE)
				Invoke("DeActivateMe", life);
		}
		
		private void DeActivateMe()
		{
			gameObject.SetActive(false);
		}
	}
}
