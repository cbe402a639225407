// Stand-in for LeanTween's LTBezierPath: cubic Bezier curves, four points each, to move along.
using UnityEngine;

public class LTBezierPath
{
    readonly Vector3[] pts;
    readonly float[] lengths;
    readonly float total;

    /// <summary>Each four points are start, end control, start control, end.</summary>
    public LTBezierPath(Vector3[] pts)
    {
        this.pts = pts;
        lengths = new float[pts.Length / 4];
        for (int i = 0; i < lengths.Length; i++)
        {
            Vector3 prev = pts[i * 4];
            for (int j = 1; j <= 16; j++)
            {
                Vector3 next = Cubic(i, j / 16f);
                lengths[i] += Vector3.Distance(prev, next);
                prev = next;
            }
            total += lengths[i];
        }
    }

    /// <summary>Curves share the ratio by their lengths.</summary>
    public Vector3 point(float ratio)
    {
        int last = lengths.Length - 1;
        if (last == 0) return Cubic(0, ratio);
        if (ratio == 1f) return Cubic(last, 1f);
        float d = ratio * total;
        int i = 0;
        while (i < last && d > lengths[i]) d -= lengths[i++];
        return Cubic(i, lengths[i] > 0f ? d / lengths[i] : 0f);
    }

    Vector3 Cubic(int curve, float t)
    {
        int k = curve * 4;
        float u = 1f - t;
        return pts[k] * (u * u * u) + pts[k + 2] * (3f * u * u * t) + pts[k + 1] * (3f * u * t * t) + pts[k + 3] * (t * t * t);
    }
}
