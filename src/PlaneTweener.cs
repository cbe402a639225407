using System;
using UnityEngine;

/// <summary>
/// A TweenMe that grows the panel from nothing on Show and shrinks it away on Close.
/// </summary>
public class PlaneTweener : TweenMe
{
	protected override void Tween(bool show, Action onDone)
	{
		LeanTween.value(gameObject, v => transform.localScale = Vector3.one * v, show ? 0f : 1f, show ? 1f : 0f, time)
			.setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true).setOnComplete(onDone);
	}
}
