// Stand-in for NGUI's UIGrid (NGUI is not here): a layout grid; the game only refers to it, so it is empty.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
}
