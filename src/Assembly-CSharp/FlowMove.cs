/*
 * Moves this object by the same amount its target moved each frame. This keeps their starting
 * offset instead of snapping onto the target.
 */
using UnityEngine;

public class FlowMove : MonoBehaviour
{
    public GameObject targetObject;
    public Vector3 targetPreviousPosition;
    public Vector3 previousPosition;

    // Use this for initialization
	void Start ()
	{
	    // Baseline for the first delta; without it the first Update would move this object by the
	    // target's whole position.
	    targetPreviousPosition = targetObject.transform.position;
        previousPosition = transform.position;
	}

    // Update is called once per frame
    void Update()
    {
        CheckMove();
    }

    /// <summary>
    /// If the target moves from (0,0,10) to (0,0,12), this object also moves +2 on z.
    /// </summary>
    private void CheckMove()
    {
        //从当前的位置减去原先的位置，计算出位置变化
        var _newV3 = targetObject.transform.position - targetPreviousPosition;
        //赋值记录
        targetPreviousPosition = targetObject.transform.position;
        //应用位移
        transform.position = transform.position+ _newV3;
    }
}
