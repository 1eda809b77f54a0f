/*
 * Shows a task text in a label and slides the item sideways. SetIndext takes the text from
 * TaskText.taskText. SetMoveIndext waits 0.7 seconds and then sets moveIndext; after that, Update
 * eases localPosition.x toward 0 for value 1 or toward 600 for value 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TaskItem : MonoBehaviour
{
    public int indext;
    public int showIndext;
    public UILabel showText;
    public GameObject showOk;

    public int moveIndext;
    void Start()
    {

    }
    void Update()
    {

        if (moveIndext == 1)
        {
            Vector3 v3 = transform.localPosition;
            v3.x = 0;
            // A Lerp factor of deltaTime*4 closes part of the remaining gap each frame, so x
            // approaches its goal gradually and has no fixed end time.
            transform.localPosition = Vector3.Lerp(transform.localPosition, v3, Time.deltaTime * 4);
        }
        if (moveIndext == 2)
        {
            Vector3 v3 = transform.localPosition;
            v3.x = 600;
            transform.localPosition = Vector3.Lerp(transform.localPosition, v3, Time.deltaTime * 4);
        }

    }
    public void SetIndext(int StateIndext)
    {
        showIndext = StateIndext;
        showText.text = TaskText.taskText[showIndext];
    }
    public void SetMoveIndext(int State)
    {
        StartCoroutine("MoveIndextTime", State);
    }
    IEnumerator MoveIndextTime(int State)
    {
        yield return new WaitForSeconds(0.7f);
        moveIndext = State;
    }
}
