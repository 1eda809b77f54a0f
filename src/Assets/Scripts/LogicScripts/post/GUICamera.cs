/*
 * Controls the game's UI panels and connects them to GameMain and to static methods on the current
 * Android activity. Awake loads the four active task slots from PlayerPrefs. Start runs timed
 * coroutines that read two switch values, replace the start screen with the menu, and set up the
 * shared activity handle and the item-to-pay-code table. Button handlers toggle panels, pause or
 * resume through Time.timeScale, spend gold through GameMain and request ads. A death runs
 * ShowDiePanel, then a countdown in Update, then either Relief or CheckGameEndTask, which awards
 * chests for finished tasks and rolls new ones before the end panel is shown.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Tools2333;

public class GUICamera : MonoBehaviour
{
    /// <summary>
    /// Awake sets this only while it is still null, so the first instance to wake keeps it.
    /// </summary>
    public static GUICamera Instance = null;
    public GameMain gameMain = null;
    public UILabel m_lable = null;
    public GameObject panelMenu = null;
    public GameObject panelGame = null;
    public GameObject panelStop = null;
    public GameObject panelOptation = null;
    public GameObject panelPlayer = null;
    public GameObject panelSkateboard = null;
    public GameObject panelShop = null;
    public GameObject panelRelive = null;
    public GameObject panel_Task = null;
    public GameObject panel_Chest = null;
    public GameObject panel_End = null;
    public GameObject panel_Start = null;

    public GameObject panel_SurtAds = null;
    public GameObject panel_Notice = null;
    public GameObject panel_Gift = null;
    [Header("!!!!")]
    public GameObject panel_Award = null;
    public GameObject Sprite_Start = null;
    public GameObject Button_Start = null;

    public GameObject panelAdsRelive = null;
    public GameObject panel_FreeRelive = null;
    public GameObject panel_GetCoin = null;
    public GameObject button_Ad = null;
    public GameObject panel_TJJB = null;
    public Panel_Particle panel_Particle = null;
    public GameObject[] endShowGold = null;
    public UILabel menu_Gold = null;
    public UILabel game_Score = null;
    public UILabel game_Gold = null;
    /// <summary>
    /// Task id shown in each of the four slots. Awake rebuilds the array from the keys TaskIndext0
    /// to TaskIndext3, and CheckGameEndTask compares finished task ids against it.
    /// </summary>
    public int[] taskIndext = null;
    /// <summary>
    /// Counter persisted under MaxTask. It is 3 on a fresh save and grows by one for each replaced
    /// task, and it doubles as the next task id until it reaches 85.
    /// </summary>
    public int maxTask = 0;
    public TaskItem[] taskItem;//前四个任务
    public TaskItem[] newTaskItem;//后四个任务
    /// <summary>
    /// When true, Awake resets the saved task slots on every start, as if no save existed.
    /// </summary>
    public bool isTry=false;
    public int m_count = 1;
    #region Relief
    public UILabel label_ReliefTime = null;
    public UILabel label_Score = null;
    /// <summary>
    /// Relive countdown in seconds. Update counts it down while it is positive and calls
    /// ButtonReliveNo once it drops below zero, so zero means the countdown is idle.
    /// </summary>
    public float reliefTime = 0f;
    #endregion

    #region NewTask
    /// <summary>
    /// A value of 1 makes OpenChestEnd continue to the end panel. A value of 0 marks a chest bought
    /// in the shop, so no game end follows.
    /// </summary>
    public int chestIndext = 0;
    public CheckTask checkTask;
    public int taskStateIndext = 0;//0:游戏未开始 1:游戏已结束
    public Panel_Chest panelChest = null;
    public GameObject startAccelearteObject = null;

    /// <summary>
    /// Scene position of the accelerate prompt. The prompt is hidden by parking it at x = -50000,
    /// and StartShowAccelearteTime moves it back here for three seconds.
    /// </summary>
    private Vector3 startAccele_Position;

    #endregion

    #region End
    public UILabel end_Score = null;
    public UILabel end_Gold = null;
    public UILabel end_Dis = null;
    public StatusSwitch[] soundSwitch = null;
    public GameObject[] endObject;
    #endregion

    public ZPanel_Prompt panel_Prompt = null;
    /// <summary>
    /// Price tier, from 0 to 2, for ButtonReliveYes's table {1500, 3000, 6000}. It also selects
    /// which endShowGold object is shown.
    /// </summary>
    public int endPayGold = 0;
    /// <summary>
    /// Set when the shop is opened from the relive prompt, so ButtonShopClose leaves the menu
    /// hidden. Every shop close clears it.
    /// </summary>
    public bool endShop = false;
    [HeaderAttribute("+++++++++++++++++++++++++")]
    public float TestValue;
    [SerializeField]
    private int keyValue = 0;
    [SerializeField]
    private int keyBlack = 0;
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        // The array always has four slots, so taskItem needs at least four entries or the loop
        // below throws.
        taskIndext = new int[4];
        // A missing MaxTask key marks a fresh save. The slots get task ids 0 to 3 and the counter
        // ends at 3, the highest id used, so the next new task gets id 4.
        if (!PlayerPrefs.HasKey("MaxTask")||isTry)
        {
            PlayerPrefs.SetInt("MaxTask", 0);
            for (int i = 0; i < taskIndext.Length; i++)
            {
                PlayerPrefs.SetInt("TaskIndext" + i, i);
            }
            PlayerPrefs.SetInt("MaxTask", 3);
        }
        maxTask = PlayerPrefs.GetInt("MaxTask");
        for (int i = 0; i < taskIndext.Length; i++)
        {
            taskIndext[i] = PlayerPrefs.GetInt("TaskIndext" + i);
            taskItem[i].SetIndext(taskIndext[i]);
            print("MaxT:"+maxTask+"taskIndext:" + i + "," + taskIndext[i]);
        }
        // Remember where the prompt was placed in the scene before moving it far off-screen.
        startAccele_Position = startAccelearteObject.transform.position;
        startAccelearteObject.transform.position = new Vector3(-50000, 0, 0);
    }
    private void Start()
    {
        // GetSwitchTime fires after 2 s, and HeiBaoTime and ShowMenuTime fire after 3 s. The
        // switch checks at 3 s therefore see whatever SwitchPay and BlackPay have set by then.
        StartCoroutine(HeiBaoTime());
        ButtonStart();
        StartCoroutine(GetSwitchTime());
        StartCoroutine(ShowMenuTime());
        ButtonSta();
        print("===========22222" + keyValue);
        menu_Gold.text = gameMain.GetGold() + "";

        int state = ZSound.zSound.GetSourceState(SourceType.Bg);
        UpdateSoundState(state);
        // The handle is static, so it is fetched once and kept across the scene reloads done by
        // ButtonMenu and ButtonEndMenu. Every s_jo call in this class depends on this block having
        // run.
        if (s_jo == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (s_jo == null)
            {
                Debug.LogError("get static object fail***");
            }
            else
            {
                Debug.Log("jni init finish");
            }
        }
        // The table is static and filled once. mmHandle indexes it with m_payCode, so an ItemId
        // that is not added here throws KeyNotFoundException.
        if (s_payCodes == null)
        {
            s_payCodes = new Dictionary<ItemId, string>();

            s_payCodes.Add(ItemId.item1, "PAYCODE_ITEM1");
            s_payCodes.Add(ItemId.item2, "PAYCODE_ITEM2");
            s_payCodes.Add(ItemId.item3, "PAYCODE_ITEM3");
            s_payCodes.Add(ItemId.item4, "PAYCODE_ITEM4");
            s_payCodes.Add(ItemId.item5, "PAYCODE_ITEM5");
            s_payCodes.Add(ItemId.item6, "PAYCODE_ITEM6");
            s_payCodes.Add(ItemId.item7, "PAYCODE_ITEM7");
            s_payCodes.Add(ItemId.item8, "PAYCODE_ITEM8");
            s_payCodes.Add(ItemId.item9, "PAYCODE_ITEM9");
            Debug.Log("mm payCodes init finish");
        }
    }
    private void Update()
    {
        // Mirrors the countdown into a serialized field so it can be watched in the Inspector.
        TestValue = reliefTime;
        if (reliefTime > 0)
        {
            reliefTime -= Time.deltaTime;
            label_ReliefTime.text = reliefTime.ToString("0");
        }
        // Only a countdown that passes below zero counts as a timeout. Handlers that set it to
        // exactly 0 stop it silently, and ButtonReliveNo resets it to 0 so this branch fires once.
        if (reliefTime < 0)
        {
            ButtonReliveNo();
        }
    }

    /// <summary>
    /// After 3 s, if keyValue is 1, opens the award panel unless the notice is up or HeiBao has
    /// reached 11. It then schedules JS_TJJB to run first at 15 s and every 15 s after that.
    /// </summary>
    IEnumerator HeiBaoTime()
    {
        yield return new WaitForSeconds(3f);
        print("=================333" + keyValue);
        if (keyValue == 1)
        {
            print("============JS_TJJB" + PlayerPrefs.GetInt("HeiBao"));
            if (panel_Notice.activeInHierarchy == false && PlayerPrefs.GetInt("HeiBao") < 11)
            {
                print("============JS_TJJB2" + PlayerPrefs.GetInt("HeiBao"));
                panel_Award.SetActive(true);
            }
            print("============JS_TJJB3" + PlayerPrefs.GetInt("HeiBao"));

            InvokeRepeating("JS_TJJB", 15f, 15f);
            print("============JS_TJJB4" + PlayerPrefs.GetInt("HeiBao"));
        }
    }
    public void ButtonStart()
    {
        ZSound.zSound.PlaySound("Button");
        panel_Start.SetActive(true);

    }
    IEnumerator GetSwitchTime()
    {
        yield return new WaitForSeconds(2f);
        s_jo.CallStatic("getAdSwitch");
        s_jo.CallStatic("getBlackSwitch");
    }
    /// <summary>
    /// After 3 s, shows a banner and swaps the start splash for the menu. With keyValue 1, the
    /// notice shows while HeiBao is under 11; otherwise keyValue is cleared and blackClose is
    /// called on the activity.
    /// </summary>
    IEnumerator ShowMenuTime()
    {
        yield return new WaitForSeconds(3f);
        s_jo.CallStatic("showBanner");
        panel_Start.SetActive(false);
        panelMenu.SetActive(true);
        if (keyValue == 1)
        {
            panel_Notice.SetActive(PlayerPrefs.GetInt("HeiBao") < 11);
            if (PlayerPrefs.GetInt("HeiBao") < 11)
            {
                print("====AD已开");
            }
            else
            {
                keyValue = 0;
                s_jo.CallStatic("blackClose");

            }
        }
    }
    /// <summary>
    /// After 3 s, shows the ad button when keyBlack is 1 and hides it when keyBlack is 0. Any other
    /// value leaves the button unchanged.
    /// </summary>
    IEnumerator ShowButtonAdTime()
    {
        yield return new WaitForSeconds(3f);
        if (keyBlack == 1)
        {
            button_Ad.SetActive(true);
        }
        else if (keyBlack == 0)
        {
            button_Ad.SetActive(false);
        }
    }
    /// <summary>
    /// Only logs the state of the gift, award and notice panels when any of them is open. It
    /// changes nothing.
    /// </summary>
    public void ButtonSta()
    {
        if (panel_Gift.activeSelf == true || panel_Award.activeSelf == true || panel_Notice.activeSelf == true)
        {
            Debug.Log("fjieogjhoireghoiewfi");
            Debug.Log(panel_Gift.activeSelf + "@@@@@@!");
            Debug.LogError(panel_Award.activeSelf + "@@@@@@!!");
            Debug.LogError(panel_Notice.activeSelf + "@@@@@@!!!");
        }
    }

    public void MoreGame()
    {
        Debug.Log("fjieogjhoireghoiewfi");
        s_jo.CallStatic("MoreGame", "0");
    }
    public void ButtonStartTrue()
    {

    }
    /// <summary>
    /// A timeScale of 0 freezes Update's countdown and WaitForSeconds coroutines until a close or
    /// continue handler sets it back to 1.
    /// </summary>
    public void ButtonStop()
    {
        ZSound.zSound.PlaySound("Button");		
        panelStop.SetActive(true);
		Time.timeScale = 0;
        print("====暂停AD");
        s_jo.CallStatic("showInstl", "0");
    }
    public void ButtonStopClose()
    {
        ZSound.zSound.PlaySound("Button");
        panelStop.SetActive(false);
        Time.timeScale = 1;
    }
    public void ButtonContinue()
    {
        ZSound.zSound.PlaySound("Button");
        panelStop.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// timeScale is global and survives the reload, so it is reset first. The static GameState is
    /// set to Menu before the current scene reloads.
    /// </summary>
    public void ButtonMenu()
    {
        ZSound.zSound.PlaySound("Button");
        Time.timeScale = 1;
        GameMain.GameState = (int)GameState.Menu;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void ButtonChangeSound()
    {
        ZSound.zSound.PlaySound("Button");
    }
    /// <summary>
    /// Clears the award, gift and notice popups so none of them covers the run.
    /// </summary>
    public void ButtonStartGame()
    {
        panelMenu.SetActive(false);
        panelGame.SetActive(true);
        gameMain.StartGame();
        panel_Award.SetActive(false);
        panel_Gift.SetActive(false);
        panel_Notice.SetActive(false);
    }
    public void ButtonOptationOpen()
    {
        ZSound.zSound.PlaySound("Button");
        panelOptation.SetActive(true);
        s_jo.CallStatic("showInstl", "0");
    }
    public void ButtonOptationClose()
    {
        ZSound.zSound.PlaySound("Button");
        panelOptation.SetActive(false);
    }
    public void ButtonSelectPlayerOpen()
    {
        ZSound.zSound.PlaySound("Button");
        panelMenu.SetActive(false);
        panelPlayer.SetActive(true);
        s_jo.CallStatic("showInstl", "0");
    }
    public void ButtonSelectPlayerClose()
    {
        ZSound.zSound.PlaySound("Button");
        panelMenu.SetActive(true);
        panelPlayer.SetActive(false);
        s_jo.CallStatic("showInstl", "0");
    }
    public void ButtonSelectSkateboardOpen()
    {
        ZSound.zSound.PlaySound("Button");
        panelMenu.SetActive(false);
        panelSkateboard.SetActive(true);
        s_jo.CallStatic("showInstl", "0");
    }
    public void ButtonSelectSkateboardClose()
    {
        ZSound.zSound.PlaySound("Button");
        panelMenu.SetActive(true);
        panelSkateboard.SetActive(false);
    }
    public void ButtonShopOpen()
    {
        ZSound.zSound.PlaySound("Button");
        panelShop.SetActive(true);
        panelMenu.SetActive(false);
        s_jo.CallStatic("showInstl", "0");
        print("======插屏");
        print("======视频");
    }
    public void ButtonShopClose()
    {
        ZSound.zSound.PlaySound("Button");
        panelShop.SetActive(false);
        // When the shop was opened from the relive prompt, the menu stays hidden. Restoring
        // timeScale also ends the freeze set in ButtonReliveYes.
        if (endShop == false)
        {
            panelMenu.SetActive(true);
        }
        endShop = false;
        Time.timeScale = 1;
        s_jo.CallStatic("showInstl", "0");
    }
    public void ButtonsurAdsOpen()
    {
        ZSound.zSound.PlaySound("Button");
        s_jo.CallStatic("Video", "0");
        print("======视频");
    }
    public void freeCoins()
    {
        GameMain.Instance.ChangeGold(100);
    }
    public void ButtonsurAdsClose()
    {
        ZSound.zSound.PlaySound("Button");
        panel_SurtAds.SetActive(false);
    }
    /// <summary>
    /// Closing the notice leads to the gift panel, with the award panel beside it while HeiBao is
    /// under 11.
    /// </summary>
    public void ButtonNoticeClose()
    {
        ZSound.zSound.PlaySound("Button");
        panel_Notice.SetActive(false);
        Debug.Log("BUtton");
        panel_Gift.SetActive(true);
        panel_Award.SetActive(PlayerPrefs.GetInt("HeiBao") < 11);
        ButtonStartTrue();
    }
    public void ButtonGiftOpen()
    {
    }
    public void ButtonGiftClose()
    {
        ZSound.zSound.PlaySound("Button");
        panel_Gift.SetActive(false);
        // The award panel follows Timer.LoginEvryDayCounter. When that leaves it hidden,
        // ButtonAwardClose runs, which opens the TJJB panel instead.
        panel_Award.SetActive(Tools2333.Timer.LoginEvryDayCounter);
        if (panel_Award.activeSelf == false)
        {
            ButtonAwardClose();
        }
        ButtonStartTrue();
    }
    public void ButtonAwardGet()
    {
        ZSound.zSound.PlaySound("Button");
        panel_Award.SetActive(false);
    }
    /// <summary>
    /// Grants 5000 gold, adds to the daily HeiBao count and sends an item8 order through mmHandle.
    /// OnOrderSuccess has no item8 case, so this is the only gold granted. The panel closes even
    /// when GameMain.Instance is null.
    /// </summary>
    public void AddGold()
    {
        if (GameMain.Instance != null)
        {
            GameMain.Instance.ChangeGold(5000);
            HeiBaoCounter.AddCountByTody();
            m_payCode = ItemId.item8;
            mmHandle();
        }
        ButtonAwardClose();
    }
    public void ButtonAwardClose()
    {
        ZSound.zSound.PlaySound("Button");
        panel_Award.SetActive(false);
        panel_TJJB.SetActive(true);
    }
    /// <summary>
    /// InvokeRepeating from HeiBaoTime calls this every 15 s. It shows the panel again until HeiBao
    /// reaches 11.
    /// </summary>
    public void JS_TJJB()
    {
        panel_TJJB.SetActive(PlayerPrefs.GetInt("HeiBao") < 11);
        print("=================JS_TJJB");
    }
    /// <summary>
    /// Same grant as AddGold, but the order goes out under item9.
    /// </summary>
    public void AddTJJBGold()
    {
        if (GameMain.Instance != null)
        {
            GameMain.Instance.ChangeGold(5000);
            HeiBaoCounter.AddCountByTody();
            m_payCode = ItemId.item9;
            mmHandle();
        }

        panel_TJJB.SetActive(false);
        ButtonStartTrue();
    }
    public void ButtonTJJBClose()
    {
        ZSound.zSound.PlaySound("Button");
        panel_TJJB.SetActive(false);
        ButtonStartTrue();
    }
    public void BUttonReliveClose()
    {
        ZSound.zSound.PlaySound("Button");
        panelRelive.SetActive(false);
        panelAdsRelive.SetActive(true);
        // A value of 5000 keeps the timeout from firing while the ad-relive panel is open.
        // ButtonAdsReliveClose puts the countdown back to 5.
        reliefTime = 5000;
    }
    public void ButtonAdsReliveOpen()
    {

    }
    public void ButtonFreeReliveInvok()
    {
        ZSound.zSound.PlaySound("bg");
    }
    public void ButtonFreeRelive()
    {
        ZSound.zSound.PlaySound("Button");
        panelAdsRelive.SetActive(false);
        gameMain.Relief();
        reliefTime = 0;
    }
    /// <summary>
    /// Only order_n leads to a call in mmHandle. The other values are only logged.
    /// </summary>
    public enum mmFunc
    {
        order_n,
        order_time,
        query,
        unsubscribe
    }
    public void OnClickAdvert()
    {
        // The int overload of Random.Range excludes its upper bound, so the reward is 100 to 499
        // gold.
        int rand = UnityEngine.Random.Range(100, 500);
        // Keeps the first seven characters and appends the reward, for example "Reward:" plus 237.
        // Text shorter than seven characters makes Substring throw.
        string last = m_lable.text.Substring(0, 7);
        m_lable.text = last + rand;
        GameMain.Instance.ChangeGold(rand);
        // The menu label is refreshed from the PlayerPrefs Gold key, not from the amount just
        // added.
        GameMain.Instance.guiCamera.menu_Gold.text = PlayerPrefs.GetInt("Gold").ToString();
        ButtonsurAdsClose();
        panel_GetCoin.SetActive(true);
    }
    public void ButtonAdsReliveClose()
    {
        print("Ctrl+QWER");
        ZSound.zSound.PlaySound("Button");
        panelAdsRelive.SetActive(false);
        panelRelive.SetActive(true);
        reliefTime = 5;
    }
    public void OnClickFreeReLifeButton()
    {
        panelRelive.SetActive(false);
        panel_FreeRelive.SetActive(false);
        gameMain.Relief();
        reliefTime = 0;
    }
    /// <summary>
    /// Declining the free relive ends the game at once, with no task check.
    /// </summary>
    public void ButtonFreeReliveClose()
    {
        ZSound.zSound.PlaySound("Button");
        panel_FreeRelive.SetActive(false);
        panel_Chest.SetActive(false);
        chestIndext = 1;
        s_jo.CallStatic("showInstl", "0");
        panel_End.SetActive(true);
        EndShow();
        gameMain.GameEnd();
    }
    public void ButtonGetCoinClose()
    {
        ZSound.zSound.PlaySound("Button");
        panel_GetCoin.SetActive(false);
    }
    public GameObject coinButtonYes;
    public GameObject coinButtonNo;
    /// <summary>
    /// Entered on death with a price tier. With keyValue 1, the free relive may be offered first.
    /// Because &amp;&amp; binds tighter than ||, the paid relive opens whenever keyBlack is 1
    /// (hiding any free relive), or when keyBlack is 0 and no free relive shows. In every other
    /// case the method only plays a click and returns, leaving the countdown idle.
    /// </summary>
    public void ShowDiePanel(int Indext)
    {
        endPayGold = Indext;
        if (keyValue == 1)
        {
            panel_FreeRelive.SetActive(Tools2333.Timer.EvryDayReLifeCounter && PlayerPrefs.GetInt("HeiBao") < 11);
        }
        if (panel_FreeRelive.activeSelf == false && keyBlack == 0 || keyBlack == 1)
        {
            panel_FreeRelive.SetActive(false);
            panelRelive.SetActive(true);
            coinButtonYes.transform.localPosition = new Vector3(90, -275, -17);
            coinButtonNo.SetActive(true);
        }
        else
        {
            ZSound.zSound.PlaySound("Button");
            return;
        }
        // Shows only the price badge for the current tier. A tier outside the array shows none.
        for (int i = 0; i < endShowGold.Length; i++)
        {
            if (i == Indext)
            {
                endShowGold[i].SetActive(true);
            }
            else
            {
                endShowGold[i].SetActive(false);
            }
        }
        // Starts the five-second countdown that Update runs down.
        reliefTime = 5;
        label_Score.text = "" + (int)(gameMain.score);
        s_jo.CallStatic("showInstl", "0");
        print("chap插屏了");
    }

    public void ShowPanelChest(bool State)
    {
        panel_Chest.SetActive(State);
    }
    public void ButtonReliveYes()
    {
        s_jo.CallStatic("showInstl", "0");
        ZSound.zSound.PlaySound("Button");
        // The tier picks the price. For example, tier 1 passes -3000 to PayGold. A tier outside 0
        // to 2 throws IndexOutOfRangeException.
        int[] goldShow = new int[] { 1500, 3000, 6000 };
        bool isPay = gameMain.PayGold(-goldShow[endPayGold]);
        if (isPay)
        {
            panelRelive.SetActive(false);
            ZSound.zSound.PlaySound("bg");
            gameMain.Relief();
            reliefTime = 0;
        }
        else
        {
            panel_Prompt.ShowPrompt(Pay_ReLive);
            // Freezing time also freezes the relive countdown while the prompt waits for
            // Pay_ReLive.
            Time.timeScale = 0;
            return;
        }
    }

    /// <summary>
    /// State 0 resumes time. State 1 opens the shop with endShop set, and timeScale stays at 0
    /// until ButtonShopClose. Any other value only hides the prompt.
    /// </summary>
    private void Pay_ReLive(int State)
    {
        ZSound.zSound.PlaySound("Button");
        panel_Prompt.SetShow(false);
        switch (State)
        {
            case 0:
                Time.timeScale = 1;

                break;
            case 1:
                endShop = true;
                panelShop.SetActive(true);
                break;
        }
    }


    /// <summary>
    /// Reached from the button or from a countdown timeout. The task check that follows decides
    /// between the task panel and the end panel.
    /// </summary>
    public void ButtonReliveNo()
    {
        ZSound.zSound.PlaySound("Button");
        print("ButtonReliveNo");
        s_jo.CallStatic("quanpingVideo", "0");
        panelRelive.SetActive(false);
        CheckGameEndTask();
        reliefTime = 0;
    }
    public void ButtonTaskClose()
    {
        ZSound.zSound.PlaySound("Button");
        s_jo.CallStatic("showInstl", "0");
        panel_Task.SetActive(false);
        // After a game with finished tasks, closing the task list opens the chest, and
        // OpenChestEnd then continues to the end panel.
        if (taskStateIndext == 1)
        {
            chestIndext = 1;
            panel_Chest.SetActive(true);
        }
    }
    public void ButtonTask()
    {
        ZSound.zSound.PlaySound("Button");
        panel_Task.SetActive(true);
        if (keyBlack != 0)
        {
            s_jo.CallStatic("showInstl", "0");
        }
    }
    /// <summary>
    /// Buys one chest for 1500 gold and records PayChest. chestIndext 0 makes OpenChestEnd close
    /// the chest without ending a game. A failed payment shows a prompt routed to Shop_Pay.
    /// </summary>
    public void ShopOpenChest()
    {
        bool isPay = gameMain.PayGold(-1500);
        if (isPay)
        {
            PlayerPrefs.SetInt("PayChest", 1);
        }
        else
        {
            panel_Prompt.ShowPrompt(Shop_Pay);
            return;
        }
        panelChest.SetChestCount(1);
        panel_Chest.SetActive(true);
        chestIndext = 0;
    }
    private void Shop_Pay(int State)
    {
        ZSound.zSound.PlaySound("Button");
        panel_Prompt.SetShow(false);
        switch (State)
        {
            case 0:
                break;
            case 1:
                panelShop.SetActive(true);
                break;
        }
    }
    //开关换支付
    public void SwitchPay(string b)
    {
        // int.Parse throws FormatException on non-numeric text and leaves the field unchanged.
        keyBlack = int.Parse(b);
    }

    public void BlackPay(string a)
    {
        keyValue = int.Parse(a);
    }
    /// <summary>
    /// Matches finished task ids against the four slots. Each match of a finished id in slot j adds
    /// j, so an id held in two slots counts twice. For example, results {5, 9} with slots {4, 5, 6,
    /// 7} give tasks {1}, which means one chest.
    /// </summary>
    public void CheckGameEndTask()
    {
        List<int> taskReulsts = checkTask.CheckHaveTask();
        string taskstring = string.Empty;
        for (int i = 0; i < taskReulsts.Count; i++)
        {
            taskstring += taskReulsts[i] + ",";
        }
        Debug.LogError("EndTask:" + taskstring);
        List<int> tasks = new List<int>();
        for (int i = 0; i < taskReulsts.Count; i++)
        {
            for (int j = 0; j < taskIndext.Length; j++)
            {
                Debug.LogError(taskReulsts[i] + "   " + taskIndext[j]);
                if (taskReulsts[i] == taskIndext[j])
                {
                    tasks.Add(j);
                }
            }
        }
        // Any finished task opens the task panel with one chest per match. With none, the game
        // goes straight to the end panel.
        if (tasks.Count > 0)
        {
            panel_Task.SetActive(true);
            taskStateIndext = 1;
            panelChest.SetChestCount(tasks.Count);
        }
        else
        {
            panel_End.SetActive(true);
            panelAdsRelive.SetActive(false);
            EndShow();
            gameMain.GameEnd();

            s_jo.CallStatic("showInstl", "0");
        }
        // Each finished slot gets the next id. With maxTask at 7, it becomes 8 and the slot gets
        // task 8. From 85 on, ids are drawn at random within taskText's length, so they can
        // repeat. The old and new slot items get move indices 2 and 1.
        for (int i = 0; i < tasks.Count; i++)
        {
            maxTask += 1;
            //maxTask:任务的数量
            taskItem[tasks[i]].SetMoveIndext(2);
            newTaskItem[tasks[i]].SetMoveIndext(1);
            int rand = maxTask;
            if (rand >= 85)
            {
                rand = UnityEngine.Random.Range(0, TaskText.taskText.Length);
            }
            PlayerPrefs.SetInt("TaskIndext" + tasks[i], rand);
            print("MaxT:" + maxTask + "End:TaskIndext:" + tasks[i] + "," + rand);
            newTaskItem[tasks[i]].SetIndext(rand);
        }
        // Written even when nothing changed, in which case it stores the same value.
        PlayerPrefs.SetInt("MaxTask", maxTask);
    }
    public void OpenChestEnd()
    {
        panel_Chest.SetActive(false);
        if (chestIndext == 1)
        {
            panel_End.SetActive(true);
            EndShow();
            gameMain.GameEnd();
        }
    }
    /// <summary>
    /// Only a strictly higher score counts as a new best and swaps endObject[0] for endObject[1],
    /// so a tie does not count. Score and distance are truncated to int.
    /// </summary>
    private void EndShow()
    {
        if (gameMain.score > gameMain.maxScore)
        {
            gameMain.SetMaxScore((int)gameMain.score);
            endObject[0].gameObject.SetActive(false);
            endObject[1].gameObject.SetActive(true);
        }
        else
        {
            endObject[0].gameObject.SetActive(true);
            endObject[1].gameObject.SetActive(false);
        }
        end_Score.text = "" + (int)(gameMain.score);
        end_Gold.text = "" + gameMain.addGold;
        end_Dis.text = "" + (int)gameMain.MoveDistance();
    }
    public void ButtonEndMenu()
    {
        ZSound.zSound.PlaySound("Button");
        GameMain.GameState = (int)GameState.Menu;
        s_jo.CallStatic("showInstl", "0");
        Application.LoadLevel(Application.loadedLevel);
    }
    public void ButtonShowBar()
    {
        ZSound.zSound.PlaySound("Button");
        if (gameMain.showBarValue == 1)
        {
            gameMain.UseShowBar();
        }
    }
    public void ButtonStartAccelearte()
    {
        ZSound.zSound.PlaySound("Button");
        gameMain.SetAccelerate(true, 10f);
        // Moves the prompt back off-screen once it is used.
        startAccelearteObject.transform.position = new Vector3(-50000, 0, 0);
    }
    public void StartShowAccelearte()
    {
        // Starting by name means a second call while one is running starts a second copy, and the
        // earlier copy's hide can cut the later display short.
        StartCoroutine("StartShowAccelearteTime");
    }

    IEnumerator StartShowAccelearteTime()
    {
        startAccelearteObject.transform.position = startAccele_Position;
        yield return new WaitForSeconds(3f);
        startAccelearteObject.transform.position = new Vector3(-50000, 0, 0);
    }

    #region Seting Function
    public void Button_ChangeSoundState()
    {
        print("Button_ChangeSoundState");
        // A state of 0 becomes 1 and any other state becomes 0. The Bg state drives both Bg and
        // Fx, so the two stay in step.
        int state = ZSound.zSound.GetSourceState(SourceType.Bg);
        if (state == 0)
        {
            state = 1;
        }
        else
        {
            state = 0;
        }
        ZSound.zSound.SetSourceState(SourceType.Bg, state);
        ZSound.zSound.SetSourceState(SourceType.Fx, state);
        UpdateSoundState(state);
    }
    private void UpdateSoundState(int State)
    {
        print(State);
        for (int i = 0; i < soundSwitch.Length; i++)
        {
            soundSwitch[i].SetState(State);
        }
    }
    #endregion

    static Dictionary<ItemId, string> s_payCodes;
    static AndroidJavaObject s_jo = null;
    /// <summary>
    /// Shared between mmHandle, which sends the matching pay code, and OnOrderSuccess, which reads
    /// it to choose the gold grant. Changing it between the order and the callback changes the
    /// grant.
    /// </summary>
    public ItemId m_payCode = ItemId.item1;
    public GameObject m_target;
    public mmFunc m_mmF;
    public bool m_isNextCycle = false;
    /// <summary>
    /// A null or empty pay code stops with an error log. A null m_target falls back to this object,
    /// and the target is only logged.
    /// </summary>
    public void mmHandle()
    {
        print("dasdas");
        string payCode = s_payCodes[m_payCode];
        print("duanle");
        if (payCode == null || payCode == string.Empty)
        {
            Debug.LogError("get item id error!!!!");
            return;
        }
        print("dsadasdasd");
        if (m_target == null)
        {
            m_target = gameObject;
        }
        print("dsadasdasd");
        string functionName = m_mmF.ToString();
        Debug.Log("mm function name : " + functionName + "!!!!");

        Debug.Log("item id : " + payCode);
        Debug.Log("callBack object name : " + m_target.name);
        Debug.Log("buy count : " + m_count);
        switch (m_mmF)
        {
            case mmFunc.order_n:
                s_jo.CallStatic("order_pay", payCode);
                break;
        }
    }
    public void Pay9()
    {
        // This is the only purchase that stops the bg sound before ordering.
        ZSound.zSound.StopSound("bg");
        m_payCode = ItemId.item1;
        mmHandle();
    }
    public void Pay49()
    {

        m_payCode = ItemId.item2;
        mmHandle();
    }
    public void Pay100()
    {
        m_payCode = ItemId.item3;
        mmHandle();
    }
    public void Pay150()
    {
        m_payCode = ItemId.item4;
        mmHandle();
    }
    public void Pay290()
    {
        m_payCode = ItemId.item5;
        mmHandle();
    }
    public void OnHasAuth(string msg)
    {
    }
    /// <summary>
    /// Grants gold for items 1 to 5 according to the current m_payCode. For example, item3 adds
    /// 30000 through PayGold. item8 and item9 match no case and add nothing.
    /// </summary>
    public void OnOrderSuccess(string msg)
    {
        print(msg);
        switch (m_payCode)
        {
            case ItemId.item1:
                gameMain.PayGold(750);
                break;
            case ItemId.item2:
                gameMain.PayGold(4500);
                break;
            case ItemId.item3:
                gameMain.PayGold(30000);
                break;
            case ItemId.item4:
                gameMain.PayGold(58000);
                break;
            case ItemId.item5:
                gameMain.PayGold(100000);
                break;
        }
    }
    public void OnOrderFailed(string msg)
    {
    }
    public void OnQuerySuccess(string msg)
    {
    }
    public void OnQueryFailed(string msg)
    {
    }
    public void OnUnsubSuccess(string msg)
    {
    }
    public void OnUnsubFailed(string msg)
    {
    }

    /// <summary>
    /// These three methods differ only in the string passed to the activity's Video call.
    /// </summary>
    public void Video_role()
    {
        s_jo.CallStatic("Video", "7");
        print("免费人物视频");
    }
    public void  Video_huaban()
    {
        s_jo.CallStatic("Video","8");
        print("免费huaban 视频");
    }
    public void Video_fuhuo()
    {
        s_jo.CallStatic("Video", "9");
        print("免费富湖 视频");
    }
}
