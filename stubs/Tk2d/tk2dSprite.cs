// Stand-in for 2D Toolkit's tk2dSprite (2D Toolkit is not here): remembers its colour.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    [SerializeField]
    private Color m_Color = Color.white;

    public Color color
    {
        get { return m_Color; }
        set { m_Color = value; }
    }

    public bool SetSprite(string name)
    {
        return true;
    }
}
