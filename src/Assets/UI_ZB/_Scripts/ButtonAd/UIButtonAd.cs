/*
 * Holds Inspector references to UI panels and a Text, and the static Intance points to the
 * instance that woke most recently.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class UIButtonAd : MonoBehaviour
{
    public static UIButtonAd Intance;

    public GameObject UIStart;

    public GameObject Notice;
    public GameObject PublicBeta;
    public GameObject LoginReward;
    public GameObject GetCoins;

    public Text text;
    void Awake()
    {
        Intance = this;
    }
}
