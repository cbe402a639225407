/*
 * Coroutine that moves this transform toward a target that may be moving, taking totalTime
 * unscaled seconds, then calls onComplete.
 */
using UnityEngine;
using System.Collections;

public class MoveChase : MonoBehaviour 
{
	public void Chase(Transform dest, float totalTime, System.Action onComplete = null)
	{
		StartCoroutine(ChaseCor(dest, totalTime, onComplete));
	}
	
	private IEnumerator ChaseCor(Transform dest, float totalTime, System.Action onComplete = null)
	{
		float startTime = Time.unscaledTime;
		float lerpFactor = 0;

		while (lerpFactor <= 1)
		{
			float prevTime = Time.unscaledTime;
			Vector2 prevPos = transform.position;
			yield return null;
			float remainingTime = totalTime + startTime - Time.unscaledTime;
			// Each frame covers frame time divided by time left. For example, a 0.1s frame with
			// 0.4s left moves a quarter of the way. Once time runs out the factor becomes huge,
			// which snaps to the target and ends the loop.
			lerpFactor = remainingTime > 0 ? (Time.unscaledTime - prevTime) / remainingTime : float.MaxValue;
			transform.position = Vector2.Lerp(prevPos, dest.position, lerpFactor);
		}

		if (onComplete != null)
			onComplete();
	}
}
