/*
 * Tints every visual part of a play-screen button with one color. The alert sprite and alert text
 * are optional and skipped when unassigned.
 */
using UnityEngine;

public class UIPlayScreenButton : MonoBehaviour
{
    public tk2dUIButton ButtonScript;
    public tk2dSprite ButtonIcon;
    public tk2dTextMesh ButtonNameText;
    public tk2dSprite AlertSprite;
    public tk2dTextMesh AlertText;

    /// <summary>
    /// Convenience overload that packs the four components into a Color and passes it on.
    /// </summary>
    public void SetColor(float r, float g, float b, float a)
    {
        SetColor(new Color(r, g, b, a));
    }

    public void SetColor(Color c)
    {
        ButtonScript.Sprite.color = c;
        ButtonIcon.color = c;
        ButtonNameText.color = c;
        if(AlertSprite != null)
        {
            AlertSprite.color = c;
        }
        if (AlertText != null)
        {
            AlertText.color = c;
        }
    }
}
