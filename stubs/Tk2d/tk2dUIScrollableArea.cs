// Stand-in for 2D Toolkit's tk2dUIScrollableArea (2D Toolkit is not here): a scroll view; nothing scrolls, so the content length it is given is not kept.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
    public float ContentLength
    {
        set { }
    }
}
