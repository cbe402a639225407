using UnityEngine;
using UnityEngine.UI;
using Welrinor;
using Xunit;

// Counts the library's calls; Escape() presses the key for a frame.
class Counter : IEscape, IUpdate
{
	public int calls;

	public void Escaped() { calls++; }
	public void WelrinorUpdate() { calls++; }

	public static void Escape()
	{
		// The key is held for a single 0.02s frame.
		Host.PressKey(KeyCode.Escape);
		Host.Step(0.02f);
	}
}

public class LibraryRuleTests : HostTest
{
	[Fact]
	public void SingletonsArePersistentOnDemandFoundOrMadeOrTheScenesOwn()
	{
		// Instance creates the persistent singleton on demand.
		Assert.False(WelrinorEscape.HasInstance);
		WelrinorEscape first = WelrinorEscape.Instance;
		Assert.True(WelrinorEscape.HasInstance && first.IsMe());
		WelrinorEscape duplicate = new GameObject("duplicate").AddComponent<WelrinorEscape>();
		Assert.False(duplicate.IsMe());
		Host.Step(0.02f);
		// A second instance destroys itself within a frame, and the first survives a scene unload.
		Assert.True(duplicate == null);
		Host.UnloadScene();
		Assert.True(first != null);
		Assert.Same(first, WelrinorEscape.Instance);

		WelrinorLoading a = new GameObject("a").AddComponent<WelrinorLoading>();
		WelrinorLoading b = new GameObject("b").AddComponent<WelrinorLoading>();
		// The scene singleton is the first one found. After it is destroyed the next one takes
		// over, and after an unload a new one is made.
		Assert.Same(a, WelrinorLoading.Instance);
		Object.Destroy(a.gameObject);
		Host.Step(0.02f);
		Assert.Same(b, WelrinorLoading.Instance);
		Host.UnloadScene();
		Assert.True(WelrinorLoading.Instance != null && WelrinorLoading.Instance != b);

		// This scene singleton is not made on demand; it stays null until one is added.
		Assert.True(WelrinorSingletonScene<GameplayController>.Instance == null);
		GameplayController controller = new GameObject("controller").AddComponent<GameplayController>();
		Assert.Same(controller, WelrinorSingletonScene<GameplayController>.Instance);
	}

	[Fact]
	public void UpdateManagerKeepsItsClockAndBlinkersRegisterOnceUntilDisabled()
	{
		Counter scaled = new Counter();
		// The counter runs every 0.1s of scaled time. At scale 0.5, the first 0.15s real is 0.075s
		// scaled and gives no call. The 0.45s total is 0.225s scaled and gives two calls.
		WelrinorUpdateManager.Register(scaled, 0.1f, false);
		GameObject go = new GameObject("blink");
		ImageBlinker blinker = go.AddComponent<ImageBlinker>();
		blinker.images = new[] { new Sprite(), new Sprite(), new Sprite() };
		blinker.UpdateBlinkTime(0.1f);
		// Registering twice still blinks once per 0.1s of unscaled time, so 0.15s advances exactly
		// one step, to images[1].
		blinker.UpdateBlinkTime(0.1f);
		Time.timeScale = 0.5f;
		Host.Run(0.15f);
		Assert.Same(blinker.images[1], go.GetComponent<Image>().sprite);
		Assert.Equal(0, scaled.calls);
		// The disabled blinker stops changing while the scaled counter keeps running.
		blinker.enabled = false;
		Host.Run(0.3f);
		Assert.Same(blinker.images[1], go.GetComponent<Image>().sprite);
		Assert.Equal(2, scaled.calls);
		Assert.Null(WelrinorUpdateManager.DeRegister(null));
	}
}
