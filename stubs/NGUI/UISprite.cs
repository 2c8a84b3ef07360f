// Stand-in for NGUI's UISprite (NGUI is not here): an image; the game only refers to it, so it is empty.
using UnityEngine;

public class UISprite : MonoBehaviour
{
}
