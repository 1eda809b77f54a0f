/*
 * Runs the chest-opening panel. ButtonOpen hides both buttons and starts the OpenRewardTime
 * coroutine, which plays the chest animation and rolls a weighted reward through RandomReward. It
 * then either closes the chest or offers another opening. rewardNumber is a static count of all
 * openings, kept in PlayerPrefs; chestCount holds the openings left and is set from outside
 * through SetChestCount. OnEnable restores the closed state each time the panel is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_Chest : MonoBehaviour
{
    public GameMain gameMain;

    public GameObject[] rewardList;
    public TweenScale showReward;

    public Animation ani;

    public UILabel goldText;

    public GameObject showButton;
    public GameObject showButtonRe;

    public GUICamera guiCamera;

    public int chestCount;



    /// <summary>
    /// Relative weights for the six outcomes in RandomReward, indexed by case number. They total
    /// 96.3, so case 5 wins about 65 times in 96.3.
    /// </summary>
    private float[] rewaedValue = {3.1f,3.2f, 1, 4, 20 ,65 };

    public static int rewardNumber = 0;

   

    // Use this for initialization
    void Start()
    {
        rewardNumber = PlayerPrefs.GetInt("rewardNumber");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ButtonOpen() {
        StartCoroutine("OpenRewardTime");
        showButton.SetActive(false);
        showButtonRe.SetActive(false);
    }

    /// <summary>
    /// Rewards are hidden and the counter saved before the animation starts. The reward is rolled
    /// about 0.2 seconds before the clip ends. chestCount is clamped at zero, and zero closes the
    /// chest.
    /// </summary>
    IEnumerator OpenRewardTime()
    {
        rewardNumber++;
        PlayerPrefs.SetInt("rewardNumber", rewardNumber);
        ShowReward(-1);
        goldText.text = string.Empty;
        chestCount--;
        if (chestCount < 0)
        {
            chestCount = 0;
        }
        yield return null;
        ani.Play();
        float n_ani = ani.clip.length;
        yield return new WaitForSeconds(n_ani - 0.2f);
        ZSound.zSound.PlaySound("chest", false, SourceType.Fx, "Sound/");
        RandomReward();
        showReward.Play(true);
        yield return new WaitForSeconds(1f);
        if (chestCount == 0)
        {
            ani.Play("Close");
            guiCamera.OpenChestEnd();
        }
        else {
            showButtonRe.SetActive(true);
        }

    }

    void RandomReward() {
        float total = 0f;
        foreach (float weight in rewaedValue) total += weight;
        // Float Random.Range includes both ends, and the loop walks the running total. Example: 50
        // passes 3.1, 6.3, 7.3, 11.3 and 31.3, then stops at 96.3, giving case 5 with 100 to 999
        // gold.
        float value = UnityEngine.Random.Range(0f, total);
        float cur = 0f;
        int N_Random = -1;

        for (int i = 0; i < rewaedValue.Length; i++)
        {
            cur += rewaedValue[i];
            if (value <= cur)
            {
                N_Random = i;
                break;
            }
        }

        print("N_Random:" + N_Random);


      

        int propIndext = -1;

        int goldValue = -1;

        switch (N_Random)
        {
            case 0:
                // Integer Random.Range excludes its upper bound, so this gives 1 to 5. The
                // skateboard case gives 6 to 12 and passes 1 to 7 on. Gold cases show reward slot
                // 0.
                propIndext = UnityEngine.Random.Range(1, 1 + 5);
                ZGameClass.SetPlayer(propIndext, "1");
                break;
            case 1:
                propIndext = UnityEngine.Random.Range(6, 6 + 7);
                ZGameClass.SetSkateboard(propIndext - 5, "1");
                break;
            case 2:
                propIndext = 0;
                goldValue = UnityEngine.Random.Range(10000, 100000);
                break;
            case 3:
                propIndext = 0;
                goldValue = UnityEngine.Random.Range(1000, 10000);
                break;
            case 4:
                propIndext = 0;
                goldValue = UnityEngine.Random.Range(10, 100);
                break;
            case 5:
                propIndext = 0;
                goldValue = UnityEngine.Random.Range(100, 1000);
                break;
        }

        ShowReward(propIndext);

        if (goldValue != -1)
        {
            gameMain.ChangeGold(goldValue);
            goldText.text = goldValue + string.Empty;
        }
    }

    /// <summary>
    /// Activates only rewardList[State] and hides the rest; -1 hides every entry.
    /// </summary>
    void ShowReward(int State) {
        for (int i = 0; i < rewardList.Length; i++)
        {
            if (State == i)
            {
                rewardList[i].SetActive(true);
            }
            else {
                rewardList[i].SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        if (chestCount >= 0)
        {
            showButtonRe.SetActive(false);
            showButton.SetActive(true);
            showReward.Play(false);
            ani.Play("Close");
        }
    }

    void OnDisable()
    {
        ani.Play("Close");
    }

    public void SetChestCount(int State) {
        chestCount = State;
    }


    
}
