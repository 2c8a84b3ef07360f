/*
 * Forwards Unity's mouse down and mouse up messages for this object to subscribers of the two
 * events, and does nothing when no one has subscribed.
 */
using UnityEngine;

public class ClickerObjectEventHandler : MonoBehaviour
{
    public event ClickerObjectEventDelegate OnMouseDownEvent;
    public event ClickerObjectEventDelegate OnMouseUpEvent;

    void OnMouseDown()
    {
        if (OnMouseDownEvent != null)
        {
            OnMouseDownEvent();
        }
    }

    void OnMouseUp()
    {
        if (OnMouseUpEvent != null)
        {
            OnMouseUpEvent();
        }
    }
}
