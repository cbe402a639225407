// Stand-in for LeanTween's LTDescr: one tween's settings, its eases and its step on each frame.
using System;
using UnityEngine;

public class LTDescr
{
    const double Eps = 1e-5;
    static int lastId;

    public int id;
    internal readonly GameObject obj;
    internal bool dead;
    readonly bool bound;
    readonly float time;
    readonly Action begin;
    readonly Action<float> apply;
    float delay, overshoot = 1f;
    double passed;
    bool unscaled, pingPong, started;
    LeanTweenType ease = LeanTweenType.linear;
    AnimationCurve curve;
    Action onComplete, onStart;

    internal LTDescr(GameObject obj, float time, Action begin, Action<float> apply)
    {
        // A plain running count in this stub, whereas LeanTween's ids pack a reuse counter with
        // the tween's slot index, so the values differ.
        id = ++lastId;
        this.obj = obj;
        bound = !(obj is null);
        this.time = time;
        this.begin = begin;
        this.apply = apply;
    }

    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setEase(AnimationCurve easeCurve) { ease = LeanTweenType.animationCurve; curve = easeCurve; return this; }
    public LTDescr setIgnoreTimeScale(bool useUnScaledTime) { unscaled = useUnScaledTime; return this; }
    public LTDescr setUseEstimatedTime(bool useEstimatedTime) { unscaled = useEstimatedTime; return this; }
    public LTDescr setLoopPingPong() { pingPong = true; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setOnStart(Action onStart) { this.onStart = onStart; return this; }
    public LTDescr setOvershoot(float overshoot) { this.overshoot = overshoot; return this; }

    internal void Tick()
    {
        if (bound && obj == null)
        {
            LeanTween.Drop(this);
            return;
        }
        passed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!started)
        {
            if (passed < delay - Eps) return;
            started = true;
            begin?.Invoke();
            onStart?.Invoke();
            if (dead) return;
        }
        double run = Math.Max(0.0, passed - delay);
        if (pingPong)
        {
            double p = time > 0f ? run / time % 2.0 : 1.0;
            apply?.Invoke(Ease((float)(p > 1.0 ? 2.0 - p : p)));
            return;
        }
        bool end = run >= time - Eps;
        apply?.Invoke(end ? 1f : Ease((float)(run / time)));
        if (!end || dead) return;
        LeanTween.Drop(this);
        onComplete?.Invoke();
    }

    float Ease(float t)
    {
        if (ease == LeanTweenType.animationCurve) return curve != null ? curve.Evaluate(t) : t;
        if (ease <= LeanTweenType.linear) return t;
        // Past linear the eases come in threes, in/out/inOut (quad lists out first), one family each.
        int family = ((int)ease - 2) / 3, kind = ((int)ease - 2) % 3;
        if (family == 0 && kind < 2) kind = 1 - kind;
        float s = 1.70158f * overshoot * (kind == 2 ? 1.525f : 1f), p = kind == 2 ? 0.45f : 0.3f;
        if (kind == 0) return In(family, t, s, p);
        if (kind == 1) return 1f - In(family, 1f - t, s, p);
        return t < 0.5f ? In(family, 2f * t, s, p) / 2f : 1f - In(family, 2f - 2f * t, s, p) / 2f;
    }

    static float In(int family, float t, float s, float p)
    {
        switch (family)
        {
            case 0: return t * t;
            case 1: return t * t * t;
            case 2: return t * t * t * t;
            case 3: return t * t * t * t * t;
            case 4: return 1f - (float)Math.Cos(t * Math.PI / 2.0);
            case 5: return t == 0f ? 0f : (float)Math.Pow(2.0, 10.0 * (t - 1f));
            case 6: return 1f - (float)Math.Sqrt(1f - t * t);
            case 7: return 1f - BounceOut(1f - t);
            case 8: return t * t * ((s + 1f) * t - s);
            default:
                if (t == 0f || t == 1f) return t;
                return -(float)(Math.Pow(2.0, 10.0 * (t - 1f)) * Math.Sin((t - 1f - p / 4f) * 2.0 * Math.PI / p));
        }
    }

    static float BounceOut(float t)
    {
        const float d = 2.75f;
        if (t < 1f / d) return Bounce(t, 0f);
        if (t < 2f / d) return Bounce(t - 1.5f / d, 0.75f);
        if (t < 2.5f / d) return Bounce(t - 2.25f / d, 0.9375f);
        return Bounce(t - 2.625f / d, 0.984375f);
    }

    static float Bounce(float x, float lift) { return 7.5625f * x * x + lift; }
}
