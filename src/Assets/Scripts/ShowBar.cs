/*
 * Blinks the full sprite while the slider is full. The alpha resets to 1 and falls by 2 per
 * second, so the blink repeats every half second; it drops to 0 when the slider is not full.
 * preValueA skips color writes when nothing changed.
 */
using UnityEngine;

public class ShowBar : MonoBehaviour
{
    public UISlider slider;

    public UISprite fullSprite;
    public float showA;
    float preValueA;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        CheckShowA();
    }

    void CheckShowA() {
       if(slider.sliderValue == 1)
        {
            showA -= Time.deltaTime * 2;
            if (showA <= 0)
            {
                showA = 1;
            }
        }
        else
        {
            showA = 0;
        }

        if (preValueA != showA)
        {
            preValueA = showA;
            Color color = fullSprite.color;
            color.a = showA;
            fullSprite.color = color;
        }
    }

    public void SetSlider(float State) {
        slider.sliderValue = State;
    }
}
