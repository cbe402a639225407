/*
 * Drives GUI in, out and idle animations through LeanTween. Each in or out method tweens a value
 * from 0 to 1 and passes it to an update callback from the base class, then calls the matching
 * complete callback when done. Durations and delays are divided by the shared speed from
 * GUIAnimSystem.Instance, and LeanTweenEaseType translates the base class's eEaseType into
 * LeanTween easing. The scale and fade idle loops ping-pong until stopped, and their tween ids are
 * kept so each can be cancelled on its own. Disabling the object cancels every tween on it.
 */
using UnityEngine;

public class GEAnim : GUIAnim
{
    /// <summary>
    /// Ids of the running idle loop tweens; null when no loop has been started or it was stopped.
    /// </summary>
    int? m_LeanTweenScaleLoop, m_LeanTweenFadeLoop;

    public GEAnim() {}

    public override void Anim_Awake()
    {

    }

    public override void Anim_Start()
    {

    }

	void OnDisable ()
	{
		StopAllCoroutines ();
		// Cancels all tweens attached to this game object, idle loops included, so none keep
		// calling back while it is disabled.
		LeanTween.cancel(gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}  
    
    public override void Anim_In_Move()
    {
        // The base class callback receives the eased 0 to 1 progress each frame. With Time 1.0,
        // Delay 0.2 and m_GUISpeed 2, the tween waits 0.1 s and then runs for 0.5 s. The division
        // is done in floats, so a speed of 0 gives an infinite time instead of throwing.
        // setUseEstimatedTime(true) makes the tween advance on LeanTween's real-time estimate
        // rather than on scaled frame time.
        LeanTween.value(gameObject, AnimIn_MoveUpdateByValue, 0, 1, m_MoveIn.Time / GUIAnimSystem.Instance.m_GUISpeed).setDelay(m_MoveIn.Delay / GUIAnimSystem.Instance.m_GUISpeed).setEase(LeanTweenEaseType(m_MoveIn.EaseType)).setOnComplete(AnimIn_MoveComplete).setUseEstimatedTime(true);
    }

    public override void Anim_In_Rotate()
    {
        // Uses the same timing and easing scheme as Anim_In_Move, applied to the rotation-in
        // settings and callbacks.
        LeanTween.value(gameObject, AnimIn_RotationUpdateByValue, 0, 1, m_RotationIn.Time / GUIAnimSystem.Instance.m_GUISpeed).setDelay(m_RotationIn.Delay / GUIAnimSystem.Instance.m_GUISpeed).setEase(LeanTweenEaseType(m_RotationIn.EaseType)).setOnComplete(AnimIn_RotationComplete).setUseEstimatedTime(true);
    }

    public override void Anim_In_Scale()
    {
        // Scale and fade in follow the same pattern, each with its own settings and callback pair.
        LeanTween.value(gameObject, AnimIn_ScaleUpdateByValue, 0, 1, m_ScaleIn.Time / GUIAnimSystem.Instance.m_GUISpeed).setDelay(m_ScaleIn.Delay / GUIAnimSystem.Instance.m_GUISpeed).setEase(LeanTweenEaseType(m_ScaleIn.EaseType)).setOnComplete(AnimIn_ScaleComplete).setUseEstimatedTime(true);
    }

    public override void Anim_In_Fade()
    {
        LeanTween.value(gameObject, AnimIn_FadeUpdateByValue, 0, 1, m_FadeIn.Time / GUIAnimSystem.Instance.m_GUISpeed).setDelay(m_FadeIn.Delay / GUIAnimSystem.Instance.m_GUISpeed).setEase(LeanTweenEaseType(m_FadeIn.EaseType)).setOnComplete(AnimIn_FadeComplete).setUseEstimatedTime(true);
    }

    /// <summary>
    /// Out animations mirror the in ones: the value still rises from 0 to 1, and the base class out
    /// callbacks decide what that value means.
    /// </summary>
    public override void Anim_Out_Move()
    {
        LeanTween.value(gameObject, AnimOut_MoveUpdateByValue, 0, 1, m_MoveOut.Time / GUIAnimSystem.Instance.m_GUISpeed).setDelay(m_MoveOut.Delay / GUIAnimSystem.Instance.m_GUISpeed).setEase(LeanTweenEaseType(m_MoveOut.EaseType)).setOnComplete(AnimOut_MoveComplete).setUseEstimatedTime(true);
    }

    public override void Anim_Out_Rotate()
    {
        LeanTween.value(gameObject, AnimOut_RotationUpdateByValue, 0, 1, m_RotationOut.Time / GUIAnimSystem.Instance.m_GUISpeed).setDelay(m_RotationOut.Delay / GUIAnimSystem.Instance.m_GUISpeed).setEase(LeanTweenEaseType(m_RotationOut.EaseType)).setOnComplete(AnimOut_RotationComplete).setUseEstimatedTime(true);
    }

    public override void Anim_Out_Scale()
    {
        LeanTween.value(gameObject, AnimOut_ScaleUpdateByValue, 0, 1, m_ScaleOut.Time / GUIAnimSystem.Instance.m_GUISpeed).setDelay(m_ScaleOut.Delay / GUIAnimSystem.Instance.m_GUISpeed).setEase(LeanTweenEaseType(m_ScaleOut.EaseType)).setOnComplete(AnimOut_ScaleComplete).setUseEstimatedTime(true);
    }

    public override void Anim_Out_Fade()
    {
        LeanTween.value(gameObject, AnimOut_FadeUpdateByValue, 0, 1, m_FadeOut.Time / GUIAnimSystem.Instance.m_GUISpeed).setDelay(m_FadeOut.Delay / GUIAnimSystem.Instance.m_GUISpeed).setEase(LeanTweenEaseType(m_FadeOut.EaseType)).setOnComplete(AnimOut_FadeComplete).setUseEstimatedTime(true);
    }

    public override void Anim_Idle_ScaleLoop(float delay)
    {
        // Unlike the in and out tweens, the delay comes from the argument, and the tween
        // ping-pongs between 0 and 1 until it is cancelled. Its id is stored for
        // Anim_Idle_StopScaleLoop, and a second call overwrites the stored id with the new loop's.
        m_LeanTweenScaleLoop = LeanTween.value(gameObject, ScaleLoopUpdateByValue, 0, 1, m_ScaleLoop.Time / GUIAnimSystem.Instance.m_GUISpeed).setDelay(delay / GUIAnimSystem.Instance.m_GUISpeed).setEase(LeanTweenEaseType(m_ScaleLoop.EaseType)).setLoopPingPong().setOnComplete(ScaleLoopComplete).setUseEstimatedTime(true).id;
    }

    public override void Anim_Idle_StopScaleLoop()
    {
        // The null check makes stopping a no-op when no loop is recorded, and clearing the field
        // afterwards makes a repeated stop a no-op too.
        if (m_LeanTweenScaleLoop != null)
        {
            LeanTween.cancel((int)m_LeanTweenScaleLoop);
            m_LeanTweenScaleLoop = null;
        }
    }

    public override void Anim_Idle_FadeLoop(float delay)
    {
        // Works like the scale loop, with its id kept in m_LeanTweenFadeLoop for
        // Anim_Idle_StopFadeLoop.
        m_LeanTweenFadeLoop = LeanTween.value(gameObject, FadeLoopUpdateByValue, 0, 1, m_FadeLoop.Time / GUIAnimSystem.Instance.m_GUISpeed).setDelay(delay / GUIAnimSystem.Instance.m_GUISpeed).setEase(LeanTweenEaseType(m_FadeLoop.EaseType)).setLoopPingPong().setOnComplete(FadeLoopComplete).setUseEstimatedTime(true).id;
    }

    public override void Anim_Idle_StopFadeLoop()
    {
        if (m_LeanTweenFadeLoop != null)
        {
            LeanTween.cancel((int)m_LeanTweenFadeLoop);
            m_LeanTweenFadeLoop = null;
        }
    }

    /// <summary>
    /// Maps each listed eEaseType to the LeanTweenType of the same name; for example,
    /// eEaseType.easeOutBack gives LeanTweenType.easeOutBack.
    /// </summary>
    public LeanTweenType LeanTweenEaseType(eEaseType easeType)
    {
        LeanTweenType leanTweenEaseType = LeanTweenType.linear;

        switch (easeType)
        {
            case eEaseType.easeInQuad: leanTweenEaseType = LeanTweenType.easeInQuad; break;
            case eEaseType.easeOutQuad: leanTweenEaseType = LeanTweenType.easeOutQuad; break;
            case eEaseType.easeInOutQuad: leanTweenEaseType = LeanTweenType.easeInOutQuad; break;
            case eEaseType.easeInCubic: leanTweenEaseType = LeanTweenType.easeInCubic; break;
            case eEaseType.easeOutCubic: leanTweenEaseType = LeanTweenType.easeOutCubic; break;
            case eEaseType.easeInOutCubic: leanTweenEaseType = LeanTweenType.easeInOutCubic; break;
            case eEaseType.easeInQuart: leanTweenEaseType = LeanTweenType.easeInQuart; break;
            case eEaseType.easeOutQuart: leanTweenEaseType = LeanTweenType.easeOutQuart; break;
            case eEaseType.easeInOutQuart: leanTweenEaseType = LeanTweenType.easeInOutQuart; break;
            case eEaseType.easeInQuint: leanTweenEaseType = LeanTweenType.easeInQuint; break;
            case eEaseType.easeOutQuint: leanTweenEaseType = LeanTweenType.easeOutQuint; break;
            case eEaseType.easeInOutQuint: leanTweenEaseType = LeanTweenType.easeInOutQuint; break;
            case eEaseType.easeInSine: leanTweenEaseType = LeanTweenType.easeInSine; break;
            case eEaseType.easeOutSine: leanTweenEaseType = LeanTweenType.easeOutSine; break;
            case eEaseType.easeInOutSine: leanTweenEaseType = LeanTweenType.easeInOutSine; break;
            case eEaseType.easeInExpo: leanTweenEaseType = LeanTweenType.easeInExpo; break;
            case eEaseType.easeOutExpo: leanTweenEaseType = LeanTweenType.easeOutExpo; break;
            case eEaseType.easeInOutExpo: leanTweenEaseType = LeanTweenType.easeInOutExpo; break;
            case eEaseType.easeInCirc: leanTweenEaseType = LeanTweenType.easeInCirc; break;
            case eEaseType.easeOutCirc: leanTweenEaseType = LeanTweenType.easeOutCirc; break;
            case eEaseType.easeInOutCirc: leanTweenEaseType = LeanTweenType.easeInOutCirc; break;
            case eEaseType.linear: leanTweenEaseType = LeanTweenType.linear; break;

            case eEaseType.easeInBounce: leanTweenEaseType = LeanTweenType.easeInBounce; break;
            case eEaseType.easeOutBounce: leanTweenEaseType = LeanTweenType.easeOutBounce; break;
            case eEaseType.easeInOutBounce: leanTweenEaseType = LeanTweenType.easeInOutBounce; break;
            case eEaseType.easeInBack: leanTweenEaseType = LeanTweenType.easeInBack; break;
            case eEaseType.easeOutBack: leanTweenEaseType = LeanTweenType.easeOutBack; break;
            case eEaseType.easeInOutBack: leanTweenEaseType = LeanTweenType.easeInOutBack; break;
            case eEaseType.easeInElastic: leanTweenEaseType = LeanTweenType.easeInElastic; break;
            case eEaseType.easeOutElastic: leanTweenEaseType = LeanTweenType.easeOutElastic; break;
            case eEaseType.easeInOutElastic: leanTweenEaseType = LeanTweenType.easeInOutElastic; break;

            // Any eEaseType without a case here animates linearly.
            default: leanTweenEaseType = LeanTweenType.linear; break;
        }

        return leanTweenEaseType;
    }
}
