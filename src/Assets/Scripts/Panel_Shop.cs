/*
 * Grants 1000 gold once per day. The last claim is stored in PlayerPrefs as a short date string
 * and compared with today's string, so a new claim opens as soon as that string changes.
 * CheckReward swaps which of the two buttons is visible; it runs at Start and after each claim.
 */
using System;
using UnityEngine;

public class Panel_Shop : MonoBehaviour
{

    public GameMain gameMain;

    public UISprite button_Reward;
    public UISprite button_HaveReward;

    public bool isNew;

    // Use this for initialization
    void Start()
    {
        CheckReward();

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Button_Reward() {
        GetReward();
    }

    void GetReward() {
        string lastReward = PlayerPrefs.GetString("lastReward");
        string date = System.DateTime.Now.ToShortDateString();
        if(lastReward != date)
        {
            PlayerPrefs.SetString("lastReward", date);
            gameMain.ChangeGold(1000);
         
            CheckReward();
        }
    }

    public void CheckReward() {
        string lastReward = PlayerPrefs.GetString("lastReward");
        string date = System.DateTime.Now.ToShortDateString();

        if( lastReward == date)
        {
            button_Reward.gameObject.SetActive(false);
            button_HaveReward.gameObject.SetActive(true);
        }
        else {
            button_Reward.gameObject.SetActive(true);
            button_HaveReward.gameObject.SetActive(false);
        }
    }
}
