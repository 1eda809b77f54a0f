/*
 * Shows or hides its object based on a flag kept in PlayerPrefs. SetValue.Value stores the flag as
 * 1 or 0 under a fixed key and reads it as true when the value is above 0. OnEnable deactivates
 * the object while the flag is true. Onclicked stores whether the int saved under the object's
 * name is 0, then hides or shows the object to match.
 */
using UnityEngine;
using UnityEngine.Events;

public class TestQUALAZO : MonoBehaviour
{
    
    public static  TestQUALAZO Instance;
    private void Awake()
    {
        Instance = this;
        Debug.LogError(PlayerPrefs.GetInt("123456"));
        PlayerPrefs.SetInt("123456", 100);
    }
    private void OnEnable()
    {
        Debug.LogError(name);
        gameObject.SetActive(!SetValue.Value);
    }
    public void Onclicked()
    {
        SetValue.TestExtend(gameObject, SetValue.IsFirst(gameObject));
    }
     

}
public static class SetValue
{
    static string name;
    public static void TestExtend(this GameObject go,bool value)
    {
        name = go.name;
        Value = value;
        go.SetActive(!Value);
    }
    public static bool IsFirst(this GameObject go)
    {
        // GetInt returns 0 for a missing key, so a name that was never stored counts as first.
        return PlayerPrefs.GetInt(go.name) == 0;
    }
    public static bool Value
    {
        get 
        {
            return PlayerPrefs.GetInt("SetValue.Value")>0?true:false;
        }
        set 
        {
            PlayerPrefs.SetInt("SetValue.Value",value?1:0);
        }
    }
}
