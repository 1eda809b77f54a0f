/*
 * Holds Inspector references to several UI panels and buttons, and the static Instance points to
 * the instance that woke most recently.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestUI : MonoBehaviour
{
    public static TestUI Instance;
    public GameObject UIStart;
    public GameObject Notice;
    public GameObject PublicBeta;
    public GameObject LogoinReward;
    public GameObject FreeButton;
    public GameObject ClickAds;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {

    }
    void Update()
    {

    }
}
