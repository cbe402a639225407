/*
 * Text label that shows the current language value, refreshed at Start and on every language
 * change until destroyed.
 */
using TMPro;
using Google2u;
using UnityEngine;
using Welrinor;

public class CurrentLanguage : WelrinorText
{
	private void Start()
	{
		TextStrings.LanguageChanged += Refresh;
		Refresh();
	}

	private void OnDestroy()
	{
		TextStrings.LanguageChanged -= Refresh;
	}

	private void Refresh()
	{
		Set(WelrinorSingleton<TextStrings>.Instance.LanguageValue);
	}
}
