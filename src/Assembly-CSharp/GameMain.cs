/*
 * Central run controller: it turns this object's z travel into the score, counts coins, times the
 * magnet, accelerate and invincible power-ups, and handles player, skateboard and gold changes.
 * Saved values live in PlayerPrefs and are read in Awake, in Start, or lazily in GetGold. Each
 * power-up stores an absolute Time.time deadline that CheckPropTime compares every frame. The
 * static GameState gates in-run timing; StartGameTime and Relief set it to 1. AddGoldEvent and
 * GameEnd_Event let other components, such as CheckTask, react to coins and to the end of a run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameMain : MonoBehaviour
{
    /// <summary>
    /// Set by the first GameMain to wake; later instances leave it unchanged.
    /// </summary>
    public static GameMain Instance;

    public PlayerControl playerControl;
    public GUICamera guiCamera;
    public StartCamera startCamera;

    /// <summary>
    /// 0为菜单，1为游戏中
    /// </summary>
    public static int GameState;
    
    /// <summary>
    /// 金币吃到后的光效
    /// </summary>
    public ParticleSystem addGoldShow;
    /// <summary>
    /// 分数
    /// </summary>
    public float score;
    /// <summary>
    /// 加的金币
    /// </summary>
    public int addGold;

    //开始点，用来判定距离
    private Vector3 playerStartPoint;

    
    public PlayerChange playerChange;
    public ShowObject showSkateboard;
    /// <summary>
    /// 吃道具碰撞
    /// </summary>
    public BoxCollider remProp;
    /// <summary>
    /// 吃道具碰撞
    /// </summary>
    public BoxCollider remPropAccelerate;
    /// <summary>
    /// 是否佩戴磁铁
    /// </summary>
    public bool isMagnet;
    /// <summary>
    /// 磁铁剩余时间
    /// </summary>
    public float magnetTime;
    /// <summary>
    /// 是否加速
    /// </summary>
    public bool isAccelerate;
    /// <summary>
    /// 加速剩余时间
    /// </summary>
    public float accelerateTime;
    /// <summary>
    /// 加速火焰特效
    /// </summary>
    public ParticleSystem particleAccelerate;
    /// <summary>
    /// 无敌状态、
    /// </summary>
    public bool isInvincible;
    /// <summary>
    /// 无敌剩余时间
    /// </summary>
    public float invincibleTime;
    /// <summary>
    /// 无敌特效
    /// </summary>
    public ParticleSystem particle_Invincible;
    /// <summary>
    /// 无敌状态下的对象
    /// </summary>
    public GameObject invincible_Object;
    /// <summary>
    /// 是否免疫
    /// </summary>
    public bool isRelief;

    /// <summary>
    /// 吃东西后需要填充的
    /// </summary>
    public ShowBar showBar;
    /// <summary>
    /// Fill level of showBar, from 0 to 1. It rises during play and is emptied by UseShowBar.
    /// </summary>
    public float showBarValue;
    /// <summary>
    /// 最高分
    /// </summary>
    public int maxScore;
    /// <summary>
    /// -1 means not yet loaded; GetGold reads the saved value on first use.
    /// </summary>
    public int gold=-1;






    /// <summary>
    /// 角色
    /// </summary>
    private int[] pay_Player = new int[] { 0, 5, 650000, 110000, 150000, 65000 };
    /// <summary>
    /// 滑板，
    /// </summary>
    private int[] pay_Skateborad = new int[] { 0, 1000, 15000, 320000, 160000, 150000, 65000, 21000 };
    public int select_Player;
    public int select_Skateboard;
    public ShowObject[] showObject;

    /// <summary>
    /// 本局吃磁铁加的金币数
    /// </summary>
    public int magnetAddGold;
    /// <summary>
    /// 所有磁铁吃的金币
    /// </summary>
    public int allMagnetAddGold;
    /// <summary>
    /// Seconds of play this run; it advances only while GameState is 1.
    /// </summary>
    public float gameTime;

    /// <summary>
    /// 储存所有已经支付费用的数额
    /// </summary>
    public int allPayGold;

    public bool isDele;
    /// <summary>
    /// Index chosen by the last SelectPlayer or SelectSkateboard call. Reward_Player and
    /// Reward_Skateboard grant this index, so one of those selects must run first.
    /// </summary>
    public int rewardIndext;
	public delegate void AddGoldDelegate();
	/// <summary>
	/// Raised by AddGold after its own counting is done.
	/// </summary>
	public event AddGoldDelegate AddGoldEvent;

    public delegate void GameEnd_Delegate();
    /// <summary>
    /// Raised by GameEnd after the run's coins are added to saved gold.
    /// </summary>
    public event GameEnd_Delegate GameEnd_Event;

	// Use this for initialization
	void Awake () 
    {
        if (Instance == null)
        {
            Instance = this;
        }
        allMagnetAddGold = PlayerPrefs.GetInt("allMagnetAddGold");

        select_Player = PlayerPrefs.GetInt("select_Player");
        // A missing key defaults the skateboard to 0, and the chosen board is shown at once.
        if (!PlayerPrefs.HasKey("select_Skateboard"))
        {
            select_Skateboard = 0;
        }
        else
        {
            select_Skateboard = PlayerPrefs.GetInt("select_Skateboard");
        }
        showSkateboard.ShowIndext(select_Skateboard);

        allPayGold = PlayerPrefs.GetInt("allPayGold");
	}
	
	// Use this for initialization
	void Start () 
    {
        // The start point is taken in Start, so score and MoveDistance measure from where this
        // object stood at that moment.
        playerStartPoint = transform.position;
		ZSound.zSound.PlaySound("bg",true,SourceType.Bg,"Sound/");
		maxScore = PlayerPrefs.GetInt("maxScore");
	}
    /// <summary>
    /// Grants player 1: shows it with skateboard 1, closes the gift panel, saves Player1 as 1 and
    /// hands the item6 code to GUICamera's mmHandle.
    /// </summary>
    public void OnGetPlayer()
	{
        PlayerChange.Instance.ChangeShowPlayer(1);
        ShowObject.Instance.ShowIndext(1);
        GUICamera.Instance.ButtonGiftClose();
		PlayerPrefs.SetInt("Player1",1);
		GUICamera.Instance.m_payCode=ItemId.item6;
		GUICamera.Instance.mmHandle();
	}
    /// <summary>
    /// 赞助楚留香
    /// </summary>
    public void OnClicked0()
    {
        OnGetPlayer();
        // The TestQUALAZO call and the daily HeiBaoCounter increment run only when that instance
        // exists.
        if (TestQUALAZO.Instance != null)
        {
            TestQUALAZO.Instance.Onclicked();
            HeiBaoCounter.AddCountByTody();
        }
    }


	// Update is called once per frame
	void Update () 
    {
        // Number keys 0 to 5 switch the shown player directly. P deletes every PlayerPrefs key, C
        // adds 5000 gold and A adds one coin.
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            Debug.LogError("0");
            PlayerChange.Instance.ChangeShowPlayer(0);
        }
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            Debug.LogError("1");
            PlayerChange.Instance.ChangeShowPlayer(1);
            ShowObject.Instance.ShowIndext(1);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            Debug.LogError("2");
            PlayerChange.Instance.ChangeShowPlayer(2);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            Debug.LogError("3");
            PlayerChange.Instance.ChangeShowPlayer(3);
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            Debug.LogError("4");
            PlayerChange.Instance.ChangeShowPlayer(4);
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            Debug.LogError("5");
           PlayerChange.Instance.ChangeShowPlayer(5);
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            PlayerPrefs.DeleteAll();
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            ChangeGold(5000);
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            AddGold();
        }
        

        // Score is five times the z distance from the start, in either direction: 200 units
        // travelled gives 1000.
        score = Mathf.Abs(transform.position.z - playerStartPoint.z)*5;
        guiCamera.game_Score.text = ((int)score)+string.Empty;


        // Power-up expiry is checked every frame, even outside a run.
        CheckPropTime();


        if (GameState == 1)
        {
            gameTime += Time.deltaTime;
            // Adds 1/60 per second, so an empty bar fills in 60 seconds of play. The clamp below
            // removes overshoot on the final frame.
            if (showBarValue < 1)
            {
                showBarValue += Time.deltaTime * (1 / 60.0f);
            }
            if (showBarValue > 1)
            {
                showBarValue = 1;
            }
            showBar.SetSlider(showBarValue);
        }
	}
    /// <summary>
    /// 移动距离
    /// </summary>
    /// <returns></returns>
    public float MoveDistance()
    {
        return Mathf.Abs(transform.position.z - playerStartPoint.z);
    }

    public void CheckPropTime()
    {
        // Each power-up ends once Time.time passes its deadline. Ending it clears the flag and
        // runs that power-up's off branch.
        if (isMagnet && Time.time > magnetTime)
        {
            SetMagnet(false, 0);
        }

        if (isAccelerate && Time.time > accelerateTime)
        {
            SetAccelerate(false, 0);
        }

        if (isInvincible && Time.time > invincibleTime)
        {
            SetInvincible(false, 0);
        }
    }
    
    public void SetMagnet(bool State, float StateTime)
    {
        // Turning the magnet off only clears the flag; the deadline is left as it was.
        isMagnet = State;


        if (State)
        {
            ZSound.zSound.PlaySound("prop", false, SourceType.Fx, "Sound/");
            magnetTime = Time.time + StateTime;

        }
    }
    //加速效果不做碰撞剔除
    public void SetAccelerate(bool State, float StateTime)
    {

        isAccelerate = State;
        if (State)
        {
            ZSound.zSound.PlaySound("prop", false, SourceType.Fx, "Sound/");
            accelerateTime = Time.time + StateTime;
            // Triples the current forward speed. Turning off passes -1 to SetPropSpeed and returns
            // to the Normal animation.
            playerControl.SetPropSpeed(playerControl.moveVelocity.z * 3);
            particleAccelerate.Play();
            playerControl.PlayAni("Run");
        }
        else
        {
            playerControl.SetPropSpeed(-1);
            particleAccelerate.Stop();
            playerControl.PlayAni("Normal");
        }
        // The accelerate pickup collider is enabled exactly while acceleration is on.
        remPropAccelerate.enabled = State;
    }
    public void SetInvincible(bool State, float StateTime)
    {
        isInvincible = State;
        // The deadline is reset even when turning off; the invincible object, if assigned, is
        // shown or hidden to match.
        invincibleTime = Time.time + StateTime;

        if (State)
        {
            ZSound.zSound.PlaySound("prop", false, SourceType.Fx, "Sound/");
        }
        if (invincible_Object != null)
        {
            invincible_Object.SetActive(State);
        }
    }

    /// <summary>
    /// 加金币
    /// </summary>
    public void AddGold()
    {
        // addGold counts this run's coins only; GameEnd later adds them to saved gold.
        addGold++;
        guiCamera.game_Gold.text = addGold+string.Empty;
        addGoldShow.Play();
        // Coins taken with the magnet on count toward both the run's magnet total and the all-time
        // magnet total.
        if(isMagnet)
        {
            magnetAddGold++;
            allMagnetAddGold++;
        }
        ZSound.zSound.PlaySound("prop", false, SourceType.Fx, "Sound/");
        if (AddGoldEvent != null)
        {
            AddGoldEvent();
        }
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StartGame()
    {
        StartCoroutine("StartGameTime");
    }
    /// <summary>
    /// Plays the start animation and camera move, then after 0.5 s starts the run by setting
    /// GameState to 1.
    /// </summary>
    IEnumerator StartGameTime()
    {
        playerControl.ani.Play("Start");
        startCamera.StartGame(true);
        yield return new WaitForSeconds(0.5f);
        ZSound.zSound.PlaySound("start", false, SourceType.Fx, "Sound/");
        GameState = 1;
        // Skateboards 4 and 6 set a start speed of 1.5; boards 3, 5 and 7 trigger GUICamera's
        // accelerate display.
        if (select_Skateboard == 4||select_Skateboard==6)
        {
            playerControl.SetStartSpeed(1.5f);
        }
        if (select_Skateboard == 3 || select_Skateboard == 5||select_Skateboard==7)
        {
            guiCamera.StartShowAccelearte();
        }
    }

    /// <summary>
    /// Loads from PlayerPrefs once; later calls return the cached value.
    /// </summary>
    public int GetGold()
    {
        if (gold == -1)
        {
            gold = PlayerPrefs.GetInt("Gold");
        }
        return gold;
    }


    public void ChangeGold(int State)
    {
        // Positive amounts add and negative amounts spend. The result is clamped at 0, shown on
        // the menu and saved.
        gold += State;
        if (gold < 0)
        {
            gold = 0;
        }
        guiCamera.menu_Gold.text = gold + string.Empty;
        PlayerPrefs.SetInt("Gold", gold);
        Debug.Log("Ellipsis.Orc");
    }

    /// <summary>
    /// Costs are passed as negative amounts. With 1200 gold, PayGold(-1000) leaves 200, adds 1000
    /// to allPayGold and returns true. PayGold(-1500) changes nothing and returns false.
    /// </summary>
    public bool PayGold(int StateGold)
    {
        Debug.LogError(StateGold + "  " + gold);
        int _tempGold = gold;
        _tempGold += StateGold;
        if (_tempGold >= 0)
        {
            ChangeGold(StateGold);
            UpdateGold();
            allPayGold += Mathf.Abs(StateGold);
            PlayerPrefs.SetInt("allPayGold", allPayGold);
            return true;
        }
        return false;
    }

    public void UpdateGold()
    {
        PlayerPrefs.SetInt("Gold", gold);
    }

    /// <summary>
    /// 获取角色，
    /// </summary>
    public void GetPlayer111()
    {
        Debug.LogError("切换角色");

        SelectPlayer(1);
    }
    /// <summary>
    /// 供界面选择角色
    /// </summary>
    /// <param name="Indext"></param>
    public void SelectPlayer(int Indext)
    {
        Debug.LogError("SelectPlayer:"+Indext);
		rewardIndext=Indext;
		// "1" means owned, so the player is shown. "0" opens the role video panel and stops. Any
		// other value skips both branches and still selects the index.
		string n_State=ZGameClass.GetPlayer(Indext);
        if (n_State == "1")
        {
            playerChange.ChangeShowPlayer(Indext);
        }
        else if (n_State == "0")
        {
            GUICamera.Instance.Video_role();
            return;
        }
        Debug.LogError("n_State:"+n_State);
        SetSelect_Palyer(Indext);
        UpdateShow();
    }

    public void Reward_Player()
    {
        // Marks rewardIndext as owned, then shows, saves and refreshes it as an owned selection
        // would.
        ZGameClass.SetPlayer(rewardIndext, "1");
        playerChange.ChangeShowPlayer(rewardIndext);
        SetSelect_Palyer(rewardIndext);
        UpdateShow();
    }

    private void To_Pay(int State)
    {
        // Always hides the prompt. 1 also opens the shop; 0 and any other value do nothing more.
        guiCamera.panel_Prompt.SetShow(false);
        switch (State)
        {
            case 0:
                break;
            case 1:
                guiCamera.panelShop.SetActive(true);
                break;
        }
    }

    //更新选择之后调用，将所有物体进行自身的更新
    private void UpdateShow()
    {
        // Each ShowObject refreshes its own state after a selection changes.
        for (int i = 0; i < showObject.Length; i++)
        {
            showObject[i].UpdateShowState();
        }
    }


    /// <summary>
    /// 供界面选择，
    /// </summary>
    /// <param name="Indext"></param>
    public void SelectSkateboard(int Indext)
    {
		rewardIndext=Indext;
        print("选择//??");
        string n_State = ZGameClass.GetSkateboard(Indext);
        // Unlike SelectPlayer, any value other than "1" opens the skateboard video and returns.
        if (n_State == "1")
        {
            showSkateboard.ShowIndext(Indext);
        }
        else
        {
            GUICamera.Instance.Video_huaban();
            return;
        }
        SetSelect_Skateboard(Indext);
        UpdateShow();
    }
    public void Reward_Skateboard()
    {
        showSkateboard.ShowIndext(rewardIndext);
        ZGameClass.SetSkateboard(rewardIndext, "1");
        SetSelect_Skateboard(rewardIndext);
        UpdateShow();
    }
    void SetSelect_Palyer(int State)
    {
        select_Player = State;
        // Saved immediately so the next Awake restores the choice.
        PlayerPrefs.SetInt("select_Player", select_Player);
    }
    void SetSelect_Skateboard(int State)
    {
        select_Skateboard = State;
        // Saved immediately so the next Awake restores the board.
        PlayerPrefs.SetInt("select_Skateboard", select_Skateboard);
    }

    /// <summary>
    /// 碰到障碍物时的重启设置，
    /// </summary>
    public void Relief()
    {
        // Revives the player and resumes the run. ReTime then keeps remProp enabled and isRelief
        // set for one second.
        playerControl.isDie = false;
        ZSound.zSound.PlaySound("bg");
        GameState = 1;
        StartCoroutine("ReTime");
    }
    IEnumerator ReTime()
    {
        isRelief = true;
        remProp.enabled = true;
        yield return new WaitForSeconds(1);
        remProp.enabled = false; 
        isRelief = false;
    }

    public void UseShowBar()
    {
        // Spending the bar empties it and grants 10 seconds of acceleration.
        showBarValue=0;
        SetAccelerate(true,10);
    }

    public void SelectSkateBoard(int State)
    {
        // Sets the board without saving it or changing the shown model.
        select_Skateboard = State;
    }
    public void GameEnd()
    {
        // Adds this run's coins to saved gold before listeners run, then saves the all-time magnet
        // total and stops the music.
        ChangeGold(addGold);
        UpdateGold();
        if (GameEnd_Event != null)
        {
            GameEnd_Event();
        }
        PlayerPrefs.SetInt("allMagnetAddGold", allMagnetAddGold);
        ZSound.zSound.StopSound("bg");
    }

    /// <summary>
    /// 设置最大距离
    /// </summary>
    /// <param name="MaxScore"></param>
    public void SetMaxScore(int MaxScore)
    {
        // Stores and saves the value as given; it does not compare it with the current best.
        maxScore = MaxScore;
        PlayerPrefs.SetInt("maxScore", maxScore);
    }
	public void Button_AddGold()
	{
	}


}
