using System;
using UnityEngine;

/// <summary>
/// The shared message dialog: a title, a message, an icon and a row of buttons. Clicking a button
/// closes it and raises Closed with that button's text.
/// </summary>
public class WelrinorDialog : Welrinor.WelrinorSingletonSafe<WelrinorDialog>
{
	public event Action<string> Closed;

	public string Title { get; private set; }
	public string Message { get; private set; }
	public string[] Buttons { get; private set; }
	public Sprite Icon { get; private set; }
	public bool IsShown { get; private set; }

	public TweenMe tweener;

	private bool closeOnClick;

	public WelrinorDialog Show(string title, string message, string[] buttons, bool closeOnClick, Sprite icon, TweenMe.ShowEffect effect)
	{
		Title = title;
		Message = message;
		Buttons = buttons;
		Icon = icon;
		this.closeOnClick = closeOnClick;
		Closed = null;
		IsShown = true;
		if (tweener != null)
		{
			tweener.effect = effect;
			tweener.Show(null);
		}
		return this;
	}

	public void Click(int buttonIndex)
	{
		if (!IsShown)
			return;
		if (closeOnClick)
		{
			IsShown = false;
			if (tweener != null)
				tweener.Close(null);
		}
		if (Closed != null)
			Closed(Buttons[buttonIndex]);
	}
}
