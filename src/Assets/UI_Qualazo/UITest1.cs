/*
 * UUUClose hides uuu and sets a static flag that lasts for the whole process, and every Awake
 * prints that flag. Pressing P deletes all PlayerPrefs.
 */
using UnityEngine;

public class UITest1 : MonoBehaviour
{
    static bool uuuS = false;
    public GameObject uuu;
    void Awake()
    {
        print(uuuS);
    }
    public void UUUClose()
    {
        print(111);
        uuu.SetActive(false);
        uuuS = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            print("p");
            PlayerPrefs.DeleteAll();
        }
    }
}
