/*
 * Deletes every PlayerPrefs entry when the scene starts and logs that it did so.
 */
using UnityEngine;

public class Test001 : MonoBehaviour
{
    void Start()
    {
        PlayerPrefs.DeleteAll();
        Debug.LogError("PlayerPrefs.DeleteAll()");
    }


    void Update()
    {

    }
}
