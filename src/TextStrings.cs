/*
 * Singleton that holds the current language and looks up localized strings by row id in the
 * Localization table, where each language code picks a column. On first run it maps the system
 * language to a code and stores it in PlayerPrefs; later runs reload the stored code. Initialize
 * switches the language, sets the Unicode and right-to-left flags, and raises the static
 * LanguageChanged event. The static Get helpers return an empty string when no instance or table
 * exists.
 */
using Welrinor;
using UnityEngine;
using Google2u;
using System;
using System.Collections.Generic;

public class TextStrings : WelrinorSingleton<TextStrings>
{
    private const string PP_KEY = "LanguageCode";
   
    /// <summary>
    /// Starts as an empty delegate so it can be invoked without a null check even when nothing has
    /// subscribed.
    /// </summary>
    public static Action LanguageChanged = ()=>{};
	
    public string LanguageCode = "EN";
    public string LanguageValue = "English";
    public bool IsUnicode { get; private set; }
    public bool IsRTL { get; private set; }
	
    public bool IsEnglish()
    {
        return LanguageCode == "EN";
    }

    public Font unicodeFont;
    public TMPro.TMP_FontAsset unicodeFontPro;

    /// <summary>
    /// Exact, case-sensitive codes. For example, ZH-TW counts as Unicode but not RTL, and only AR
    /// is right-to-left.
    /// </summary>
    static string[] UnicodeLanguages = { "JA", "KO", "ZH", "ZH-TW", "ZH-CN", "AR" };
    static string[] RTLLanguages = { "AR" };
	static Dictionary<string, Google2u.Localization.rowIds> idMapping = new Dictionary<string, Google2u.Localization.rowIds>();

	static TextStrings()
	{
		// Maps each rowIds name to its value once, so Get(string) can resolve ids given by name.
		foreach ( Google2u.Localization.rowIds id in Enum.GetValues(typeof(Google2u.Localization.rowIds)))
		{
			idMapping.Add(id.ToString(), id);
		}
	}
	
	
    void Awake()
    {
        base.Awake();

        if ( !IsMe())
            return;
				
        IsUnicode = false;
        IsRTL = false;

        // The system language is only mapped when nothing is stored yet. If mapping fails, nothing
        // is stored and Initialize falls back to LanguageCode, which defaults to EN.
        if (!PlayerPrefs.HasKey(PP_KEY))
        {
            SetLanguage(Application.systemLanguage.ToString());
        }

        Initialize(PlayerPrefs.GetString(PP_KEY, LanguageCode));
    }

    bool SetLanguage(string systemLanguage)
    {
        // Finds the column whose HEADER_UNITY_CODE entry equals the system language name, ignoring
        // case. The same column in HEADER_CODE gives the language code, which is used only if
        // IsSupported finds it non-empty.
        LocalizationRow row = Google2u.Localization.Instance.GetRow(Google2u.Localization.rowIds.HEADER_UNITY_CODE);
        for (int i = 0; i < row.Length; i++)
        {
            if (string.Equals(systemLanguage, row[i], StringComparison.OrdinalIgnoreCase) && 
                IsSupported(Google2u.Localization.Instance.GetRow(Google2u.Localization.rowIds.HEADER_CODE).GetStringDataByIndex(i)))
            {
                LanguageCode = Google2u.Localization.Instance
                                .GetRow(Google2u.Localization.rowIds.HEADER_CODE)
                                .GetStringDataByIndex(i);
                PlayerPrefs.SetString(PP_KEY, LanguageCode);
                return true;
            }
        }

        // A system language whose name contains Chinese but has no table match falls back to
        // ZH-CN.
        if (systemLanguage.Contains("Chinese"))
        {
            LanguageCode = "ZH-CN";
            PlayerPrefs.SetString(PP_KEY, LanguageCode);
            return true;
        }

        return false;
    }

    bool IsSupported(string lang)
    {
        return !string.IsNullOrEmpty(Google2u.Localization.Instance.GetRow(Google2u.Localization.rowIds.HEADER_CODE).GetStringData(lang));
    }

    public void Initialize(string lang)
    {
        string limitCode = Google2u.Localization.Instance.GetRow(Google2u.Localization.rowIds.HEADER_CODE).GetStringData(lang);
		
        // A language is accepted only when its HEADER_CODE cell is non-empty. Otherwise the
        // current language stays and no event fires, though the warning log still runs.
        if (!string.IsNullOrEmpty(limitCode))
        {
            LanguageCode = lang;
            LanguageValue = Google2u.Localization.Instance.GetRow(Google2u.Localization.rowIds.HEADER_VALUE).GetStringData(LanguageCode);
            IsUnicode = Array.Exists(UnicodeLanguages, x => x == LanguageCode);
            IsRTL = Array.Exists(RTLLanguages, x => x == LanguageCode);

            if (IsUnicode)
            {
                ValidateUnicodeFont();
            }

            PlayerPrefs.SetString(PP_KEY, LanguageCode);
            // Raised after the flags and PlayerPrefs are updated, so listeners such as G2UText
            // read the new language.
            LanguageChanged();
        }
		
        WelrinorLog.Warn(string.Format("System = {0}, User Requested = {1}, Game Language = {2}, IsUnicode={3}", Application.systemLanguage, lang, LanguageCode, IsUnicode));
    }
	
	public static Google2u.Localization.rowIds GetEnumIdFromString(string id)
	{
		// Unknown names log an error and return HEADER_CODE, which Get flags as invalid again.
		if ( !idMapping.ContainsKey(id) )
		{
			Debug.LogError("TextString Id is invalid: " + id);
			return Google2u.Localization.rowIds.HEADER_CODE;
		}
		return idMapping[id];
	}

    void ValidateUnicodeFont()
    {
        if (unicodeFont == null)
        {
            // With no font assigned, it searches all loaded Font objects for one with a fixed name
            // and otherwise takes the first found. unicodeFontPro is not touched.
            Font[] fonts = Resources.FindObjectsOfTypeAll<Font>();
            foreach(Font font in fonts)
            {
            	if(font.name == "Tahoma")
                {
            		Debug.LogError("Tahoma font is used");
            		unicodeFont = font;
            		break;
            	}
            }
            if(unicodeFont == null)
            {
            	if( fonts.Length > 0 )
            	{
            		unicodeFont = fonts[0];
            	}
            }
        }
    }

	public static string Get(Google2u.Localization.rowIds id)
	{
		if ( id == Google2u.Localization.rowIds.HEADER_CODE)
			Debug.LogError("TextString Id is invalid: " + id.ToString());

		// Returns empty when there is no TextStrings instance or no localization table, for
		// example before the singleton exists.
		if (WelrinorSingleton<TextStrings>.HasInstance && Google2u.Localization.Instance != null)
		{
		    return Google2u.Localization.Instance.GetRow(id).GetStringData(WelrinorSingleton<TextStrings>.Instance.LanguageCode);
		}
		else
			return string.Empty;
	}

    public static string GetFmt(Google2u.Localization.rowIds id, string val1, string val2)
    {
        // In RTL mode both inserted values are reversed before being formatted into the localized
        // string.
        if (WelrinorSingleton<TextStrings>.HasInstance && WelrinorSingleton<TextStrings>.Instance.IsRTL)
        {
            val1 = val1.Reverse();
            val2 = val2.Reverse();
        }
        return string.Format(Get(id), val1, val2);
    }

    public static string GetFmt(Google2u.Localization.rowIds id, string val1, string val2, string separator, string color1)
    {
        // No RTL reversal here. val1, separator and val2 become one {0} argument, with val2
        // wrapped in a color tag; for example 5, /, 10, red gives 5/<color=red>10</color>.
        return string.Format(Get(id), val1+separator+"<color="+color1+">"+val2+"</color>"); 
    }

    public static string GetFmt(Google2u.Localization.rowIds id, string val)
    {
        if (WelrinorSingleton<TextStrings>.HasInstance && WelrinorSingleton<TextStrings>.Instance.IsRTL)
        {
            val = val.Reverse();
        }
        return string.Format(Get(id), val);
    }

    /// <summary>
    /// Numbers go through the string overloads, so they get the same RTL reversal.
    /// </summary>
    public static string GetFmt(Google2u.Localization.rowIds id, int val)
    {
        return GetFmt(id, val.ToString());
    }

    public static string GetFmt(Google2u.Localization.rowIds id, int val1, int val2)
    {
        return GetFmt(id, val1.ToString(), val2.ToString());
    }
	
	public static string Get(string id)
	{
		return Get(GetEnumIdFromString(id));
	}
}
