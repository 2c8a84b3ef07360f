// Stand-in for NGUI's UITweener (NGUI is not here): moves a value from "from" to "to" over duration seconds of game time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut
    }

    public Method method = Method.Linear;
    public float duration = 1f;
    private float m_Elapsed;

    // The tween of type T already on go, or a new one there, set to run for duration.
    protected static T Prepare<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        if (tween == null)
        {
            tween = go.AddComponent<T>();
        }
        tween.duration = duration;
        return tween;
    }

    // Starts again from the beginning; a duration of 0 or less lands on the target at once.
    protected void Restart()
    {
        m_Elapsed = 0f;
        if (duration <= 0f)
        {
            Apply(1f);
            enabled = false;
            return;
        }
        enabled = true;
    }

    private void Update()
    {
        m_Elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(m_Elapsed / duration);
        // Float steps such as 1/60 do not add up exactly; this close to the end counts as the end.
        if (m_Elapsed + 1e-5f >= duration)
        {
            Apply(1f);
            enabled = false;
            return;
        }
        Apply(Ease(t));
    }

    private float Ease(float t)
    {
        switch (method)
        {
            case Method.EaseIn:
                return t * t;
            case Method.EaseOut:
                return 1f - (1f - t) * (1f - t);
            case Method.EaseInOut:
                return t * t * (3f - 2f * t);
            default:
                return t;
        }
    }

    // factor 0 is "from", 1 is exactly "to".
    protected abstract void Apply(float factor);
}
