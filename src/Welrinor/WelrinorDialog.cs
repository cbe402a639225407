using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shared message dialog: a title, a message, an icon and a row of buttons. Clicking a button
/// closes it and raises Closed with that button's text. A dialog made on demand has no view and
/// keeps its texts only.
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
	public TextMeshProUGUI titleText;
	public TextMeshProUGUI messageText;
	public Image iconImage;
	public Button[] buttonViews = new Button[0];
	public TextMeshProUGUI[] buttonLabels = new TextMeshProUGUI[0];

	private bool closeOnClick;

	protected new void Awake()
	{
		base.Awake();
		for (int i = 0; i < buttonViews.Length; i++)
		{
			int index = i;
			buttonViews[i].onClick.AddListener(() => Click(index));
		}
	}

	public WelrinorDialog Show(string title, string message, string[] buttons, bool closeOnClick, Sprite icon, TweenMe.ShowEffect effect)
	{
		Title = title;
		Message = message;
		Buttons = buttons;
		Icon = icon;
		this.closeOnClick = closeOnClick;
		Closed = null;
		IsShown = true;
		if (titleText != null)
		{
			titleText.text = title;
			messageText.text = message;
			iconImage.sprite = icon;
		}
		for (int i = 0; i < buttonViews.Length; i++)
		{
			buttonViews[i].gameObject.SetActive(i < buttons.Length);
			if (i < buttons.Length)
				buttonLabels[i].text = buttons[i];
		}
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
