/*
 * Tests components that act after a delay by advancing time with Host.Run to points just before
 * and just after each threshold. SelfDestroy is configured through Initialize, DelayedDisable
 * through public fields with the time scale at zero, and AnimatorStateController through SetField
 * on its private fields.
 */
using UnityEngine;
using Welrinor;
using Xunit;

public class DelayedComponentTests : HostTest
{
    [Fact]
    public void SelfDestroyDestroysOrDeactivatesAfterItsLife()
    {
        GameObject doomed = new GameObject("doomed");
        doomed.AddComponent<SelfDestroy>().Initialize(1f);
        // With a 1 s life, the object still exists at 0.9 s and is destroyed by 1.1 s.
        Host.Run(0.9f);
        Assert.True(doomed != null);
        Host.Run(0.2f);
        Assert.True(doomed == null);

        GameObject hidden = new GameObject("hidden");
        hidden.AddComponent<SelfDestroy>().Initialize(1f, SelfDestroy.KillType.DEACTIVATE);
        Host.Run(1.1f);
        Assert.False(hidden.activeSelf);
        // After it is hidden, the object is shown for 0.5 s and then switched off for 1 s. Once
        // shown again it stays active at 0.9 s and hides by 1.1 s, so the count restarts on each
        // enable and time spent inactive is not counted.
        hidden.SetActive(true);
        Host.Run(0.5f);
        hidden.SetActive(false);
        Host.Run(1f);
        hidden.SetActive(true);
        Host.Run(0.9f);
        Assert.True(hidden.activeSelf);
        Host.Run(0.2f);
        Assert.False(hidden.activeSelf);
    }

    [Fact]
    public void DelayedDisableShowsTargetsThenHidesThemOnRealTime()
    {
        GameObject target = new GameObject("target");
        target.SetActive(false);
        GameObject host = Inactive("host");
        DelayedDisable delayed = host.AddComponent<DelayedDisable>();
        delayed.delay = 1f;
        delayed.toDisable = new[] { target };
        // With the time scale at zero, the 1 s delay has to be measured in unscaled time.
        Time.timeScale = 0f;
        // Enabling the host shows its targets at once, even though they started hidden.
        host.SetActive(true);
        Assert.True(target.activeSelf);
        Host.Run(0.9f);
        Assert.True(target.activeSelf);
        Host.Run(0.2f);
        Assert.False(target.activeSelf);
    }

    [Fact]
    public void AnimatorStateControllerSetsItsStateAfterTheDelay()
    {
        GameObject go = Inactive("anim");
        Animator animator = go.AddComponent<Animator>();
        AnimatorStateController controller = go.AddComponent<AnimatorStateController>();
        SetField(controller, "animIndex", 3);
        SetField(controller, "delay", 0.5f);
        go.SetActive(true);
        // The animator integer i keeps its default of 0 at 0.4 s and takes animIndex 3 by 0.6 s,
        // just after the 0.5 s delay.
        Host.Run(0.4f);
        Assert.Equal(0, animator.GetInteger("i"));
        Host.Run(0.2f);
        Assert.Equal(3, animator.GetInteger("i"));
    }
}
