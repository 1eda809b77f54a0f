/*
 * Keeps this object under target on the x and z axes while leaving its own height unchanged.
 */
using UnityEngine;

public class FloowShadow : MonoBehaviour
{
    public GameObject target;
    public Vector3 startPoint;
    
	// Use this for initialization
	void Start () 
    {
        // startPoint is captured once here, and only CheckScale reads it.
        startPoint = target.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
    {
        CheckMove();
	}

    /// <summary>
    /// CheckMove also runs in Update and FixedUpdate, so the object follows the target whichever
    /// update phase moved it.
    /// </summary>
    void LateUpdate()
    {
        CheckMove();
        CheckScale();
    }

    void FixedUpdate()
    {
        CheckMove();
    }

    /// <summary>
    /// 检测缩放
    /// </summary>
    private void CheckScale()
    {
        Vector3 _localPoint = target.transform.position - startPoint;
    }

    /// <summary>
    /// 检测移动
    /// </summary>
    private void CheckMove()
    {
        // Only x and z are copied; y keeps this object's own value.
        Vector3 _thisPoint=transform.position;
        _thisPoint.x = target.transform.position.x;
        _thisPoint.z = target.transform.position.z;
        transform.position = _thisPoint;
    }
}
