// Stand-in for NGUI's UIButtonMessage: a click on its object calls functionName on the target
// (its own object where no target is set).
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        (target != null ? target : gameObject).SendMessage(functionName);
    }
}
