/*
 * A floor segment with two local marker points and an optional Prop. Putting the segment into use
 * switches that prop on, unless the player is accelerating.
 */
using UnityEngine;

public class Floor : MonoBehaviour
{
    public GameMain gameMain;
    public bool isUse;
    public Prop toProp;
    public Vector3[] showPoint = new Vector3[2];
    public float range=1;
	// Use this for initialization
	void Awake () 
    {
        // Looked up by type when the object wakes, replacing any value set in the inspector.
        gameMain = FindObjectOfType(typeof(GameMain)) as GameMain;
	}
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}

    /// <summary>
    /// Returns the distance between the two markers; (0,0,0) and (0,0,30) give 30.
    /// </summary>
    public float GetLong()
    {
        float _long = (showPoint[1] - showPoint[0]).magnitude;
        return _long;
    }

    void OnDrawGizmos()
    {
        for (int i = 0; i < showPoint.Length; i++)
        {
            Gizmos.DrawWireSphere(transform.position + showPoint[i], range);
        }
    }

    public void SetUse(bool State)
    {
        // Only enabling is forwarded to the prop, and not during acceleration; disabling leaves
        // the prop as it is.
        if (State && toProp != null && !gameMain.isAccelerate)
        {
            toProp.SetUse(State);
        }
        isUse = State;
    }
}
