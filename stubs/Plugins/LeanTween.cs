// Stand-in for the LeanTween tweening plug-in (global namespace): linear alpha tweens of a UI Image/Text, advanced by
// StandIn.Runtime's frame loop; the exact target value is set at the end.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty here: LeanTween's LTDescr carries setDelay, setEase, setOnComplete and the other chaining
/// setters.
/// </summary>
public class LTDescr { }

public static class LeanTween
{
    sealed class Tween { public GameObject Go; public Graphic Graphic; public bool Text; public float From, To, Time, Elapsed; }

    static readonly List<Tween> tweens = new List<Tween>();

    // The Image on that object, else any Graphic.
    public static LTDescr alpha(RectTransform rectTrans, float to, float time)
        => Add(rectTrans, rectTrans?.GetComponent<Image>() ?? rectTrans?.GetComponent<Graphic>(), false, to, time);

    public static LTDescr alphaText(RectTransform rectTransform, float to, float time)
        => Add(rectTransform, rectTransform?.GetComponent<Text>(), true, to, time);

    public static LTDescr textAlpha(RectTransform rectTransform, float to, float time)
        => Add(rectTransform, rectTransform?.GetComponent<Text>(), true, to, time);

    public static bool isTweening(GameObject gameObject) => tweens.Exists(t => ReferenceEquals(t.Go, gameObject));

    // A new tween of the same graphic replaces the old one.
    static LTDescr Add(RectTransform rt, Graphic g, bool text, float to, float time)
    {
        if (rt == null) { Debug.LogError("LeanTween: the RectTransform is null"); return new LTDescr(); }
        tweens.RemoveAll(t => g is null ? ReferenceEquals(t.Go, rt.gameObject) && t.Graphic is null && t.Text == text : ReferenceEquals(t.Graphic, g));
        var tween = new Tween { Go = rt.gameObject, Graphic = g, Text = text, From = g is null ? 0 : g.color.a, To = to, Time = time };
        if (time <= 0) SetAlpha(g, to); else tweens.Add(tween);
        return new LTDescr();
    }

    static void SetAlpha(Graphic g, float a)
    {
        if (g == null) return;
        var c = g.color;
        g.color = new Color(c.r, c.g, c.b, a);
    }

    internal static void Advance(float dt)
    {
        foreach (var t in tweens.ToArray())
        {
            if (t.Go == null) { tweens.Remove(t); continue; }
            t.Elapsed += dt;
            float k = t.Elapsed >= t.Time - 1e-6f ? 1f : t.Elapsed / t.Time;
            SetAlpha(t.Graphic, k >= 1f ? t.To : t.From + (t.To - t.From) * k);
            if (k >= 1f) tweens.Remove(t);
        }
    }

    internal static void Clear() => tweens.Clear();
}
