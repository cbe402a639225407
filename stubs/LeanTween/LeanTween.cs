// Stand-in for the LeanTween library: tweens that run on the engine stand-in's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    /// <summary>
    /// This stub has no easeSpring, easeShake or punch types, which LeanTween's own enum has.
    /// </summary>
    notUsed, linear, easeOutQuad, easeInQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
    easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
    easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
    easeInCirc, easeOutCirc, easeInOutCirc, easeInBounce, easeOutBounce, easeInOutBounce,
    easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, animationCurve
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTweenRunner runner;

    public static LTDescr value(GameObject go, Action<float> callOnUpdate, float from, float to, float time)
    {
        return Add(new LTDescr(go, time, null, k => callOnUpdate(Lerp(from, to, k))));
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return delayedCall(null, delayTime, callback);
    }

    public static LTDescr delayedCall(GameObject go, float delayTime, Action callback)
    {
        return Add(new LTDescr(go, delayTime, null, null)).setOnComplete(callback);
    }

    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        Vector3 from = Vector3.zero;
        return Add(new LTDescr(go, time, () => from = go.transform.position, k => go.transform.position = Lerp(from, to, k)));
    }

    public static LTDescr move(GameObject go, LTBezierPath to, float time)
    {
        return Add(new LTDescr(go, time, null, k => go.transform.position = to.point(k)));
    }

    public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
    {
        Vector3 from = Vector3.zero;
        return Add(new LTDescr(go, time, () => from = go.transform.localPosition, k => go.transform.localPosition = Lerp(from, to, k)));
    }

    public static LTDescr rotateY(GameObject go, float to, float time)
    {
        float from = 0f;
        return Add(new LTDescr(go, time, () => from = go.transform.eulerAngles.y, k =>
        {
            Vector3 e = go.transform.eulerAngles;
            go.transform.eulerAngles = new Vector3(e.x, Lerp(from, to, k), e.z);
        }));
    }

    public static void cancel(GameObject go)
    {
        if (go is null) return;
        foreach (LTDescr d in tweens.ToArray())
            if (ReferenceEquals(d.obj, go)) Drop(d);
    }

    public static void cancel(int uniqueId)
    {
        LTDescr d = tweens.Find(t => t.id == uniqueId);
        if (d != null) Drop(d);
    }

    internal static void Drop(LTDescr d)
    {
        d.dead = true;
        tweens.Remove(d);
    }

    internal static void Update()
    {
        foreach (LTDescr d in tweens.ToArray())
            if (!d.dead) d.Tick();
    }

    static LTDescr Add(LTDescr d)
    {
        if (runner == null)
        {
            foreach (LTDescr old in tweens.ToArray()) Drop(old);
            GameObject go = new GameObject("~LeanTween");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTweenRunner>();
        }
        // The list grows without bound here; LeanTween's pool holds 400 tweens unless init sets
        // more, and adding past that logs an error.
        tweens.Add(d);
        return d;
    }

    static float Lerp(float a, float b, float k) { return k == 1f ? b : a + (b - a) * k; }
    static Vector3 Lerp(Vector3 a, Vector3 b, float k) { return k == 1f ? b : a + (b - a) * k; }
}

sealed class LeanTweenRunner : MonoBehaviour
{
    void Update()
    {
        LeanTween.Update();
    }
}
