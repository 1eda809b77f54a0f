/*
 * Run from the component's context menu, this fills haveObjectList up to max by cloning its first
 * entry. It then names and numbers every entry in list order.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateItem : MonoBehaviour
{
    public int max;

    public List<GameObject> haveObjectList = new List<GameObject>();
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    [ContextMenu("StartCreate")]
    public void StartCreate()
    {
        // Starts at the current count, so existing items are kept. With 3 items and max 10 it
        // makes 7 clones; with a count of max or more it does nothing. Element 0 is the template,
        // so the list needs at least one entry.
        for (int i = haveObjectList.Count; i < max;i++ )
        {
            GameObject _GameObject = Object.Instantiate(haveObjectList[0]);
            // Parent, scale and position are copied from the template so each clone sits beside
            // it.
            _GameObject.transform.parent = haveObjectList[0].transform.parent;
            _GameObject.transform.localScale = haveObjectList[0].transform.localScale;
            _GameObject.transform.position=haveObjectList[0].transform.position;
            haveObjectList.Add(_GameObject);
        }
    }

    [ContextMenu("UpdateShow")]
    public void UpdateShow()
    {
        for (int i = 0; i < haveObjectList.Count; i++)
        {
            haveObjectList[i].name = "Task_Item_" + i;
            // SendMessage calls SetIndext(i) on the item's components, so the numbering follows
            // list order.
            haveObjectList[i].SendMessage("SetIndext",i);
        }
    }
}
