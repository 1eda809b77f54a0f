/*
 * Keeps at most one entry of showObject active: SetState turns on the entry at the given index and
 * turns off the rest. OnEnable reapplies the stored state each time the object is enabled again.
 */
using UnityEngine;

public class StatusSwitch : MonoBehaviour
{
    public int showState;
    public int state;
    public GameObject[] showObject;
    void Start()
    {

    }
    void Update()
    {

    }
    public void SetState(int State)
    {
        state = State;

        for (int i = 0; i < showObject.Length; i++)
        {
            if (i == State)
            {
                showObject[i].SetActive(true);
            }
            else
            {
                showObject[i].SetActive(false);
            }
        }
    }
    public void OnEnable()
    {
        SetState(state);
    }

}
