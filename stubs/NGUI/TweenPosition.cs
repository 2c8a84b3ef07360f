// Stand-in for NGUI's TweenPosition (NGUI is not here): tweens a GameObject's localPosition.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    // Reuses the tween already on go or adds one; from the current localPosition to pos.
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Prepare<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.Restart();
        return tween;
    }

    protected override void Apply(float factor)
    {
        transform.localPosition = factor >= 1f ? to : Vector3.LerpUnclamped(from, to, factor);
    }
}
