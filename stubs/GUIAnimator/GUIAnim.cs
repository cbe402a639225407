// Stand-in for the GUI Animator asset's GUIAnim: effect settings, the hooks a tween engine overrides, and the value callbacks.
using System;
using UnityEngine;

public enum eEaseType
{
    linear, spring, punch,
    easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
    easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
    easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
    easeInCirc, easeOutCirc, easeInOutCirc, easeInBounce, easeOutBounce, easeInOutBounce,
    easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic
}

[Serializable]
public class GUIAnimTiming
{
    public float Time = 1f;
    public float Delay;
    public eEaseType EaseType = eEaseType.linear;
    public int Completed;
}

[Serializable]
public class GUIAnimVector : GUIAnimTiming
{
    public bool Enable;
    public Vector3 Begin, End;
}

[Serializable]
public class GUIAnimFade : GUIAnimTiming
{
    public bool Enable;
    public float Begin, End;
}

[Serializable]
public class GUIAnimScaleLoop : GUIAnimTiming
{
    public Vector3 Min = Vector3.one, Max = Vector3.one;
}

[Serializable]
public class GUIAnimFadeLoop : GUIAnimTiming
{
    public float Min, Max = 1f;
}

public class GUIAnim : MonoBehaviour
{
    public GUIAnimVector m_MoveIn = new GUIAnimVector(), m_MoveOut = new GUIAnimVector();
    public GUIAnimVector m_RotationIn = new GUIAnimVector(), m_RotationOut = new GUIAnimVector();
    public GUIAnimVector m_ScaleIn = new GUIAnimVector { Begin = Vector3.one, End = Vector3.one };
    public GUIAnimVector m_ScaleOut = new GUIAnimVector { Begin = Vector3.one, End = Vector3.one };
    public GUIAnimFade m_FadeIn = new GUIAnimFade { Begin = 0f, End = 1f }, m_FadeOut = new GUIAnimFade { Begin = 1f, End = 0f };
    public GUIAnimScaleLoop m_ScaleLoop = new GUIAnimScaleLoop();
    public GUIAnimFadeLoop m_FadeLoop = new GUIAnimFadeLoop();

    void Awake()
    {
        Anim_Awake();
    }

    void Start()
    {
        Anim_Start();
    }

    public void PlayIn()
    {
        if (m_MoveIn.Enable) Anim_In_Move();
        if (m_RotationIn.Enable) Anim_In_Rotate();
        if (m_ScaleIn.Enable) Anim_In_Scale();
        if (m_FadeIn.Enable) Anim_In_Fade();
    }

    public void PlayOut()
    {
        if (m_MoveOut.Enable) Anim_Out_Move();
        if (m_RotationOut.Enable) Anim_Out_Rotate();
        if (m_ScaleOut.Enable) Anim_Out_Scale();
        if (m_FadeOut.Enable) Anim_Out_Fade();
    }

    public virtual void Anim_Awake() { }
    public virtual void Anim_Start() { }
    public virtual void Anim_In_Move() { }
    public virtual void Anim_In_Rotate() { }
    public virtual void Anim_In_Scale() { }
    public virtual void Anim_In_Fade() { }
    public virtual void Anim_Out_Move() { }
    public virtual void Anim_Out_Rotate() { }
    public virtual void Anim_Out_Scale() { }
    public virtual void Anim_Out_Fade() { }
    public virtual void Anim_Idle_ScaleLoop(float delay) { }
    public virtual void Anim_Idle_StopScaleLoop() { }
    public virtual void Anim_Idle_FadeLoop(float delay) { }
    public virtual void Anim_Idle_StopFadeLoop() { }

    public void AnimIn_MoveUpdateByValue(float v) { transform.localPosition = Vector3.LerpUnclamped(m_MoveIn.Begin, m_MoveIn.End, v); }
    public void AnimIn_MoveComplete() { AnimIn_MoveUpdateByValue(1f); m_MoveIn.Completed++; }
    public void AnimIn_RotationUpdateByValue(float v) { transform.localEulerAngles = Vector3.LerpUnclamped(m_RotationIn.Begin, m_RotationIn.End, v); }
    public void AnimIn_RotationComplete() { AnimIn_RotationUpdateByValue(1f); m_RotationIn.Completed++; }
    public void AnimIn_ScaleUpdateByValue(float v) { transform.localScale = Vector3.LerpUnclamped(m_ScaleIn.Begin, m_ScaleIn.End, v); }
    public void AnimIn_ScaleComplete() { AnimIn_ScaleUpdateByValue(1f); m_ScaleIn.Completed++; }
    public void AnimIn_FadeUpdateByValue(float v) { Fade(m_FadeIn.Begin, m_FadeIn.End, v); }
    public void AnimIn_FadeComplete() { AnimIn_FadeUpdateByValue(1f); m_FadeIn.Completed++; }

    public void AnimOut_MoveUpdateByValue(float v) { transform.localPosition = Vector3.LerpUnclamped(m_MoveOut.Begin, m_MoveOut.End, v); }
    public void AnimOut_MoveComplete() { AnimOut_MoveUpdateByValue(1f); m_MoveOut.Completed++; }
    public void AnimOut_RotationUpdateByValue(float v) { transform.localEulerAngles = Vector3.LerpUnclamped(m_RotationOut.Begin, m_RotationOut.End, v); }
    public void AnimOut_RotationComplete() { AnimOut_RotationUpdateByValue(1f); m_RotationOut.Completed++; }
    public void AnimOut_ScaleUpdateByValue(float v) { transform.localScale = Vector3.LerpUnclamped(m_ScaleOut.Begin, m_ScaleOut.End, v); }
    public void AnimOut_ScaleComplete() { AnimOut_ScaleUpdateByValue(1f); m_ScaleOut.Completed++; }
    public void AnimOut_FadeUpdateByValue(float v) { Fade(m_FadeOut.Begin, m_FadeOut.End, v); }
    public void AnimOut_FadeComplete() { AnimOut_FadeUpdateByValue(1f); m_FadeOut.Completed++; }

    public void ScaleLoopUpdateByValue(float v) { transform.localScale = Vector3.LerpUnclamped(m_ScaleLoop.Min, m_ScaleLoop.Max, v); }
    public void ScaleLoopComplete() { ScaleLoopUpdateByValue(1f); m_ScaleLoop.Completed++; }
    public void FadeLoopUpdateByValue(float v) { Fade(m_FadeLoop.Min, m_FadeLoop.Max, v); }
    public void FadeLoopComplete() { FadeLoopUpdateByValue(1f); m_FadeLoop.Completed++; }

    void Fade(float begin, float end, float v)
    {
        CanvasGroup group = GetComponent<CanvasGroup>();
        if (group != null) group.alpha = begin + (end - begin) * v;
    }
}
