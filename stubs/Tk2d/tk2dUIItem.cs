// Stand-in for 2D Toolkit's tk2dUIItem (2D Toolkit is not here): a touchable item; the host clicks it with SimulateClick.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event Action OnClick;

    // Raises OnClick if the item's GameObject is active in the hierarchy.
    public void SimulateClick()
    {
        if (gameObject == null || !gameObject.activeInHierarchy)
        {
            return;
        }
        Action handlers = OnClick;
        if (handlers != null)
        {
            handlers();
        }
    }
}
