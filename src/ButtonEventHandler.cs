using System;
using UnityEngine;

/// <summary>
/// Turns the OnClick message a button sends into the onTouchUpInside event.
/// </summary>
public class ButtonEventHandler : MonoBehaviour
{
    public event EventHandler onTouchUpInside;

    public void OnClick()
    {
        if (onTouchUpInside != null)
        {
            onTouchUpInside(this, EventArgs.Empty);
        }
    }
}
