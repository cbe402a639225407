/*
 * Keeps the object active only while the language is English.
 */
using Welrinor;
using UnityEngine;

public class EnglishOnly : MonoBehaviour
{
    private void Awake()
    {
        // Subscribed in Awake, not OnEnable, so an inactive object still hears the change and can
        // reactivate itself.
        TextStrings.LanguageChanged += Refresh;
    }

    private void OnDestroy()
    {
        TextStrings.LanguageChanged -= Refresh;
    }

    private void OnEnable()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (WelrinorSingleton<TextStrings>.HasInstance && this != null)
        {
            gameObject.SetActive(WelrinorSingleton<TextStrings>.Instance.IsEnglish());
        }
    }
}
