/*
 * Tracks per-run counters and decides which numbered tasks the current run has met. Awake
 * subscribes to gold, prop, jump and down events from GameMain, PropCenter and PlayerControl, and
 * each event either bumps a counter or appends to haveProp. CheckHaveTask tests these counters
 * together with GameMain values, RemoveProp counts, the static Panel_Chest.rewardNumber and
 * GUICamera.endPayGold. It appends the index of every met condition to taskHaveIndext and returns
 * that list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CheckTask : MonoBehaviour
{
    public GUICamera guiCamera;
    public GameMain gameMain;
    public PropCenter propCenter;
    public PlayerControl playerControl;
    //吃到的金币计数器
    public int collectionGold;
    //当疯吃到的金币计数器
    public int collectionGold_Ones;
    //跳起计数器
    public int jumpNumber;
    //下滑计数器
    public int downNumber;
    //当局删除道具计数器
    public RemoveProp removeProp;
    //计算当前达成任务的列表
    public List<int> taskHaveIndext = new List<int>(); 
    //计算道具列表
    public List<PropType> haveProp = new List<PropType>(); 
	// Use this for initialization
	void Awake () 
    {
        // Subscribing in Awake makes counting live before the Start of any object present at scene
        // load. All four inspector references must already be set, or these lines throw.
        gameMain.AddGoldEvent += AddGold;
        propCenter.AddPropEvent += AddProp;
        playerControl.JumperEvent += Jumper;
        playerControl.DownEvent += Down;
    }
    void Start()
    {
        // Replaces the total with the saved value. collectionGold_Ones is not loaded, so it counts
        // only the coins of the current run.
        collectionGold = PlayerPrefs.GetInt("collectionGold");
    }
    // Update is called once per frame
    void Update () 
    {
	
	}

    /// <summary>
    /// Every condition is tested in order, and several can hold at once; each one that holds
    /// appends its own fixed index. Indices are not contiguous, and some conditions repeat others:
    /// a magnet count of at least 5 yields 14, 23, 56 and 67. For example, a score of 7000 adds 1
    /// and 9 but not 18. The list is appended to, not replaced, and the same instance is returned
    /// each time.
    /// </summary>
    public List<int> CheckHaveTask()
    {
        // 600 coins this run adds both 0 and, further down, 3 (the 200 threshold).
        if (collectionGold_Ones >= 500)
        {
            taskHaveIndext.Add(0);
        }
        if (gameMain.score >= 1000)
        {
            taskHaveIndext.Add(1);
        }
        if (GetHavePropCount(PropType.Magnet) >= 2)
        {
            taskHaveIndext.Add(2);
        }
        if (collectionGold_Ones >= 200)
        {
            taskHaveIndext.Add(3);
        }
        if (jumpNumber >= 20)
        {
            taskHaveIndext.Add(4);
        }
        if (GetHavePropCount(PropType.Accelerate) >= 2)
        {
            taskHaveIndext.Add(5);
        }
        if (downNumber >= 30)
        {
            taskHaveIndext.Add(6);
        }
        // Passes while total spending is at or below 2000, including when nothing was spent.
        if (gameMain.allPayGold <= 2000)
        {
            taskHaveIndext.Add(7);
        }
        // Uses strictly greater than 20, while indices 40 and 55 use at-or-above thresholds on the
        // same sum.
        if (removeProp.GetRemoveNumber(PropType.Down) + removeProp.GetRemoveNumber(PropType.Jump) > 20)
        {
            taskHaveIndext.Add(8);
        }
        if (gameMain.score >= 6000)
        {
            taskHaveIndext.Add(9);
        }
        if (gameMain.GetGold() >= 2500)
        {
            taskHaveIndext.Add(10);
        }
        if (jumpNumber >= 30)
        {
            taskHaveIndext.Add(11);
        }
        // PayChest acts as a one-shot flag: it is read and then reset to 0. Index 12 is therefore
        // reported only by the first check after the flag was set to 1.
        int n_PayChest = PlayerPrefs.GetInt("PayChest");
        if (n_PayChest == 1)
        {
            taskHaveIndext.Add(12);
            PlayerPrefs.SetInt("PayChest", 0);
        }
        if (GetHavePropCount(PropType.Accelerate) >= 1)
        {
            taskHaveIndext.Add(13);
        }
        if (GetHavePropCount(PropType.Magnet) >= 5)
        {
            taskHaveIndext.Add(14);
        }
        if (GetHavePropCount(PropType.Accelerate) >= 2)
        {
            taskHaveIndext.Add(15);
        }
        if (gameMain.magnetAddGold >= 40)
        {
            taskHaveIndext.Add(16);
        }
        // Passes for short runs: gameTime grows only while GameState is 1, so a run ending within
        // 10 seconds qualifies.
        if (gameMain.gameTime <= 10)
        {
            taskHaveIndext.Add(17);
        }
        if (gameMain.score >= 20000)
        {
            taskHaveIndext.Add(18);
        }
        // Requires a run with no coins picked up and a score of 4000 or more.
        if (gameMain.addGold == 0 && gameMain.score >= 4000)
        {
            taskHaveIndext.Add(19);
        }
        if (gameMain.GetGold() >= 5000)
        {
            taskHaveIndext.Add(20);
        }
        if (gameMain.GetGold() >= 50000)
        {
            taskHaveIndext.Add(21);
        }
        if (removeProp.GetRemoveNumber(PropType.Down) >= 40)
        {
            taskHaveIndext.Add(22);
        }
        if (GetHavePropCount(PropType.Magnet) >= 5)
        {
            taskHaveIndext.Add(23);
        }
        if (gameMain.allMagnetAddGold >= 160)
        {
            taskHaveIndext.Add(24);
        }
        if (gameMain.allMagnetAddGold >= 1600)
        {
            taskHaveIndext.Add(25);
        }
        if (GetHavePropCount(PropType.Magnet) >= 2)
        {
            taskHaveIndext.Add(26);
        }
        if (gameMain.addGold >= 400)
        {
            taskHaveIndext.Add(27);
        }
        // maxScore is the saved best score, not the current run's score.
        if (gameMain.maxScore >= 100000)
        {
            taskHaveIndext.Add(28);
        }
        if (GetHavePropCount(PropType.Invincible) >= 5)
        {
            taskHaveIndext.Add(29);
        }
        if (GetHavePropCount(PropType.Magnet) >= 3)
        {
            taskHaveIndext.Add(30);
        }
        if (gameMain.score >= 50000)
        {
            taskHaveIndext.Add(31);
        }
        if (gameMain.allPayGold >= 4000)
        {
            taskHaveIndext.Add(32);
        }
        if (GetHavePropCount(PropType.Magnet) >= 15)
        {
            taskHaveIndext.Add(33);
        }
        if (GetHavePropCount(PropType.Magnet) >= 2)
        {
            taskHaveIndext.Add(34);
        }
        if (GetHavePropCount(PropType.Invincible) >= 5)
        {
            taskHaveIndext.Add(35);
        }
        // rewardNumber is read from Panel_Chest as a static value, so it is shared across
        // instances rather than tied to this run's object.
        if (Panel_Chest.rewardNumber >= 5)
        {
            taskHaveIndext.Add(36);
        }
        if (gameMain.score >= 250000)
        {
            taskHaveIndext.Add(37);
        }
        if (Panel_Chest.rewardNumber >= 3)
        {
            taskHaveIndext.Add(38);
        }
        if (gameMain.magnetAddGold >= 2400)
        {
            taskHaveIndext.Add(39);
        }
        if (removeProp.GetRemoveNumber(PropType.Down) + removeProp.GetRemoveNumber(PropType.Jump) >= 80)
        {
            taskHaveIndext.Add(40);
        }
        if (removeProp.GetRemoveNumber(PropType.Car) >= 20)
        {
            taskHaveIndext.Add(41);
        }
        if (gameMain.allPayGold >= 8000)
        {
            taskHaveIndext.Add(42);
        }
        if (GetHavePropCount(PropType.Invincible) >= 4)
        {
            taskHaveIndext.Add(43);
        }
        if (GetHavePropCount(PropType.Invincible) >= 15)
        {
            taskHaveIndext.Add(44);
        }
        if (Panel_Chest.rewardNumber >= 8)
        {
            taskHaveIndext.Add(45);
        }
        if (gameMain.addGold >= 8000)
        {
            taskHaveIndext.Add(46);
        }
        if (gameMain.score >= 120000)
        {
            taskHaveIndext.Add(47);
        }
        if (gameMain.score >= 500000)
        {
            taskHaveIndext.Add(48);
        }
        if (Panel_Chest.rewardNumber >= 6)
        {
            taskHaveIndext.Add(49);
        }
        if (gameMain.addGold >= 750)
        {
            taskHaveIndext.Add(50);
        }
        if (gameMain.magnetAddGold >= 1200)
        {
            taskHaveIndext.Add(51);
        }
        if(removeProp.GetRemoveNumber(PropType.Down)+removeProp.GetRemoveNumber(PropType.Jump)>=30)
        {
            taskHaveIndext.Add(55);
        }
        if (GetHavePropCount(PropType.Magnet) >= 5)
        {
            taskHaveIndext.Add(56);
        }
        if (gameMain.gameTime <= 5)
        {
            taskHaveIndext.Add(57);
        }
        // This and the next three checks use exact equality: 301 coins adds none of 62 to 65.
        if (gameMain.addGold==300)
        {
            taskHaveIndext.Add(62);
        }
        if (gameMain.addGold == 500)
        {
            taskHaveIndext.Add(63);
        }
        if (gameMain.addGold == 800)
        {
            taskHaveIndext.Add(64);
        }
        if (gameMain.addGold == 1000)
        {
            taskHaveIndext.Add(65);
        }
        if (jumpNumber>=70)
        {
            taskHaveIndext.Add(66);
        }
        if (GetHavePropCount(PropType.Magnet) >= 5)
        {
            taskHaveIndext.Add(67);
        }
        // Any nonzero endPayGold on GUICamera qualifies, whatever its sign.
        if (guiCamera.endPayGold!=0)
        {
            taskHaveIndext.Add(68);
        }
        if (gameMain.allPayGold >= 9000)
        {
            taskHaveIndext.Add(71);
        }
        if (gameMain.score >= 300000)
        {
            taskHaveIndext.Add(72);
        }
        if (gameMain.score >= 25000)
        {
            taskHaveIndext.Add(73);
        }
        if (gameMain.score >= 5000000)
        {
            taskHaveIndext.Add(74);
        }
        if (jumpNumber >= 300)
        {
            taskHaveIndext.Add(75);
        }
        if (gameMain.score >= 1200000)
        {
            taskHaveIndext.Add(76);
        }
        if (Panel_Chest.rewardNumber >= 10)
        {
            taskHaveIndext.Add(78);
        }
        if (gameMain.GetGold() >= 20000)
        {
            taskHaveIndext.Add(79);
        }
        // Requires zero jumps, and jumpNumber counts every Jumper event since this component woke.
        if (gameMain.score >= 25000 && jumpNumber == 0)
        {
            taskHaveIndext.Add(80);
        }
        if (GetHavePropCount(PropType.Magnet) >= 20)
        {
            taskHaveIndext.Add(81);
        }
        if (gameMain.score >= 140000)
        {
            taskHaveIndext.Add(82);
        }
        if (jumpNumber >= 400)
        {
            taskHaveIndext.Add(83);
        }
        if (gameMain.score >= 70000 && jumpNumber == 0)
        {
            taskHaveIndext.Add(84);
        }
        if (Panel_Chest.rewardNumber >= 10)
        {
            taskHaveIndext.Add(85);
        }
        return taskHaveIndext;
    }

    /// <summary>
    /// Counts how often State occurs in haveProp by a linear scan, and returns 0 for an empty list.
    /// </summary>
    private int GetHavePropCount(PropType State)
    {
        int k = 0;
        for (int i = 0; i < haveProp.Count;i++ )
        {
            if (haveProp[i] == State)
            {
                k++;
            }
        }
        return k;
    }

    /// <summary>
    /// Handler for GameMain.AddGoldEvent, which is raised once per coin, so both counters move by
    /// one.
    /// </summary>
    void AddGold()
    {
        collectionGold++;
        collectionGold_Ones++;
    }

    /// <summary>
    /// Handler for PropCenter.AddPropEvent. Duplicates are kept, which is what lets
    /// GetHavePropCount count repeated pickups.
    /// </summary>
    void AddProp(PropType State)
    {
        haveProp.Add(State);
    }

    void GameEnd()
    {

    }

    void Jumper()
    {
        jumpNumber++;
    }

    void Down()
    {
        downNumber++;
    }
}
