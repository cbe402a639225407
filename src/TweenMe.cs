using System;
using UnityEngine;

/// <summary>
/// Slides a panel in from its ShowEffect side on Show and back out on Close, then calls back.
/// </summary>
public class TweenMe : MonoBehaviour
{
	public enum ShowEffect
	{
		FromBottom
	}

	public ShowEffect effect = ShowEffect.FromBottom;
	public float time = 0.3f;

	private Vector3 shownPosition;

	private void Awake()
	{
		shownPosition = transform.localPosition;
	}

	public void Show(Action onDone)
	{
		LeanTween.cancel(gameObject);
		gameObject.SetActive(true);
		Tween(true, onDone);
	}

	public void Close(Action onDone)
	{
		LeanTween.cancel(gameObject);
		Tween(false, () =>
		{
			gameObject.SetActive(false);
			if (onDone != null)
				onDone();
		});
	}

	protected virtual void Tween(bool show, Action onDone)
	{
		float offset = Screen.height;
		LeanTween.value(gameObject, v => transform.localPosition = shownPosition + Vector3.down * v, show ? offset : 0f, show ? 0f : offset, time)
			.setEase(LeanTweenType.easeOutCubic).setUseEstimatedTime(true).setOnComplete(onDone);
	}
}
