/*
 * ShowPrompt stores a callback and activates the panel. Button_Back passes 0 and Button_Pay passes
 * 1 to that callback when one is set. Neither button hides the panel.
 */
using UnityEngine;

public class ZPanel_Prompt : MonoBehaviour
{
    public delegate void Pay_Result(int State);

    public Pay_Result pay_Result;
    void Start()
    {

    }

    void Update()
    {

    }
    public void Button_Back()
    {
        if (pay_Result != null)
        {
            pay_Result(0);
        }
    }
    public void Button_Pay()
    {
        if (pay_Result != null)
        {
            pay_Result(1);
        }
    }
    public void ShowPrompt(Pay_Result State)
    {
        pay_Result = State;
        SetShow(true);
    }
    public void SetShow(bool State)
    {
        gameObject.SetActive(State);
    }
}
