// Stand-in for NGUI's TweenScale (NGUI is not here): tweens a GameObject's localScale.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    // Reuses the tween already on go or adds one; from the current localScale to scale.
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Prepare<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.Restart();
        return tween;
    }

    protected override void Apply(float factor)
    {
        transform.localScale = factor >= 1f ? to : Vector3.LerpUnclamped(from, to, factor);
    }
}
