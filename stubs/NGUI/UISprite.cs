// Stand-in for NGUI's UISprite: an image on screen, with its tint.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public Color color = Color.white;
}
