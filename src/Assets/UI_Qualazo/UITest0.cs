/*
 * On Awake, if PlayerPrefs holds 1 under "Player1", hides this object, go0 and go1 and shows go2;
 * otherwise it only registers itself as Instance.
 */
using UnityEngine;

public class UITest0 : MonoBehaviour
{
    public static UITest0 Instance;
    public GameObject go0;
    public GameObject go1;
    public GameObject go2;
    void Awake()
    {
       Instance= this;
        if (PlayerPrefs.GetInt("Player1") == 1)
        {
            print("Orc");

            gameObject.SetActive(false);
            go0.SetActive(false);
            go1.SetActive(false);
            go2.SetActive(true);
        }
    }


}
