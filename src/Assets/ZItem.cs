/*
 * Shows one of several state objects for an entry. ShowIndext parses the one-character state that
 * ZGameClass returns. State 0 also shows object_Lock, and state 2 marks the selection. SetSelect
 * shows state 2 when its argument equals indext; otherwise it falls back to saveState, the last
 * state shown other than 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZItem : MonoBehaviour
{

    public int indext;
    public GameObject[] object_State;
    public bool isPrint = false;
    public int saveState;
    public GameObject object_Lock;
    void Start()
    {

    }

    void Update()
    {

    }
    public void ShowIndext(string State)
    {
        ShowObject(int.Parse(State));
    }
    void ShowObject(int State)
    {
        if (isPrint)
        {
            Debug.LogError(State);
        }
        if (State == 0 && object_Lock != null)
        {
            object_Lock.SetActive(true);
        }
        else if (object_Lock != null)
        {
            object_Lock.SetActive(false);
        }
        // Leaving 2 out of saveState lets SetSelect restore the earlier state when the selection
        // moves to another item.
        if (State != 2)
        {
            saveState = State;
        }
        for (int i = 0; i < object_State.Length; i++)
        {
            if (State == i)
            {
                object_State[i].SetActive(true);
            }
            else
            {
                object_State[i].SetActive(false);
            }
        }
    }
    public void SetSelect(int State)
    {
        if (State == indext)
        {
            ShowObject(2);
        }
        else
        {
            ShowObject(saveState);
        }
    }
}
