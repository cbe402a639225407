/*
 * Forwards its own click to another button, either at once or after delayTime; with
 * timeIndependent the delay uses estimated real time, so it still runs while Time.timeScale is
 * zero.
 */
using Welrinor;
using Welrinor.Audio;

using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Button))]
public class DuplicateButton : WelrinorButtonInteractable
{
	public WelrinorButtonInteractable dupButton;

	public bool addDelay;

	[SerializeField]
	private bool timeIndependent;

	[SerializeField]
	private float delayTime = 0.5f;

	protected override void OnClick()
	{
		base.OnClick();
		if (addDelay)
		{
			LeanTween.delayedCall(gameObject, delayTime, Fire).setUseEstimatedTime(timeIndependent);
			return;
		}
		Fire();
	}


	private void Fire()
	{
		// Interactability is checked when firing, not when clicked.
		if (dupButton != null && dupButton.IsInteractable)
		{
			dupButton.FireClick();
		}
	}
}
