// Stand-in for 2D Toolkit's tk2dTextMesh (2D Toolkit is not here): a text label with colour and scale, drawn nowhere.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    [SerializeField]
    private string m_Text = string.Empty;
    [SerializeField]
    private Color m_Color = Color.white;
    [SerializeField]
    private Vector3 m_Scale = Vector3.one;

    public string text
    {
        get { return m_Text; }
        set { m_Text = value ?? string.Empty; }
    }

    public Color color
    {
        get { return m_Color; }
        set { m_Color = value; }
    }

    public Vector3 scale
    {
        get { return m_Scale; }
        set { m_Scale = value; }
    }

    // Unscaled size of the string as this label would draw it: 0.15 wide per character, 0.2 high.
    public Bounds GetEstimatedMeshBoundsForString(string str)
    {
        int length = str != null ? str.Length : 0;
        return new Bounds { size = new Vector3(length * 0.15f, 0.2f, 0f) };
    }
}
