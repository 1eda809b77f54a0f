/*
 * Passes a button press on to a configurable target. The class runs in edit mode, so Update keeps
 * looking for a UIButtonMessage on the same object until one is found, then points it at
 * ButtonSelect here. ButtonSelect sends function with indext to target. When "Player1" is 1,
 * ButtonSelect0 instead shows player 1 through the PlayerChange, ShowObject and UITest0
 * singletons.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ZButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string function;
    public int indext;
    public UIButtonMessage uiBut;
    void Start()
    {

    }
    void Update()
    {
        CheckState();
    }
    void CheckState()
    {
        if (uiBut == null)
        {
            // The search stops once uiBut is set, so changes made later to its target or
            // functionName are not overwritten.
            uiBut = GetComponent<UIButtonMessage>();
            if (uiBut != null)
            {
                uiBut.target = gameObject;
                uiBut.functionName = "ButtonSelect";
            }
        }
    }
    public void ButtonSelect()
    {
        if (target != null)
        {
            target.SendMessage(function, indext);
        }
        print("target.SendMessage");
    }

    public void ButtonSelect0()
    {
        if (PlayerPrefs.GetInt("Player1") == 1)
        {
            PlayerChange.Instance.ChangeShowPlayer(1);
            ShowObject.Instance.ShowIndext(1);
            UITest0.Instance.go1.SetActive(true);
            return;
        }
        if (target != null)
        {
            target.SendMessage(function, indext);
        }
    }
}
