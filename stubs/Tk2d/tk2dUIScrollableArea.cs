// Stand-in for 2D Toolkit's tk2dUIScrollableArea (2D Toolkit is not here): a scroll view that only keeps its content length.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
    [SerializeField]
    private float m_ContentLength;

    public float ContentLength
    {
        get { return m_ContentLength; }
        set { m_ContentLength = value; }
    }
}
