/*
 * Shows a text bubble with an arrow, then fades it in, holds it and fades it out. A single
 * counter, m_ShowTimeRemaining, drives all three stages and also serves as the alpha. During
 * fade-in the counter rises at five per second until it reaches 1, then jumps to WAIT_TIME. The
 * countdown then lowers it in real time, fading over its last second and hiding the graphics at
 * zero. Show keeps whatever the counter held, so after Hide it fades in over 0.2 s; ShowImmediate
 * presets the counter to WAIT_TIME so the next frame ends the fade-in.
 */
using UnityEngine;

public class UIInfoBubble : MonoBehaviour
{
    private const float WAIT_TIME = 5.0f;

    public tk2dSprite spr_Bubble;
    public tk2dSprite spr_BubbleArrow;
    public tk2dTextMesh lbl_BubbleText;

    private float m_ShowTimeRemaining;
    private bool m_FadingUp = false;
    private Color m_FadeColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    public void Show(string text, float xLocation)
    {
        lbl_BubbleText.text = text;
        m_FadingUp = true;
        SetGraphicsActive(true);
        SetBubblePosition(xLocation);
    }

    public void ShowImmediate(string text, float xLocation)
    {
        m_ShowTimeRemaining = WAIT_TIME;
        Show(text, xLocation);
    }

    public void Hide()
    {
        m_ShowTimeRemaining = 0.0f;
        m_FadingUp = false;
        m_FadeColor.a = 0.0f;
        SetGraphicsActive(false);
        SetGraphicsColor(m_FadeColor);
    }

	void Update()
    {
        if (m_FadingUp)
        {
            // Starting from 0, reaching full alpha takes 0.2 s.
            m_ShowTimeRemaining += Time.deltaTime * 5.0f;
            if(m_ShowTimeRemaining >= 1.0f)
            {
                m_ShowTimeRemaining = WAIT_TIME;
                m_FadingUp = false;
            }
            m_FadeColor.a = m_ShowTimeRemaining;
            SetGraphicsColor(m_FadeColor);
        }
        else if(m_ShowTimeRemaining >= 0.0f)
        {
            m_ShowTimeRemaining -= Time.deltaTime;
            // Starting from WAIT_TIME = 5, the bubble stays fully visible for 4 s, then fades out
            // during the last second.
            if(m_ShowTimeRemaining <= 1.0f)
            {
                m_FadeColor.a = m_ShowTimeRemaining;
                SetGraphicsColor(m_FadeColor);
            }
            if (m_ShowTimeRemaining <= 0.0f)
            {
                SetGraphicsActive(false);
            }
        }
    }

    private void SetGraphicsActive(bool active)
    {
        spr_Bubble.gameObject.SetActive(active);
        spr_BubbleArrow.gameObject.SetActive(active);
        lbl_BubbleText.gameObject.SetActive(active);
    }

    private void SetGraphicsColor(Color c)
    {
        spr_Bubble.color = c;
        spr_BubbleArrow.color = c;
        lbl_BubbleText.color = c;
    }

    private void SetBubblePosition(float xLocation)
    {
        Vector3 v = spr_Bubble.transform.position;
        v.x = xLocation;
        // Only the bubble body is clamped to x in [-1.7, 1.7]; the arrow keeps the requested x.
        // For xLocation 2.0 the body sits at 1.7 and the arrow at 2.0.
        if (v.x > 1.7f) v.x = 1.7f;
        if (v.x < -1.7f) v.x = -1.7f;
        spr_Bubble.transform.position = v;

        v = spr_BubbleArrow.transform.position;
        v.x = xLocation;
        spr_BubbleArrow.transform.position = v;
    }
}
