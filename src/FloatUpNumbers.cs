/*
 * Shows a text number that drifts upward from a random spot near its parent and fades out over
 * about one second. It then hides itself far off-screen, so the same object can be started again
 * with StartFloat.
 */
using UnityEngine;
using System.Collections;

public class FloatUpNumbers : MonoBehaviour
{
    public tk2dTextMesh CachedLabel;
    public GameObject CachedGameObject;
    public Transform CachedTransform;
    public bool Hidden = false;

    public void CheckCachedReferences()
    {
        if (CachedGameObject == null)
        {
            CachedGameObject = gameObject;
        }

        if (CachedTransform == null)
        {
            CachedTransform = transform;
        }

        if (CachedLabel == null)
        {
            CachedLabel = GetComponent<tk2dTextMesh>();
        }
    }

    public void StartFloat(string lbl)
    {
        CheckCachedReferences();
        if (Hidden) CachedGameObject.SetActive(true);
        Hidden = false;
        CachedLabel.text = lbl;
        Vector3 pos = Vector3.zero;
        // Random.value lies in [0, 1], so each axis offset lands between -0.8 and 0.8.
        pos.x += 0.8f - Random.value * 1.6f;
        pos.y += 0.8f - Random.value * 1.6f;
        CachedTransform.localPosition = pos;
        // The integer Range overload excludes its upper bound, so the number rises 2, 3 or 4 units
        // over one second.
        TweenPosition.Begin(CachedGameObject, 1.0f, pos + Vector3.up * Random.Range(2, 5)).method = UITweener.Method.EaseIn;
        StartCoroutine(FadeNumber());
    }

    IEnumerator FadeNumber()
    {
        float time = 0.0f;
        Color c = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        while (time < 1.0f)
        {
            time += Time.deltaTime;
            // Alpha falls linearly with elapsed time, reaching zero after one second, when the
            // loop ends and Hide runs.
            c.a = 1.0f - time;
            CachedLabel.color = c;
            yield return new WaitForEndOfFrame();
        }
        Hide();
    }

    public void Hide()
    {
        Hidden = true;
        CachedGameObject.SetActive(false);
        CachedTransform.position = new Vector3(-990099f, -999999f, 0f);
    }
}
