/*
 * Shows a cross-promotion panel for another app and sends the player to its store page. Show fills
 * localized texts, asks AppInstallChecker for the least-viewed interstitial image, downloads it
 * into img, and slides in the main and footer tweeners. Close slides the footer out, then the main
 * panel, then releases the downloaded texture. Click opens the store page for the app last passed
 * to Show.
 */
using System;
using Welrinor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CrossPromoUI : WelrinorSingletonSafe<CrossPromoUI>
{
	public PlaneTweener myTweener;

	public TweenMe FooterTweener;

	public TextMeshProUGUI titleText;

	public TextMeshProUGUI descriptionText;

	public TextMeshProUGUI myPromoText;

	public Image img;

	private Texture2D downloadedInterstitial;

	private int? loadViewTimeout;

	private PromoApp myApp;

	private void Awake()
	{
		base.Awake();
		myTweener.gameObject.SetActive(false);
	}

	public void Show(PromoApp app)
	{
		myApp = app;
		// Non-English players get the localized unlocked title, and the app name takes the place
		// of the description.
		if (WelrinorSingleton<TextStrings>.Instance.IsEnglish())
		{
			titleText.text = app.name;
			descriptionText.text = app.description;
		}
		else
		{
			titleText.text = TextStrings.Get(Google2u.Localization.rowIds.ID_UNLOCKED);
			descriptionText.text = app.name;
		}
		myPromoText.text = TextStrings.Get(WelrinorRandom.pickRandom(Google2u.Localization.rowIds.ID_NEWAPP_1, Google2u.Localization.rowIds.ID_NEWAPP_2));
		string interstitialUrl = WelrinorSingleton<AppInstallChecker>.Instance.GetLowestViewed(app.interstitialUrls);
		if (!string.IsNullOrEmpty(interstitialUrl))
		{
			WelrinorSingleton<DownloadImage>.Instance.DownloadValid(interstitialUrl, delegate(Texture2D tex2D)
			{
				// Clean runs first so a texture from an earlier Show is destroyed before the new
				// one replaces it; the URL is marked viewed only once the callback delivers a
				// texture.
				Clean();
				downloadedInterstitial = tex2D;
				WelrinorSingleton<AppInstallChecker>.Instance.Viewed(interstitialUrl);
				img.overrideSprite =  WelrinorUILib.SpriteFromTexture2d(tex2D);
			}, false);
		}
		myTweener.Show(null);
		FooterTweener.Show(null);
	}

	public void Close()
	{
		if (this != null && myTweener != null)
		{
			FooterTweener.Close(CloseAll);
		}
	}

	private void CloseAll()
	{
		myTweener.Close(Clean);
	}

	private void Clean()
	{
		if (this != null && downloadedInterstitial != null)
		{
			img.overrideSprite = null;
			UnityEngine.Object.Destroy(downloadedInterstitial);
		}
	}

	private void OnDisable()
	{
		LeanTween.cancel(gameObject);
	}

	private void ViewLoaded()
	{
		CancelTween();
		WelrinorSingletonSafe<WelrinorLoading>.Instance.Hide();
	}

	private string GetStoreUrl(string path, string toApp, string fromApp)
	{
		// The referrer value is percent-encoded so its inner = and & stay part of a single query
		// parameter.
		string url = $"{path}?id={toApp}&referrer=utm_source%3Dcalvolin%26utm_medium%3Dinappcross%26utm_campaign%3D{fromApp}";
		WelrinorLog.Info("Store Url = " + url);
		return url;
	}

	private void CancelTween()
	{
		if (loadViewTimeout.HasValue)
		{
			LeanTween.cancel(loadViewTimeout.Value);
		}
	}

	public void OpenApp(PromoApp toOpen)
	{
		if (toOpen != null && !WelrinorSingleton<BuyDialog>.Instance.ShowEnableInternet())
		{
			try
			{
				// The store's own URI scheme is tried first; if OpenURL throws, the web store page
				// with the same query is opened instead.
				Application.OpenURL(GetStoreUrl("market://details", toOpen.package, Communicator.PACKAGE));
			}
			catch (Exception)
			{
				Application.OpenURL(GetStoreUrl("https://play.google.com/store/apps/details", toOpen.package, Communicator.PACKAGE));
			}
		}
	}

	public void Click()
	{
		if (myApp != null)
		{
			OpenApp(myApp);
		}
	}
}
