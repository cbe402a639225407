/*
 * Turns on each non-null object in toDisable when this component is enabled, and turns it off
 * again after delay seconds. Disabling this component cancels those pending calls.
 */
using UnityEngine;

public class DelayedDisable : MonoBehaviour
{
	public float delay;
	public GameObject[] toDisable;
	
	void OnEnable()
	{
		if (toDisable != null)
		{
			foreach (var go in toDisable)
			{
				if (go != null)
				{
					go.SetActive(true);
					Schedule(go);
				}
			}

		}
	}

	private void Schedule(GameObject obj)
	{
		// setUseEstimatedTime makes the delay count real time, so it still runs out when
		// Time.timeScale is zero.
		LeanTween.delayedCall(obj, delay, () => { obj.SetActive(false); })
			.setUseEstimatedTime(true);
	}

	

	private void OnDisable()
	{
		if (toDisable != null)
		{
			foreach (var go in toDisable)
			{
				if (go != null)
				{
					LeanTween.cancel(go);
				}
			}

		}
	}
}
