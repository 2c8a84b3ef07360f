// Stand-in for 2D Toolkit's tk2dUIButton (2D Toolkit is not here): a button whose item and sprite live on its own GameObject.
using UnityEngine;

public class tk2dUIButton : MonoBehaviour
{
    // The tk2dUIItem on this GameObject, added on first use.
    public tk2dUIItem UIItem
    {
        get
        {
            tk2dUIItem item = GetComponent<tk2dUIItem>();
            return item != null ? item : gameObject.AddComponent<tk2dUIItem>();
        }
    }

    // The tk2dSprite on this GameObject, added on first use.
    public tk2dSprite Sprite
    {
        get
        {
            tk2dSprite sprite = GetComponent<tk2dSprite>();
            return sprite != null ? sprite : gameObject.AddComponent<tk2dSprite>();
        }
    }
}
