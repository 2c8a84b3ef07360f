// Stand-in for 2D Toolkit's tk2dSprite (2D Toolkit is not here): remembers its colour and the name of the sprite it shows.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    [SerializeField]
    private Color m_Color = Color.white;
    [SerializeField]
    private string m_CurrentSprite = string.Empty;

    public Color color
    {
        get { return m_Color; }
        set { m_Color = value; }
    }

    public string CurrentSprite
    {
        get { return m_CurrentSprite; }
    }

    public bool SetSprite(string name)
    {
        m_CurrentSprite = name ?? string.Empty;
        return true;
    }
}
