/*
 * Fades the invincibility sprite. show_A is the sprite's alpha and falls by one per second until
 * it is clamped at zero, so ShowInvincible(2) starts a two-second countdown.
 */
using UnityEngine;

public class Panel_Particle : MonoBehaviour
{
    public UISprite sprite_Invincible;
    public float show_A;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        CheckShow();
    }

    void CheckShow() {
        if (show_A > 0f)
        {
            show_A -= Time.deltaTime;
        }
        if (show_A < 0f)
        {
            show_A = 0;
        }
        Color color = sprite_Invincible.color;
        if (color.a != show_A)
        {
            color.a = show_A;
            sprite_Invincible.color = color;
        }
    }

    public void ShowInvincible(int State) {
        show_A = State;
    }
}
