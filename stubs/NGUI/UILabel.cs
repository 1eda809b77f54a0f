// Stand-in for NGUI's UILabel: a text on screen.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}
