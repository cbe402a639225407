using System;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Welrinor;
using Xunit;

public class PanelTests : HostTest, IDisposable
{
	readonly List<string> logs = new List<string>();

	public PanelTests()
	{
		Application.logMessageReceived += Log;
	}

	public void Dispose()
	{
		Application.logMessageReceived -= Log;
		// These are static and outlive the test, so they are reset here before the next test runs.
		DailySale.sales.Clear();
		WelrinorLibSetting.store = WelrinorLibSetting.Store.Google;
		// Runs after each test's asserts, so an exception logged anywhere during the test fails
		// it. Log prefixes each entry with its LogType name, which is why "Exception" is matched.
		Assert.DoesNotContain(logs, l => l.StartsWith("Exception"));
	}

	void Log(string text, string stack, LogType type)
	{
		logs.Add(type + ": " + text);
	}

	static T Make<T>(string name, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		return go.AddComponent<T>();
	}

	static void Until(Func<bool> done)
	{
		// Stops after 500 frames of 1/60 s, about 8.3 simulated seconds. A timeout does not fail
		// the test; the asserts that follow do.
		for (int i = 0; i < 500 && !done(); i++)
		{
			Host.Step(1f / 60f);
			// Lets wall-clock time pass between frames, so work that is not driven by Host.Step
			// can finish.
			System.Threading.Thread.Sleep(2);
		}
	}

	static string TempFile(string name, byte[] bytes)
	{
		string path = Path.Combine(Path.GetTempPath(), "paneltests-" + name);
		File.WriteAllBytes(path, bytes);
		// Returns a file URI so a local file can be passed where a URL is expected.
		return new Uri(path).AbsoluteUri;
	}

	static byte[] Png(int width, int height)
	{
		byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 0, 0, 0, 0, 0, 8, 6, 0, 0, 0 };
		// Only the low 16 bits of each size are written, high byte first, so a width of 300
		// becomes the bytes 1 and 44.
		png[18] = (byte)(width >> 8); png[19] = (byte)width;
		png[22] = (byte)(height >> 8); png[23] = (byte)height;
		return png;
	}

	[Fact]
	public void GlobalCoinsUIFliesCoinsToTheActiveTargetAndCreditsThemAtEightTenths()
	{
		GameObject prefab = new GameObject("CoinsUI");
		Resources.Add("CoinsUI", prefab);
		CoinsUI coinsPrefab = prefab.AddComponent<CoinsUI>();
		coinsPrefab.text = prefab.AddComponent<TextMeshProUGUI>();
		GameObject ui = Inactive("GlobalCoinsUI");
		GlobalCoinsUI global = ui.AddComponent<GlobalCoinsUI>();
		global.coinsUIPrefab = coinsPrefab;
		global.defaultPosition = ui.transform;
		global.finalPosition = new GameObject("wallet").transform;
		global.finalPosition.position = new Vector3(0, 10, 0);
		global.finalBackupPosition = new GameObject("backup").transform;
		global.finalBackupPosition.position = new Vector3(5, 5, 0);
		global.finalBackupPosition.gameObject.SetActive(false);
		ui.SetActive(true);

		GlobalCoinsUI.Instance.AddCoins(Vector3.zero, 0, 50);
		Host.Run(2f);
		// Zero coins must log an error and fly nothing, even with a sale amount of 50.
		Assert.Contains(logs, l => l.StartsWith("Error") && l.Contains("zero coins"));
		Assert.Equal(0, global.finalBackupPosition.childCount);

		GlobalCoinsUI.Instance.AddCoinsDefault(100, 20);
		Host.Run(0.25f);
		CoinsUI coins = global.finalPosition.GetComponentInChildren<CoinsUI>();
		Assert.Equal("+100", coins.text.text);
		Assert.InRange(coins.GetComponent<CanvasGroup>().alpha, 0.3f, 0.7f);
		Host.Run(0.4f);
		// The backup target is inactive during the first flight, and the sale coins are expected
		// there once it is shown.
		global.finalBackupPosition.gameObject.SetActive(true);
		Host.Run(1.4f);
		// At 2.05 s the coins have reached the wallet but are not yet credited. Crediting follows
		// within the next 0.1 s.
		Assert.Equal(0, CoinManager.Instance.GetCoins());
		Assert.True(Vector3.Distance(coins.transform.position, new Vector3(0, 10, 0)) < 0.1f);
		Host.Run(0.1f);
		Assert.Equal(100, CoinManager.Instance.GetCoins());
		Host.Run(0.2f);
		Assert.True(coins == null);
		CoinsUI sale = global.finalBackupPosition.GetComponentInChildren<CoinsUI>();
		Assert.Equal("+20", sale.text.text);
		Host.Run(1.1f);
		Assert.Equal(120, CoinManager.Instance.GetCoins());
	}

	[Fact]
	public void UpdateCoinsUICountsUpToTheWalletAndCatchesUpWhenReenabled()
	{
		CoinManager.Instance.Add(1500);
		GameObject label = Inactive("coins");
		TextMeshProUGUI text = label.AddComponent<TextMeshProUGUI>();
		label.AddComponent<WelrinorText>();
		label.AddComponent<UpdateCoinsUI>();
		label.SetActive(true);
		// Enabling the label shows the current wallet at once, without counting up.
		Assert.Equal("1,500", text.text);
		CoinManager.Instance.Add(500);
		Host.Step(0.5f);
		// One 0.5 s step is halfway through the count: 1500 + 500 × 0.5 = 1750.
		Assert.Equal("1,750", text.text);
		Host.Run(0.6f);
		Assert.Equal("2,000", text.text);
		label.SetActive(false);
		CoinManager.Instance.Add(1000);
		// An inactive label does not follow the wallet, and enabling it again jumps straight to
		// the new total.
		Assert.Equal("2,000", text.text);
		label.SetActive(true);
		Assert.Equal("3,000", text.text);
	}

	[Fact]
	public void CountdownTimerShowsSecondsAndRingThenCallsBackOnceAtZero()
	{
		CountdownTimer timer = Make<CountdownTimer>("timer");
		timer.fillImage = timer.gameObject.AddComponent<Image>();
		timer.timeText = timer.gameObject.AddComponent<TextMeshProUGUI>();
		timer.gameObject.SetActive(false);
		int done = 0;
		timer.StartTimer(3f, () => done++);
		Host.Step(1f);
		// The text is the whole seconds left, and the ring is the fraction of the current second.
		// At 1.25 s left that shows "1" with a fill of 0.25; at exactly 2 s it is full.
		Assert.Equal("2", timer.timeText.text);
		Assert.Equal(1f, timer.fillImage.fillAmount);
		Host.Step(0.75f);
		Assert.Equal("1", timer.timeText.text);
		Assert.Equal(0.25f, timer.fillImage.fillAmount);
		Host.Step(1.25f);
		Host.Run(1f);
		Assert.Equal(1, done);
		Assert.False(timer.gameObject.activeSelf);
	}

	[Fact]
	public void CrossPromoUIShowsTheLeastViewedImageClosesInOrderAndOpensTheStore()
	{
		TextStrings strings = WelrinorSingleton<TextStrings>.Instance;
		GameObject root = Inactive("CrossPromo");
		CrossPromoUI promo = root.AddComponent<CrossPromoUI>();
		promo.myTweener = Make<PlaneTweener>("panel", root.transform);
		promo.FooterTweener = Make<TweenMe>("footer", root.transform);
		promo.titleText = Make<TextMeshProUGUI>("title", root.transform);
		promo.descriptionText = Make<TextMeshProUGUI>("description", root.transform);
		promo.myPromoText = Make<TextMeshProUGUI>("promo", root.transform);
		promo.img = Make<Image>("image", root.transform);
		root.SetActive(true);
		string seen = TempFile("seen.png", Png(1, 1)), fresh = TempFile("fresh.png", Png(300, 200));
		// Marking one image as viewed makes the other the least viewed. The 300 px width proves
		// the fresh image was the one loaded.
		WelrinorSingleton<AppInstallChecker>.Instance.Viewed(seen);
		PromoApp app = new PromoApp { name = "Cats", description = "Pop them", package = "com.example.cats", interstitialUrls = new[] { seen, fresh } };

		promo.Show(app);
		Assert.Equal("Cats", promo.titleText.text);
		Assert.Equal("Pop them", promo.descriptionText.text);
		Assert.Contains(promo.myPromoText.text, new[] { "Try our new game!", "Check out our latest game!" });
		Until(() => promo.img.overrideSprite != null);
		Texture2D texture = promo.img.overrideSprite.texture;
		Assert.Equal(300, texture.width);
		// Showing counts a view of the fresh image. With both at one view, the first URL is
		// returned.
		Assert.Equal(seen, WelrinorSingleton<AppInstallChecker>.Instance.GetLowestViewed(app.interstitialUrls));
		Host.Run(0.4f);
		Assert.Equal(Vector3.one, promo.myTweener.transform.localScale);

		promo.Close();
		Host.Run(0.35f);
		// Closing hides the footer first. The panel goes about 0.35 s later, and only then are the
		// sprite and its texture destroyed.
		Assert.False(promo.FooterTweener.gameObject.activeSelf);
		Assert.True(promo.myTweener.gameObject.activeSelf);
		Assert.True(texture != null);
		Host.Run(0.35f);
		Assert.False(promo.myTweener.gameObject.activeSelf);
		Assert.Null(promo.img.overrideSprite);
		Assert.True(texture == null);

		promo.Click();
		// The referrer is URL-encoded, so "=" appears as %3D and "&" as %26.
		Assert.Equal("market://details?id=com.example.cats&referrer=utm_source%3Dcalvolin%26utm_medium%3Dinappcross%26utm_campaign%3D" + Communicator.PACKAGE, Application.lastOpenedURL);
		Application.lastOpenedURL = null;
		Application.internetReachability = NetworkReachability.NotReachable;
		promo.Click();
		// With no connection, no store page opens and a dialog asks for the internet instead.
		Assert.Null(Application.lastOpenedURL);
		Assert.Equal("Please enable the internet and try again.", WelrinorSingletonSafe<WelrinorDialog>.Instance.Message);

		strings.Initialize("FR");
		promo.Show(app);
		// The title comes from the localized strings, while the description keeps the app's own
		// text.
		Assert.Equal("Nouveau jeu débloqué !", promo.titleText.text);
		Assert.Equal("Cats", promo.descriptionText.text);
		Host.Run(0.35f);
		Assert.True(promo.FooterTweener.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, promo.FooterTweener.transform.localPosition);
	}

	[Fact]
	public void QuitGameEscapeOpensExitDialogYesQuitsLoveOpensDeveloperPage()
	{
		WelrinorSingleton<TextStrings>.Instance.Initialize("EN");
		SpriteLoader sprites = Make<SpriteLoader>("sprites");
		sprites.others.warningIcon = new Sprite();
		GameObject view = Inactive("dialog");
		WelrinorDialog dialog = view.AddComponent<WelrinorDialog>();
		dialog.titleText = Make<TextMeshProUGUI>("title", view.transform);
		dialog.messageText = Make<TextMeshProUGUI>("message", view.transform);
		dialog.iconImage = Make<Image>("icon", view.transform);
		dialog.buttonViews = new[] { Make<Button>("yes", view.transform), Make<Button>("love", view.transform), Make<Button>("spare", view.transform) };
		dialog.buttonLabels = Array.ConvertAll(dialog.buttonViews, b => b.gameObject.AddComponent<TextMeshProUGUI>());
		view.SetActive(true);
		Make<QuitGame>("quit");
		Action escape = () =>
		{
			Host.PressKey(KeyCode.Escape);
			Host.Step(0.1f);
		};

		escape();
		Assert.True(dialog.IsShown);
		Assert.Equal(new[] { "Quit game?", "Space Cats Pop", "Yes", "I love it!" }, new[] { dialog.titleText.text, dialog.messageText.text, dialog.buttonLabels[0].text, dialog.buttonLabels[1].text });
		Assert.Same(sprites.others.warningIcon, dialog.iconImage.sprite);
		// Only two buttons are used, so the third is hidden.
		Assert.False(dialog.buttonViews[2].gameObject.activeSelf);
		dialog.buttonViews[1].onClick.Invoke();
		Assert.False(dialog.IsShown);
		Assert.Equal("market://search?q=pub:ExampleStudio", Application.lastOpenedURL);

		WelrinorSingleton<TextStrings>.Instance.Initialize("AR");
		Application.lastOpenedURL = null;
		escape();
		dialog.buttonViews[1].onClick.Invoke();
		Assert.Equal("market://search?q=pub:ExampleStudio", Application.lastOpenedURL);
		// The love button must not quit the game, in any language.
		Assert.False(Application.quitRequested);

		escape();
		dialog.buttonViews[0].onClick.Invoke();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void QuitGameDeveloperPageFollowsConfigAndAmazonAndRtlReversesTheName()
	{
		TextStrings strings = WelrinorSingleton<TextStrings>.Instance;
		Make<QuitGame>("quit");
		WelrinorDialog dialog = WelrinorSingletonSafe<WelrinorDialog>.Instance;
		// A configured page replaces the default for the Google store. The Amazon store uses its
		// own page regardless.
		WelrinorSingleton<ConfigDownloader>.Instance.config.setting.GoogleDevUrl = "https://dev.example/page";
		Action love = () =>
		{
			Host.PressKey(KeyCode.Escape);
			Host.Step(0.1f);
			dialog.Click(1);
		};
		love();
		Assert.Equal("https://dev.example/page", Application.lastOpenedURL);
		WelrinorLibSetting.store = WelrinorLibSetting.Store.Amazon;
		love();
		Assert.Equal("http://examplestudio.example/games.html", Application.lastOpenedURL);

		strings.Initialize("AR");
		Host.PressKey(KeyCode.Escape);
		Host.Step(0.1f);
		// In Arabic the game name is reversed character by character.
		Assert.Equal("poP staC ecapS", dialog.Message);
	}

	[Fact]
	public void SaleRemainingTimeTextShowsTheLargestRunningBonusSaleAndHidesOtherwise()
	{
		DateTime now = DateTime.UtcNow;
		DailySale.SaleInfo big = new DailySale.SaleInfo { percent = 50, start = now.AddHours(-1), end = now.AddHours(53.5) };
		DailySale.sales.Add(new DailySale.SaleInfo { percent = 10, start = now.AddHours(-1), end = now.AddHours(1) });
		DailySale.sales.Add(big);
		DailySale.sales.Add(new DailySale.SaleInfo { percent = 70, start = now.AddHours(1), end = now.AddHours(80) });
		GameObject badge = Inactive("badge");
		Image image = badge.AddComponent<Image>();
		TextMeshProUGUI text = Make<TextMeshProUGUI>("label", badge.transform);
		text.gameObject.AddComponent<SaleRemainingTimeText>();
		badge.SetActive(true);
		Host.Step(0.1f);
		// The 70% sale has not started yet, so the 50% sale is shown. Its 53.5 h left reads "2d
		// 05h", with the minutes dropped.
		Assert.Equal("2d 05h", text.text);
		Assert.True(image.enabled);
		big.end = now.AddSeconds(-1);
		Host.Step(0.1f);
		Assert.Equal("", text.text);
		Assert.False(image.enabled);
	}

	[Fact]
	public void GEAnimPlaysEffectsAtGuiSpeedOnRealTimeAndLoopsUntilStopped()
	{
		// With timeScale 0 the animation runs on real time at twice the speed. Each 0.25 s step is
		// 0.5 animation seconds.
		Make<GEAnimSystem>("system").m_GUISpeed = 2f;
		CanvasGroup group = Make<CanvasGroup>("anim");
		GEAnim anim = group.gameObject.AddComponent<GEAnim>();
		anim.m_MoveIn = new GUIAnimVector { Enable = true, Begin = new Vector3(-100, 0, 0), Delay = 0.5f, EaseType = eEaseType.spring };
		anim.m_RotationIn = new GUIAnimVector { Enable = true, Begin = new Vector3(0, 0, 90), Delay = 0.5f };
		anim.m_ScaleIn = new GUIAnimVector { Enable = true, End = Vector3.one, Delay = 0.5f };
		anim.m_FadeIn = new GUIAnimFade { Enable = true, End = 1f, Delay = 0.5f, EaseType = eEaseType.punch };
		Time.timeScale = 0f;
		anim.PlayIn();
		Host.Step(0.25f);
		Host.Step(0.25f);
		// One animation second covers the 0.5 s delay and then half the move, so -100 has reached
		// -50.
		Assert.Equal(new Vector3(-50, 0, 0), anim.transform.localPosition);
		Assert.Equal(45f, anim.transform.localEulerAngles.z, 3);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), anim.transform.localScale);
		Assert.Equal(0.5f, group.alpha);
		Host.Step(0.25f);
		Assert.Equal(Vector3.zero, anim.transform.localPosition);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { anim.m_MoveIn.Completed, anim.m_RotationIn.Completed, anim.m_ScaleIn.Completed, anim.m_FadeIn.Completed });

		anim.m_MoveOut = new GUIAnimVector { Enable = true, End = new Vector3(0, 100, 0) };
		anim.m_FadeOut = new GUIAnimFade { Enable = true, Begin = 1f };
		anim.PlayOut();
		Host.Step(0.25f);
		Assert.Equal(new Vector3(0, 50, 0), anim.transform.localPosition);
		Host.Step(0.25f);
		Assert.Equal(0f, group.alpha);
		Assert.Equal(2, anim.m_MoveOut.Completed + anim.m_FadeOut.Completed);

		anim.m_ScaleLoop = new GUIAnimScaleLoop { Max = new Vector3(2, 2, 2) };
		anim.m_FadeLoop = new GUIAnimFadeLoop();
		anim.Anim_Idle_ScaleLoop(0f);
		anim.Anim_Idle_FadeLoop(0f);
		Host.Step(0.75f);
		Assert.Equal(1.5f, anim.transform.localScale.x);
		Assert.Equal(0.5f, group.alpha);
		Host.Step(0.25f);
		Assert.Equal(1f, anim.transform.localScale.x);
		anim.Anim_Idle_StopScaleLoop();
		// Stopping a loop twice must do no harm.
		anim.Anim_Idle_StopScaleLoop();
		Host.Step(0.25f);
		Assert.Equal(1f, anim.transform.localScale.x);
		// Stopping the scale loop leaves the fade loop running.
		Assert.Equal(0.5f, group.alpha);
		anim.Anim_Idle_StopFadeLoop();
		Host.Step(0.25f);
		Assert.Equal(0.5f, group.alpha);
	}

	[Fact]
	public void DialogClickReportsTheButtonAndTweenMeSlidesThePanelBackOut()
	{
		GameObject go = Inactive("panel");
		go.transform.localPosition = new Vector3(0, 200, 0);
		TweenMe panel = go.AddComponent<TweenMe>();
		WelrinorDialog dialog = WelrinorSingletonSafe<WelrinorDialog>.Instance;
		dialog.tweener = panel;
		List<string> closed = new List<string>();
		dialog.Show("T", "M", new[] { "A", "B" }, true, null, TweenMe.ShowEffect.FromBottom).Closed += closed.Add;
		Host.Step(0.1f);
		// FromBottom starts the panel up to one screen height below its resting position.
		Assert.InRange(panel.transform.localPosition.y, 200 - Screen.height + 1, 199);
		Host.Run(0.25f);
		Assert.Equal(200f, panel.transform.localPosition.y);
		dialog.Click(1);
		// Once the dialog has closed, further clicks are not reported.
		dialog.Click(0);
		Assert.Equal(new[] { "B" }, closed);
		Host.Run(0.35f);
		Assert.False(panel.gameObject.activeSelf);

		dialog.Show("T", "M", new[] { "C" }, false, null, TweenMe.ShowEffect.FromBottom).Closed += closed.Add;
		// When shown with false, a click is reported but the dialog stays open.
		dialog.Click(0);
		Assert.True(dialog.IsShown);
		Assert.Equal(new[] { "B", "C" }, closed);
	}

	[Fact]
	public void DownloadImageHandsBackOnlyImages()
	{
		List<Texture2D> loaded = new List<Texture2D>();
		DownloadImage download = WelrinorSingleton<DownloadImage>.Instance;
		// Bytes that are not an image and a missing file must each log a warning and never reach
		// the callback.
		download.DownloadValid(TempFile("text.png", new byte[40]), loaded.Add, true);
		download.DownloadValid(new Uri(Path.Combine(Path.GetTempPath(), "paneltests-missing.png")).AbsoluteUri, loaded.Add, true);
		download.DownloadValid(TempFile("ok.png", Png(64, 32)), loaded.Add, false);
		Until(() => logs.FindAll(l => l.Contains("Image not loaded")).Count == 2 && loaded.Count == 1);
		Assert.Single(loaded);
		Assert.Equal(32, loaded[0].height);
		Assert.Equal(2, logs.FindAll(l => l.StartsWith("Warning: Image not loaded")).Count);
	}
}
