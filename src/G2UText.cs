/*
 * Localized label whose text is prepend, then the current language's string for rowId, then
 * append. It refills on every LanguageChanged event.
 */
using Google2u;
using Welrinor;
using UnityEngine;

[ExecuteInEditMode]
public class G2UText : WelrinorText
{
	public string rowId;
	public bool autoSetText = true;
	private bool hasSet;
	public string prepend = string.Empty;
	public string append = string.Empty;
	
	void Awake()
	{
		base.Awake();
		
		// The first Refresh is skipped if Set was already called before Awake, so a value set from
		// code is not overwritten at startup.
		TextStrings.LanguageChanged += Refresh;
		if (!hasSet)
			Refresh();
	}
	
	void OnDestroy()
	{
		TextStrings.LanguageChanged -= Refresh;
	}
	
	public void Set(string value)
	{
		hasSet = true;
		base.Set(value);
	}
	
	public void Refresh()
	{
		if (autoSetText)
			Set(prepend + TextStrings.Get(rowId) + append);
	}
}
