// Stand-in for NGUI's UILabel (NGUI is not here): a text label; the game only refers to it, so it is empty.
using UnityEngine;

public class UILabel : MonoBehaviour
{
}
