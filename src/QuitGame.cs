/*
 * Answers the escape action with an exit dialog offering two buttons: quit, or open the
 * developer's store page. It is registered with the escape handler only while enabled.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour , Welrinor.IEscape {

	const string APPLE = "https://itunes.apple.com/developer/id0000000000";
	const string WSA = "http://examplestudio.example/games.html";
	const string DEFAULT = "http://examplestudio.example/games.html";
	const string AMAZON = "http://examplestudio.example/games.html";

	void Welrinor.IEscape.Escaped()
	{
		Close();
	}
	
	/// <summary>
	/// Uses the developer URL from the downloaded config when a ConfigDownloader exists and that
	/// value is non-empty. Otherwise it falls back to a store search URI.
	/// </summary>
	string PLAY_STORE
	{
		get
		{
			if (Welrinor.WelrinorSingleton<Welrinor.ConfigDownloader>.HasInstance)
			{
				if (!string.IsNullOrEmpty(Welrinor.WelrinorSingleton<Welrinor.ConfigDownloader>.Instance.config.setting.GoogleDevUrl))
				{	
					return Welrinor.WelrinorSingleton<Welrinor.ConfigDownloader>.Instance.config.setting.GoogleDevUrl;
				}
			}
			return "market://search?q=pub:ExampleStudio";
		}
	}
	
	void OpenDevPage()
	{
		// Amazon builds open the AMAZON page; every other build uses PLAY_STORE.
		bool isAmazon = Welrinor.WelrinorLibSetting.IsAmazon();
		
		Application.OpenURL(isAmazon ?  AMAZON : PLAY_STORE);
	}

	void OnEnable()
	{
		Welrinor.WelrinorSingleton<Welrinor.WelrinorEscape>.Instance.Add(this);
	}
	void OnDisable()
	{
		if (Welrinor.WelrinorSingleton<Welrinor.WelrinorEscape>.HasInstance)
			Welrinor.WelrinorSingleton<Welrinor.WelrinorEscape>.Instance.Remove(this);
	}
	
	void Close()
	{
		string productName = "Space Cats Pop";
		// In right-to-left languages the title is reversed, the same way TextStrings.GetFmt treats
		// values for RTL.
		if (Welrinor.WelrinorSingleton<TextStrings>.HasInstance)
		{
			if ( Welrinor.WelrinorSingleton<TextStrings>.Instance.IsRTL )
			{
				productName = WelrinorExtensions.Reverse(productName);
			}
		}
        
        Welrinor.WelrinorSingletonSafe<WelrinorDialog>.Instance.Show(
			TextStrings.Get(Google2u.Localization.rowIds.ID_EXIT_DIALOG),
			productName,
			new string[]{TextStrings.Get(Google2u.Localization.rowIds.ID_YES),TextStrings.Get(Google2u.Localization.rowIds.ID_LOVE)},
			true, 
			Welrinor.WelrinorSingletonSafe<SpriteLoader>.Instance.others.warningIcon, 
			TweenMe.ShowEffect.FromBottom).Closed +=(buttonText)=>
		{
			// Buttons are identified by their localized label, so these comparisons repeat the
			// same TextStrings.Get lookups used to build the buttons. Any other text only logs.
			if( buttonText == TextStrings.Get(Google2u.Localization.rowIds.ID_YES))
			{
				WelrinorLog.Info("Quitting Application");
				Application.Quit ();
			}
			else if( buttonText == TextStrings.Get(Google2u.Localization.rowIds.ID_LOVE))
			{
				WelrinorLog.Info("Opening ExampleStudio page: "+PLAY_STORE);
				OpenDevPage();
			}
			else
			{
				WelrinorLog.Info("Quit Game: Closed with button Text = "+buttonText);
			}
		};
	}
}
