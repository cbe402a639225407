/*
 * Tests single Unity components through the HostTest harness. Each test builds GameObjects by
 * hand, sets public fields directly and private ones through SetField, then toggles activation and
 * advances simulated time with Host.Run or Host.Step before asserting on the resulting state.
 * Objects created through Inactive stay switched off until their fields are set, so enabling them
 * afterwards starts the component with its final configuration. Where a test sets Time.timeScale
 * to zero first, a passing assertion shows that the component measures unscaled time. Globals such
 * as Screen, DebugConsole, AdSettings and the Facebook singleton are written directly.
 */
#pragma warning disable CS0618 // FbGiftButton is obsolete
using System.Linq;
using AudienceNetwork;
using Opencoding.Console;
using SA.Common.Pattern;
using UnityEngine;
using UnityEngine.UI;
using Welrinor;
using Xunit;
using Orientation = Welrinor.DeviceOrientationMonitor.Orientation;

public class ComponentTests : HostTest
{
	[Fact]
	public void DragonBlinkerCyclesItsThemeSpritesOnRealTime()
	{
		// Three idle frames are registered under the Boss theme's resource path, indexed 0 to 2,
		// and each array slot keeps its sprite for the identity checks below.
		Sprite[] idle = new Sprite[3];
		for (int i = 0; i < 3; i++)
			Resources.Add("Dragons/Boss/Images/Idle/" + i, idle[i] = new Sprite());
		GameObject go = Inactive("dragon");
		DragonImageBlinker blinker = go.AddComponent<DragonImageBlinker>();
		blinker.me = EnemyTheme.Boss;
		blinker.blinkTime = 0.25f;
		// With the time scale at zero, the sprite can only change if the blinker counts unscaled
		// time.
		Time.timeScale = 0f;
		go.SetActive(true);
		// At one frame per 0.25 s starting from frame 0, 0.3 s has passed one switch, so the
		// sprite is frame 1.
		Host.Run(0.3f);
		Assert.Same(idle[1], go.GetComponent<Image>().sprite);
		// The running total is now 0.8 s, which passes three switches, and 3 mod 3 wraps back to
		// frame 0.
		Host.Run(0.5f);
		Assert.Same(idle[0], go.GetComponent<Image>().sprite);
	}

	[Fact]
	public void DuplicateButtonClicksItsTwinAtOnceOrAfterDelayWhileInteractable()
	{
		int twinClicks = 0;
		DuplicateButton dup = new GameObject("dup").AddComponent<DuplicateButton>();
		// The twin's Button is fetched with GetComponent, so the test relies on it being present
		// after adding WelrinorButtonInteractable.
		dup.dupButton = new GameObject("twin").AddComponent<WelrinorButtonInteractable>();
		dup.dupButton.GetComponent<Button>().onClick.AddListener(() => twinClicks++);
		Button button = dup.GetComponent<Button>();
		// With addDelay unset, the click is forwarded during the same Invoke call.
		button.onClick.Invoke();
		Assert.Equal(1, twinClicks);
		dup.addDelay = true;
		button.onClick.Invoke();
		// With the delay, no click has arrived at 0.4 s but one has at 0.6 s, which places the
		// delay between those two times.
		Host.Run(0.4f);
		Assert.Equal(1, twinClicks);
		Host.Run(0.2f);
		Assert.Equal(2, twinClicks);
		button.onClick.Invoke();
		// The twin becomes non-interactable while a delayed click is still pending, and when that
		// click comes due it is dropped.
		dup.dupButton.GetComponent<Button>().interactable = false;
		Host.Run(0.6f);
		Assert.Equal(2, twinClicks);
	}

	[Fact]
	public void FbGiftButtonAnimatesWithRequestsAndReusesOneGiftsPanel()
	{
		GameObject prefab = new GameObject();
		// The prefab is registered under the resource name the button loads its panel from, and
		// the panel component is added after registration.
		Resources.Add("FbGiftsUI", prefab);
		prefab.AddComponent<FbGiftsUI>();
		GameObject canvas = new GameObject("canvas");
		// With no pending app requests, the button's Animation is disabled.
		Assert.False(GiftButton(canvas).GetComponent<Animation>().enabled);
		// One pending request is enough to enable the Animation on buttons built after it.
		Singleton<SPFacebook>.Instance.AppRequests.Add("gift");
		GameObject go = GiftButton(canvas);
		Button button = go.GetComponent<Button>();
		Assert.True(go.GetComponent<Animation>().enabled);
		// The first click creates the panel under the canvas and hands it the button's own
		// Animation.
		button.onClick.Invoke();
		FbGiftsUI ui = canvas.GetComponentInChildren<FbGiftsUI>();
		Assert.Same(go.GetComponent<Animation>(), ui.giftButtonAnimator);
		// With the panel hidden, a second click shows the same instance again, and the canvas
		// still holds one child.
		ui.gameObject.SetActive(false);
		button.onClick.Invoke();
		Assert.True(ui.gameObject.activeSelf);
		Assert.Equal(1, canvas.transform.childCount);
	}

	/// <summary>
	/// SetParent is called without a worldPositionStays argument, so the child keeps its world
	/// position.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go;
	}

	/// <summary>
	/// The Animation is added before FbGiftButton, and parent is set before activation, so both
	/// exist when the component is enabled; one 0.02 s frame then runs before the caller inspects
	/// it.
	/// </summary>
	static GameObject GiftButton(GameObject canvas)
	{
		GameObject go = Inactive("gift");
		go.AddComponent<Animation>();
		go.AddComponent<FbGiftButton>().parent = canvas.transform;
		go.SetActive(true);
		Host.Step(0.02f);
		return go;
	}

	[Fact]
	public void OrientationVisibilityShowsItsObjectInItsOrientationAndWhileUnknown()
	{
		GameObject go = Inactive("wide");
		// Only LANDSCAPE is visible, yet the object stays active right after enabling, before the
		// monitor has reported an orientation.
		go.AddComponent<OrientationVisibility>().visibleOrientation = Orientation.LANDSCAPE;
		go.SetActive(true);
		Assert.True(go.activeSelf);
		// After one frame the monitor reports PORTRAIT for the harness's starting screen, and the
		// object hides.
		Host.Step(0.02f);
		Assert.Equal(Orientation.PORTRAIT, DeviceOrientationMonitor.Instance.orientation);
		Assert.False(go.activeSelf);
		// A 1920 by 1080 screen is wider than it is tall, and the next frame shows the object
		// again.
		Screen.width = 1920;
		Screen.height = 1080;
		Host.Step(0.02f);
		Assert.True(go.activeSelf);
	}

	[Fact]
	public void EscapeGoesToTheLastAddedListenerAndDisableWelrinorEscapeSwallowsIt()
	{
		// With the blocker enabled, the first Escape reaches no listener. Once it is disabled, the
		// second Escape goes only to b, the newest listener, so a stays at 0.
		Counter a = new Counter(), b = new Counter();
		WelrinorEscape.Instance.Add(a);
		WelrinorEscape.Instance.Add(b);
		DisableWelrinorEscape blocker = new GameObject("blocker").AddComponent<DisableWelrinorEscape>();
		Counter.Escape();
		blocker.enabled = false;
		Counter.Escape();
		Assert.True(a.calls == 0 && b.calls == 1);
		// Adding a again makes it the newest listener, so it takes the next Escape. After it is
		// removed, the following Escape falls back to b, giving a 1 and b 2.
		WelrinorEscape.Instance.Add(a);
		Counter.Escape();
		WelrinorEscape.Instance.Remove(a);
		Counter.Escape();
		Assert.True(a.calls == 1 && b.calls == 2);
	}

	[Fact]
	public void ToggleAudioStartsTheSourceAndTurnsItOff()
	{
		GameObject go = Inactive("music");
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip();
		ToggleAudio toggle = go.AddComponent<ToggleAudio>();
		// With initialValue false, enabling the object leaves the source both disabled and silent.
		toggle.initialValue = false;
		go.SetActive(true);
		Assert.False(source.enabled || source.isPlaying);
		// Toggle switches the source's enabled flag and playback together, in both directions.
		toggle.Toggle(true);
		Assert.True(source.enabled && source.isPlaying);
		toggle.Toggle(false);
		Assert.False(source.enabled || source.isPlaying);
	}

	[Fact]
	public void PlatformAndSceneScriptsRemoveKeepOrCapTheFrameRate()
	{
		GameObject ios = new GameObject("ios"), nonAndroid = new GameObject("nonAndroid");
		GameObject kept = new GameObject("kept"), scene = new GameObject("scene");
		ios.AddComponent<IosOnly>();
		nonAndroid.AddComponent<NonAndroidOnly>();
		kept.AddComponent<DoNotDestroy>();
		scene.AddComponent<TestSceneScript>();
		// One frame is enough for both platform-limited objects to destroy themselves and for the
		// scene script to set the target frame rate to 60.
		Host.Step(0.02f);
		Assert.True(ios == null && nonAndroid == null);
		Assert.Equal(60, Application.targetFrameRate);
		// On scene unload, the DoNotDestroy object survives while the plain scene object is
		// destroyed; the null checks use Unity's destroyed-object equality.
		Host.UnloadScene();
		Assert.True(kept != null && scene == null);
	}

	[Fact]
	public void ShowRandomHostShowsExactlyOneOfItsChildren()
	{
		GameObject go = Inactive("hosts");
		for (int i = 0; i < 3; i++)
			Child(go, "host" + i);
		// With only one entry in randomPositions, every pick lands on (5, 0, 0).
		go.AddComponent<ShowRandomHost>().randomPositions = new[] { new Vector3(5f, 0f, 0f) };
		// Over four enable cycles, exactly one of the three children is active each time.
		for (int i = 0; i < 4; i++)
		{
			go.SetActive(true);
			Assert.Single(go.transform.Cast<Transform>(), t => t.gameObject.activeSelf);
			go.SetActive(false);
		}
		Assert.True(go.transform.localPosition == new Vector3(5f, 0f, 0f));
	}

	[Fact]
	public void EnvironmentEffectsShowsOnlyTheNamedEffect()
	{
		GameObject rain = new GameObject("rain"), snow = new GameObject("snow");
		EnvironmentEffects env = new GameObject("env").AddComponent<EnvironmentEffects>();
		env.effects = new[]
		{
			new EnvironmentEffects.Effect { name = EnvironmentEffects.EffectName.RAIN, obj = rain },
			new EnvironmentEffects.Effect { name = EnvironmentEffects.EffectName.SNOW, obj = snow }
		};
		env.ShowEffect(EnvironmentEffects.EffectName.SNOW);
		Assert.True(snow.activeSelf && !rain.activeSelf);
		// NONE matches no entry in effects, so every effect object ends up off.
		env.ShowEffect(EnvironmentEffects.EffectName.NONE);
		Assert.False(snow.activeSelf || rain.activeSelf);
	}

	[Fact]
	public void SetBorderReappliesTheBorderInUpdateAfterEachChange()
	{
		GameObject go = Inactive("panel");
		RectTransform rt = go.AddComponent<RectTransform>();
		SetBorder border = go.AddComponent<SetBorder>();
		Vector2 inset = new Vector2(100f, 100f);
		go.SetActive(true);
		// With no field set, the first frame applies a 100-unit inset on every side: offsetMin is
		// (100, 100) and offsetMax is (-100, -100).
		Host.Step(0.02f);
		Assert.True(rt.offsetMin == inset && rt.offsetMax == -inset);
		// An outside change stays in place until the next Update, which writes the border back.
		rt.offsetMin = Vector2.zero;
		Assert.True(rt.offsetMin == Vector2.zero);
		Host.Step(0.02f);
		Assert.True(rt.offsetMin == inset);
		// In header-only mode, SetNewBorder(50) keeps just the top inset: offsetMax becomes (0,
		// -50) and offsetMin becomes zero.
		border.setHeaderOnly = true;
		border.SetNewBorder(50f);
		Host.Step(0.02f);
		Assert.True(rt.offsetMax == new Vector2(0f, -50f) && rt.offsetMin == Vector2.zero);
	}

	[Fact]
	public void ResolutionScriptsFollowTabletAndTallPhoneAspects()
	{
		GameObject small = new GameObject("small"), large = new GameObject("large");
		GameObject ui = Inactive("ui");
		RectTransform rt = ui.AddComponent<RectTransform>();
		ResolutionItem item = ui.AddComponent<ResolutionItem>();
		item.minObj = small;
		item.maxObj = large;
		GridLayoutGroup grid = ui.AddComponent<GridLayoutGroup>();
		ResolutionLayout layout = ui.AddComponent<ResolutionLayout>();
		// The array holds name and value pairs, and the loop writes each value into the private
		// layout field of that name.
		object[] fields = { "isGridLayout", true, "layoutGroup", grid, "minSpacing", new Vector2(10f, 10f), "maxSpacing", new Vector2(20f, 30f), "maxPosition", new Vector3(0f, 100f, 0f) };
		for (int i = 0; i < fields.Length; i += 2)
			SetField(layout, (string)fields[i], fields[i + 1]);
		GameObject badge = Child(ui, "badge");
		RectTransform badgeRt = badge.AddComponent<RectTransform>();
		ResolutionPositioner positioner = badge.AddComponent<ResolutionPositioner>();
		SetField(positioner, "ipadPos", Vector2.one);
		SetField(positioner, "iphonePos", new Vector2(2f, 2f));
		// A 1536 by 2048 screen has an aspect of 0.75. The layout picks the large object,
		// minSpacing, a zero anchored position and ipadPos.
		Screen.width = 1536;
		Screen.height = 2048;
		ui.SetActive(true);
		Assert.True(large.activeSelf && !small.activeSelf && grid.spacing == new Vector2(10f, 10f) && rt.anchoredPosition == Vector2.zero && badgeRt.anchoredPosition == Vector2.one);
		ui.SetActive(false);
		// A 1080 by 2340 screen has an aspect of about 0.46. Re-enabling picks the small object,
		// maxSpacing, the x and y of maxPosition, and iphonePos.
		Screen.width = 1080;
		Screen.height = 2340;
		ui.SetActive(true);
		Assert.True(small.activeSelf && !large.activeSelf && grid.spacing == new Vector2(20f, 30f) && rt.anchoredPosition == new Vector2(0f, 100f) && badgeRt.anchoredPosition == new Vector2(2f, 2f));
	}

	[Fact]
	public void MoveChaseReachesAMovingTargetOnRealTime()
	{
		Transform target = new GameObject("target").transform;
		target.position = new Vector3(10f, 0f, 0f);
		MoveChase chaser = new GameObject("chaser").AddComponent<MoveChase>();
		bool done = false;
		// With the time scale at zero, the chase can only finish if it advances on unscaled time.
		Time.timeScale = 0f;
		chaser.Chase(target, 1f, () => done = true);
		int frames = 0;
		// The target moves 0.1 upward every frame, so the chaser has to track a moving point. The
		// 100-frame cap stops the loop if the callback never fires.
		for (; !done && frames < 100; frames++)
		{
			target.position += new Vector3(0f, 0.1f, 0f);
			Host.Step(1f / 60f);
		}
		// Finishing in 60 or 61 frames of 1/60 s matches the 1 s passed to Chase, with one frame
		// of slack for float rounding, and the chaser ends on the target's x and y.
		Assert.InRange(frames, 60, 61);
		Assert.True((Vector2)chaser.transform.position == (Vector2)target.position);
	}

	[Fact]
	public void DelayedAnimatorEnablesAnimatorsAfterTheDelayRestartedOnEachEnable()
	{
		GameObject go = Inactive("delayed");
		GameObject child = Child(go, "anim");
		Animator animator = child.AddComponent<Animator>();
		go.AddComponent<DelayedAnimator>().animators = new[] { animator };
		go.SetActive(true);
		Assert.False(animator.enabled);
		// The object is disabled and re-enabled 0.5 s into the wait. The animator is still off 0.9
		// s later, which is 1.4 s after the first enable, so the wait starts over on each enable.
		Host.Run(0.5f);
		go.SetActive(false);
		go.SetActive(true);
		Host.Run(0.9f);
		Assert.False(animator.enabled);
		// The animator switches on between 0.9 s and 1.1 s after the last enable, and its object
		// is active.
		Host.Run(0.2f);
		Assert.True(animator.enabled && child.activeSelf);
	}

	[Fact]
	public void EditorSpawnSpritesMakesWorldSpritesInEditModeAndCleanRemovesTheSources()
	{
		// With isPlaying false, the spawner runs in edit mode.
		Application.isPlaying = false;
		GameObject world = new GameObject("world");
		Child(world, "stale");
		GameObject map = Inactive("map");
		string[] names = { "Island 7", "Island 12" };
		Image[] images = new Image[2];
		for (int i = 0; i < 2; i++)
		{
			// Each picture sits three levels below the map and carries an island number, which the
			// spawner turns into a two-digit name: 7 becomes WorldSprite07 and 12 becomes
			// WorldSprite12.
			GameObject pic = Child(Child(Child(map, "island"), "frame"), names[i]);
			pic.transform.position = new Vector3(i, 2f, 0f);
			images[i] = pic.AddComponent<Image>();
			images[i].sprite = new Sprite();
		}
		EditorSpawnSprites spawner = map.AddComponent<EditorSpawnSprites>();
		spawner.parent = world.transform;
		map.SetActive(true);
		// The stale child is gone, so the spawner clears the parent before adding the two sprites
		// in source order.
		Assert.Equal(new[] { "WorldSprite07", "WorldSprite12" }, world.transform.Cast<Transform>().Select(t => t.name));
		Transform made = world.transform.GetChild(1);
		Assert.Same(images[1].sprite, made.GetComponent<SpriteRenderer>().sprite);
		// The second sprite copies its source's world position (1, 2, 0) and gets sorting order
		// -2, and the source images and the spawner are then disabled.
		Assert.True(made.position == new Vector3(1f, 2f, 0f) && made.GetComponent<SpriteRenderer>().sortingOrder == -2);
		Assert.False(images[0].enabled || spawner.enabled);
		// When the spawner is re-enabled with CLEAN set, it destroys both source images and
		// itself, while the two world sprites remain.
		spawner.CLEAN = true;
		spawner.enabled = true;
		Assert.Equal(2, world.transform.childCount);
		Assert.True(images[0] == null && images[1] == null && spawner == null);
	}

	[Fact]
	public void DebugConsoleManagerButtonTogglesTheConsole()
	{
		DebugConsole.IsVisible = false;
		new GameObject("console").AddComponent<DebugConsoleManager>();
		bool[] seen = new bool[3];
		for (int i = 0; i < 3; i++)
		{
			// The button labelled Test is clicked on frames 0 and 2 only. Visibility turns on,
			// stays on through the frame without a click, and turns off again.
			if (i != 1)
				Host.ClickGUI("Test");
			Host.Step(0.02f);
			seen[i] = DebugConsole.IsVisible;
		}
		Assert.Equal(new[] { true, true, false }, seen);
	}

	[Fact]
	public void FbAddTestDevicesAddsFixedIdsAndTheAndroidIdHash()
	{
		// The list is cleared so that it holds exactly the entries the component adds during one
		// frame.
		AdSettings.testDevices.Clear();
		AndroidJavaObject.settings["android_id"] = "abc";
		new GameObject("ads").AddComponent<FbAddTestDevices>();
		Host.Step(0.02f);
		// Two fixed entries come first. The last is the uppercase hex string the component derives
		// from the android_id value abc.
		Assert.Equal(new[] { "TEST_DEVICE_HASH_1", "TEST_DEVICE_HASH_2", "90DAD17FCFF9DC007EECF3757E79146E" }, AdSettings.testDevices);
	}
}
