/*
 * Drives the game by object name through Play and Host and checks what it shows. Play starts the
 * game on a prefs file built from the given JSON ints. Host.Wait advances simulated time, and Host
 * fires clicks, swipes, keys and editor menu items. The tests then assert on active panels, label
 * texts, saved PlayerPrefs, component fields and the standard-error log that Play.Log captures.
 * Every test begins with Play.Start, ToMenu or Run, which reset statics, saves, switches and the
 * random seed. Tests run one at a time because the assembly turns off parallelization. Waits
 * follow the helpers' timings: ToMenu lasts 3.1 s and Run ends 0.6 s after the start click.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test a job of JOBS.md, played through the host's scene as the host plays it.
public class JobTests
{
    /// <summary>
    /// Gold 1234 and both sound states 0 are seeded. At 1 s the splash is still up, and by 3.1 s in
    /// total the menu has replaced it. bgState 0 must leave MusicOff active and MusicOn inactive.
    /// </summary>
    [Fact]
    public void Job01_Boot_SplashThenMenuWithSavedGoldSoundTasksAndBanner()
    {
        Play.Start("\"Gold\":1234,\"bgState\":0,\"fxState\":0");
        Host.Wait(1);
        Assert.True(Play.Shown("Panel_Start"));
        Assert.False(Play.Shown("Panel_Menu"));
        Host.Wait(2.1f);
        Assert.False(Play.Shown("Panel_Start"));
        Assert.True(Play.Shown("Panel_Menu"));
        Assert.Equal("1234", Play.Text("menu_Gold"));
        Assert.True(Host.Find("MusicOff").activeSelf);
        Assert.False(Host.Find("MusicOn").activeSelf);
        // No task keys are seeded, so the second task label is expected to show entry 2 of
        // TaskText.taskText.
        Assert.Equal(TaskText.taskText[2], Play.Text("Task2Text"));
        // The banner call is found in the standard-error text that Restart redirects into
        // Play.Log.
        Assert.Contains("Android: showBanner", Play.Log.ToString());
        Assert.Empty(Engine.exceptions);
    }

    /// <summary>
    /// The camera rotation is read before the click so that its y part can be compared once running
    /// begins. GameState is still 0 at 0.3 s and is 1 at 0.6 s, so the switch to running lies
    /// between those two waits.
    /// </summary>
    [Fact]
    public void Job02_StartRun_GameViewThenRunningAfterHalfASecond()
    {
        Play.ToMenu("\"select_Skateboard\":4");
        Quaternion menuView = Host.Find("Camera").transform.rotation;
        Play.Click("ButtonStartGame");
        Assert.False(Play.Shown("Panel_Menu"));
        Assert.True(Play.Shown("Panel_Game"));
        Assert.Equal("Start", Play.Control.ani.playingName);
        Host.Wait(0.3f);
        Assert.Equal(0, GameMain.GameState);
        Host.Wait(0.3f);
        Assert.Equal(1, GameMain.GameState);
        Assert.NotEqual(menuView.y, Host.Find("Camera").transform.rotation.y);
        // The upper bound allows only 0.1 above 15, read right after running begins.
        Assert.InRange(Play.Control.startSpeed, 15f, 15.1f);
        Assert.Empty(Engine.exceptions);
    }

    /// <summary>
    /// Seeded skateboard 3 puts the start-boost button on screen, meaning its x is not -50000. One
    /// click turns boost on with accelerateTime about 10 s past Time.time and parks the button at x
    /// -50000.
    /// </summary>
    [Fact]
    public void Job02_StartBoostButton_ShownThreeSecondsForSkateboard3()
    {
        Play.Run("\"select_Skateboard\":3");
        GameObject button = Host.Find("ButtonStartAccelearte");
        Assert.NotEqual(-50000, button.transform.position.x);
        Play.Click("ButtonStartAccelearte");
        Assert.True(Play.Main.isAccelerate);
        Assert.InRange(Play.Main.accelerateTime - Time.time, 9.9f, 10f);
        Assert.Equal(-50000, button.transform.position.x);
    }

    [Fact]
    public void Job03_RunAndSteer_LanesJumpRollAndScore()
    {
        Play.Run();
        // A null from Host is how each input step is checked to have gone through, as Play.Click
        // does for clicks.
        Assert.Null(Host.Swipe("left"));
        Host.Wait(0.5f);
        // The left swipe must end in lane index 0 at x -2.5, to two decimals, within 0.5 s.
        Assert.Equal(0, Play.Control.toIndext);
        Assert.Equal(-2.5f, Play.Main.transform.position.x, 2);
        Assert.Null(Host.Swipe("up"));
        Host.Wait(0.2f);
        // 0.2 s after the up swipe the player is above 1.5, and 1.2 s after it the player is back
        // at height 1. So the jump is over in under 1.2 s.
        Assert.True(Play.Main.transform.position.y > 1.5f);
        Host.Wait(1);
        Assert.Equal(1f, Play.Main.transform.position.y, 2);
        Assert.Null(Host.Swipe("down"));
        Assert.True(Play.Control.isDown);
        // The one jump and the one roll each count once in CheckTask.
        Assert.Equal(1, Play.Tasks.jumpNumber);
        Assert.Equal(1, Play.Tasks.downNumber);
        float speed = Play.Control.startSpeed;
        Host.Wait(2);
        Assert.True(Play.Control.startSpeed > speed);
        // The score label must lie within 10 below five times the distance run. For z 100 it may
        // read 490 to 500.
        Assert.InRange(int.Parse(Play.Text("game_Score")), Play.Main.transform.position.z * 5 - 10, Play.Main.transform.position.z * 5);
    }

    [Fact]
    public void Job04_Track_PropsAheadAndDodgedCountsKeptAcrossRuns()
    {
        Play.Run();
        PropCenter center = Play.Get<PropCenter>("PropCenter");
        // Right after the start, at least one of the first six pools holds an active prop more
        // than 50 ahead, so the track ahead is already filled.
        Assert.Contains(center.saveProp.Take(6), s => s.haveProp.Any(p => p.isUse && p.transform.position.z > 50));
        // Prefab 1 is the car that Crash also uses. Placed 6 ahead in lane 0, the test expects it
        // to be passed within 2 s, returned to its pool and counted once as dodged.
        Prop car = Play.Place(1, 0, 6);
        Host.Wait(2);
        Assert.False(car.isUse);
        Assert.Equal(1, Play.Get<RemoveProp>("RemoveProp").GetRemoveNumber(PropType.Car));
        Play.Crash();
        Play.Click("ButtonReliveNo");
        Assert.True(Play.Shown("Panel_End"));
        Play.Click("ButtonEndMenu");
        Host.Wait(0.1f);
        // After the end screen and the way back to the menu the count still reads 1, so it is kept
        // across runs.
        Assert.Equal(1, Play.Get<RemoveProp>("RemoveProp").GetRemoveNumber(PropType.Car));
    }

    /// <summary>
    /// The track is cleared so that only the props placed here reach the player.
    /// </summary>
    [Fact]
    public void Job05_PickUps_GoldMagnetBoostInvincibleFlyEachEndOnTime()
    {
        Play.Run();
        Play.ClearTrack();
        // Prefab 9 is raised to y 0.2 by Place. Taken within 0.5 s, it makes gold read 1 and
        // starts the AddGoldShow effect.
        Play.Place(9, 1, 3);
        Host.Wait(0.5f);
        Assert.Equal("1", Play.Text("game_Gold"));
        Assert.True(Play.Get<ParticleSystem>("AddGoldShow").isPlaying);
        // Prefabs 8 and 10, 3 and 8 ahead in lane 1, must within 0.8 s turn on the magnet and
        // boost, the Run animation and the fire effect. Boost is gone 5 s later.
        Play.Place(8, 1, 3);
        Play.Place(10, 1, 8);
        Host.Wait(0.8f);
        Assert.True(Play.Main.isMagnet);
        Assert.True(Play.Main.isAccelerate);
        Assert.Equal("Run", Play.Control.ani.playingName);
        Assert.True(Play.Get<ParticleSystem>("AccelerateFire").isPlaying);
        Host.Wait(5);
        Assert.False(Play.Main.isAccelerate);
        // With the magnet still on, gold in lane 0 is expected to be taken without steering, so
        // the count goes to 2.
        Play.Place(9, 0, 4);
        Host.Wait(0.3f);
        Assert.Equal("2", Play.Text("game_Gold"));
        // Invincibility is placed in the player's own lane. The crash that follows must use it up
        // instead of killing: isInvincible goes false, isDie stays false, and the flash is lit
        // above alpha 0.5, then back at 0 within 2 s.
        Play.Place(11, Play.Control.toIndext, 5);
        Host.Wait(0.5f);
        Assert.True(Play.Main.isInvincible);
        Play.Crash();
        Assert.False(Play.Main.isInvincible);
        Assert.False(Play.Control.isDie);
        Assert.True(Play.Get<UISprite>("InvincibleFlash").color.a > 0.5f);
        Host.Wait(2);
        Assert.Equal(0f, Play.Get<UISprite>("InvincibleFlash").color.a);
        // About 18 s after its placement the magnet is off.
        Host.Wait(8);
        Assert.False(Play.Main.isMagnet);
        // Prefab 0 must lift the player above height 3 within 0.4 s.
        Play.Place(0, 1, 4);
        Host.Wait(0.4f);
        Assert.True(Play.Main.transform.position.y > 3);
    }

    /// <summary>
    /// ClearTrack keeps the player alive. After 3 s the bar sits between 3/60 and 3.2/60, filling
    /// 1/60 a second and so taking a minute in all.
    /// </summary>
    [Fact]
    public void Job06_EnergyBar_FillsOverAMinuteThenBoostsTenSeconds()
    {
        Play.Run();
        Play.ClearTrack();
        Host.Wait(3);
        Assert.InRange(Play.Get<UISlider>("ShowBar").sliderValue, 3f / 60, 3.2f / 60);
        // A click on a bar that is not full must not start the boost.
        Play.Click("ButtonShowBar");
        Assert.False(Play.Main.isAccelerate);
        // The bar is set just under full, so 0.5 s more (0.9999 + 0.5/60) passes 1. The slider
        // must then show exactly 1.
        Play.Main.showBarValue = 0.9999f;
        Host.Wait(0.5f);
        Assert.Equal(1f, Play.Get<UISlider>("ShowBar").sliderValue);
        Assert.NotEqual(0f, Play.Get<UISprite>("ShowBarFull").color.a);
        // A click on the full bar boosts and empties it. Boost still holds at 9.5 s and is off at
        // 10.1 s.
        Play.Click("ButtonShowBar");
        Assert.True(Play.Main.isAccelerate);
        Assert.InRange(Play.Main.showBarValue, 0f, 0.001f);
        Host.Wait(9.5f);
        Assert.True(Play.Main.isAccelerate);
        Host.Wait(0.6f);
        Assert.False(Play.Main.isAccelerate);
    }

    /// <summary>
    /// With 2000 gold, the first relive shows Price0 and the countdown label reads 3 after 2 s.
    /// Paying leaves 500, so it costs 1500.
    /// </summary>
    [Fact]
    public void Job07_CrashAndRelive_PayResumesShortPromptsThirdEnds()
    {
        Play.Run("\"Gold\":2000");
        Play.Crash();
        Assert.True(Play.Control.isDie);
        Assert.True(Play.Shown("Panel_Relive"));
        Assert.True(Play.Shown("Price0"));
        Host.Wait(2);
        Assert.Equal("3", Play.Text("label_ReliefTime"));
        Play.Click("ButtonReliveYes");
        Assert.Equal(500, Play.Main.GetGold());
        Assert.False(Play.Shown("Panel_Relive"));
        Assert.Equal(1, GameMain.GameState);
        // remProp is on right after the relive and off again by 1.1 s.
        Assert.True(Play.Main.remProp.enabled);
        Host.Wait(1.1f);
        Assert.False(Play.Main.remProp.enabled);
        // The second crash shows Price1. With only 500 left, paying opens the prompt, which stops
        // time at timeScale 0 until Button_Back restores 1.
        Play.Crash();
        Assert.True(Play.Shown("Price1"));
        Play.Click("ButtonReliveYes");
        Assert.True(Play.Shown("Panel_Prompt"));
        Assert.Equal(0f, Time.timeScale);
        Play.Click("Button_Back");
        Assert.Equal(1f, Time.timeScale);
        // Left alone for 5 s, the relive panel closes and the end screen shows.
        Host.Wait(5);
        Assert.False(Play.Shown("Panel_Relive"));
        Assert.True(Play.Shown("Panel_End"));
    }

    /// <summary>
    /// Two paid relives from 5000 gold come first, each followed by 1.1 s until remProp is off. The
    /// third car is placed by hand, and 0.3 s later the end screen is up with no relive panel.
    /// </summary>
    [Fact]
    public void Job07_ThirdCrash_EndsAtOnce()
    {
        Play.Run("\"Gold\":5000");
        Play.Crash();
        Play.Click("ButtonReliveYes");
        Host.Wait(1.1f);
        Play.Crash();
        Play.Click("ButtonReliveYes");
        Host.Wait(1.1f);
        Play.Place(1, Play.Control.toIndext, 4);
        Host.Wait(0.3f);
        Assert.True(Play.Shown("Panel_End"));
        Assert.False(Play.Shown("Panel_Relive"));
    }

    [Fact]
    public void Job08_FreeRelive_PanelWithBlackSwitchAndTheAdRelive()
    {
        Play.Start();
        // The switch is set after Restart has cleared it, while the splash is still running.
        Environment.SetEnvironmentVariable("BLACK_SWITCH", "1");
        Host.Wait(3.1f);
        Play.Click("ButtonStartGame");
        Host.Wait(0.6f);
        Play.Crash();
        Assert.True(Play.Shown("Panel_FreeRelive"));
        Assert.False(Play.Shown("Panel_Relive"));
        // The free relive returns to running without dying. After 1.1 s a second crash, closed
        // with its button, ends the run.
        Play.Click("OnClickFreeReLifeButton");
        Assert.False(Play.Control.isDie);
        Assert.Equal(1, GameMain.GameState);
        Host.Wait(1.1f);
        Play.Crash();
        Play.Click("ButtonFreeReliveClose");
        Assert.True(Play.Shown("Panel_End"));

        // Play.Run restarts and clears BLACK_SWITCH again, so the paid relive panel shows now.
        // Closing it leads to Panel_AdsRelive and closing that returns to Panel_Relive.
        // Video_fuhuo then relives the player within 0.1 s.
        Play.Run();
        Play.Crash();
        Play.Click("BUttonReliveClose");
        Assert.True(Play.Shown("Panel_AdsRelive"));
        Play.Click("ButtonAdsReliveClose");
        Assert.True(Play.Shown("Panel_Relive"));
        Play.Click("BUttonReliveClose");
        Play.Click("Video_fuhuo");
        Host.Wait(0.1f);
        Assert.False(Play.Shown("Panel_AdsRelive"));
        Assert.False(Play.Control.isDie);
    }
}

public class JobTests2
{
    /// <summary>
    /// Seeds MaxTask 3 and task indexes 7, 1, 2 and 3 for slots 0 to 3. Job09 expects task 7 done
    /// by one run and crash, slot 0 given MaxTask + 1 = 4, and MaxTask saved as 4.
    /// </summary>
    const string TaskSeven = "\"MaxTask\":3,\"TaskIndext0\":7,\"TaskIndext1\":1,\"TaskIndext2\":2,\"TaskIndext3\":3";

    /// <summary>
    /// After the crash is declined, the task panel shows before the end screen and one chest is
    /// counted. One second later the new item's moveIndext is 1 and the old one's is 2.
    /// </summary>
    [Fact]
    public void Job09_Tasks_FinishedTaskOpensPanelGivesChestAndIsReplaced()
    {
        Play.Run(TaskSeven);
        Play.Crash();
        Play.Click("ButtonReliveNo");
        Assert.True(Play.Shown("Panel_Task"));
        Assert.False(Play.Shown("Panel_End"));
        Assert.Equal(1, Play.Gui.panelChest.chestCount);
        Assert.Equal(4, PlayerPrefs.GetInt("TaskIndext0"));
        Assert.Equal(4, PlayerPrefs.GetInt("MaxTask"));
        Assert.Equal(TaskText.taskText[4], Play.Text("NewTask0Text"));
        Host.Wait(1);
        Assert.Equal(1, Play.Get<TaskItem>("NewTask0").moveIndext);
        Assert.Equal(2, Play.Get<TaskItem>("Task0").moveIndext);
    }

    /// <summary>
    /// Closing the task panel opens the chest. After the click, the open button hides and the Open
    /// animation plays.
    /// </summary>
    [Fact]
    public void Job10_Chests_OpenGivesTheShownRewardThenEndScreen()
    {
        Play.Run(TaskSeven + ",\"Gold\":100");
        Play.Crash();
        Play.Click("ButtonReliveNo");
        Play.Click("ButtonTaskClose");
        Assert.True(Play.Shown("Panel_Chest"));
        Play.Click("ButtonOpen");
        Assert.False(Play.Shown("ButtonOpen"));
        Assert.Equal("Open", Play.Get<Animation>("Panel_Chest").playingName);
        Host.Wait(1);
        // Exactly one of Reward0 to Reward12 must be shown. Reward0 is gold, checked as 100 plus
        // ChestGold. 1 to 5 unlock players 1 to 5. 6 to 12 unlock skateboard shown - 5, so Reward8
        // unlocks skateboard 3.
        int shown = Enumerable.Range(0, 13).Single(i => Play.Shown("Reward" + i));
        if (shown == 0) Assert.Equal(100 + int.Parse(Play.Text("ChestGold")), Play.Main.GetGold());
        else if (shown < 6) Assert.Equal("1", ZGameClass.GetPlayer(shown));
        else Assert.Equal("1", ZGameClass.GetSkateboard(shown - 5));
        // The opened chest is saved as rewardNumber 1. One second later the chest closes and the
        // end screen shows.
        Assert.Equal(1, PlayerPrefs.GetInt("rewardNumber"));
        Host.Wait(1);
        Assert.False(Play.Shown("Panel_Chest"));
        Assert.True(Play.Shown("Panel_End"));
    }

    /// <summary>
    /// Seeded gold 10 plus one picked coin gives end_Gold 1 and saved Gold 11. No maxScore is
    /// seeded, so the score is a new record and is saved.
    /// </summary>
    [Fact]
    public void Job11_EndScreen_ScoreGoldRecordSavedThenMenu()
    {
        Play.Run("\"Gold\":10");
        Play.ClearTrack();
        Play.Place(9, 1, 3);
        Host.Wait(1);
        Play.Crash();
        Play.Click("ButtonReliveNo");
        int score = (int)Play.Main.score;
        Assert.Equal(score.ToString(), Play.Text("end_Score"));
        Assert.Equal("1", Play.Text("end_Gold"));
        Assert.Equal(((int)Play.Main.MoveDistance()).ToString(), Play.Text("end_Dis"));
        Assert.True(Play.Shown("NewRecord"));
        Assert.Equal(score, PlayerPrefs.GetInt("maxScore"));
        Assert.Equal(11, PlayerPrefs.GetInt("Gold"));
        // The 3.1 s wait is the same one ToMenu uses to get past the splash.
        Play.Click("ButtonEndMenu");
        Host.Wait(3.1f);
        Assert.True(Play.Shown("Panel_Menu"));
        Assert.Equal("11", Play.Text("menu_Gold"));
    }

    /// <summary>
    /// The shop hides the menu. Opening the mystery chest takes 2000 down to 500, so it costs 1500.
    /// After 2 s the chest closes without the end screen.
    /// </summary>
    [Fact]
    public void Job12_Shop_MysteryChestPromptDailyRewardAndClose()
    {
        Play.ToMenu("\"Gold\":2000");
        Play.Click("ButtonShopOpen");
        Assert.True(Play.Shown("Panel_Shop"));
        Assert.False(Play.Shown("Panel_Menu"));
        Play.Click("ShopOpenChest");
        Assert.Equal(500, Play.Main.GetGold());
        Assert.True(Play.Shown("Panel_Chest"));
        Play.Click("ButtonOpen");
        Host.Wait(2);
        Assert.False(Play.Shown("Panel_Chest"));
        Assert.False(Play.Shown("Panel_End"));
        // With 500 left, a second chest opens the prompt instead.
        Play.Click("ShopOpenChest");
        Assert.True(Play.Shown("Panel_Prompt"));
        Play.Click("Button_Back");
        Assert.False(Play.Shown("Panel_Prompt"));
        int gold = Play.Main.GetGold();
        // The daily reward adds 1000 once, hides its button and shows RewardTaken.
        Play.Click("Button_Reward");
        Assert.Equal(gold + 1000, Play.Main.GetGold());
        Assert.False(Play.Shown("Button_Reward"));
        Assert.True(Play.Shown("RewardTaken"));
        // The handler is called straight on the component, bypassing the hidden button, to show a
        // second claim adds nothing.
        Play.Get<Panel_Shop>("Panel_Shop").Button_Reward();
        Assert.Equal(gold + 1000, Play.Main.GetGold());
        Play.Click("ButtonShopClose");
        Assert.True(Play.Shown("Panel_Menu"));
    }

    [Fact]
    public void Job13_BuyGold_UnpaidAddsNothingPaidAddsTheAmount()
    {
        Play.ToMenu("\"Gold\":10");
        Play.Click("ButtonShopOpen");
        // Unpaid by default, since Restart answers false. Pay9 only logs PAYCODE_ITEM1 and gold
        // stays 10.
        Play.Click("Pay9");
        Host.Wait(0.1f);
        Assert.Contains("order_pay(PAYCODE_ITEM1)", Play.Log.ToString());
        Assert.Equal(10, Play.Main.GetGold());
        // Once payments answer paid, Pay49 adds 4500: 10 + 4500 = 4510, also shown on the menu
        // label.
        AndroidJavaObject.AnswerPaid(true);
        Play.Click("Pay49");
        Host.Wait(0.1f);
        Assert.Equal(4510, Play.Main.GetGold());
        Assert.Equal("4510", Play.Text("menu_Gold"));
    }

    /// <summary>
    /// A left swipe on the menu moves PlayerShow to 1. ButtonAdd then ButtonReduce must leave
    /// Player1 shown and locked.
    /// </summary>
    [Fact]
    public void Job14_Characters_CarouselLockedVideoUnlocksAndSelects()
    {
        Play.ToMenu();
        Assert.Null(Host.Swipe("left"));
        Assert.Equal(1, Play.Get<ShowObject>("PlayerShow").showIndext);
        Play.Click("ButtonSelectPlayerOpen");
        Assert.True(Play.Shown("Panel_Player"));
        Play.Click("ButtonAdd");
        Play.Click("ButtonReduce");
        Assert.True(Play.Shown("Player1"));
        Assert.True(Play.Shown("Player1Lock"));
        // Clicking the locked entry logs Video(7). It must unlock player 1, save select_Player 1,
        // switch Model0 to Model1, and swap the lock for the selected mark.
        Play.Click("Player1");
        Host.Wait(0.1f);
        Assert.Contains("Android: Video(7)", Play.Log.ToString());
        Assert.Equal("1", ZGameClass.GetPlayer(1));
        Assert.Equal(1, PlayerPrefs.GetInt("select_Player"));
        Assert.True(Play.Shown("Model1"));
        Assert.False(Play.Shown("Model0"));
        Assert.True(Play.Shown("Player1Selected"));
        Assert.False(Play.Shown("Player1Lock"));
        // Going back and clicking Player0 restores Model0 and select_Player 0.
        Play.Click("ButtonReduce");
        Play.Click("Player0");
        Assert.True(Play.Shown("Model0"));
        Assert.Equal(0, PlayerPrefs.GetInt("select_Player"));
        Play.Click("ButtonSelectPlayerClose");
        Assert.True(Play.Shown("Panel_Menu"));
    }

    /// <summary>
    /// After two SkateboardButtonAdd clicks, Skateboard2 is clicked. It must be unlocked, saved as
    /// select_Skateboard 2 and shown at BoardShow index 2.
    /// </summary>
    [Fact]
    public void Job15_Skateboards_LockedVideoUnlocksAndSelects()
    {
        Play.ToMenu();
        Play.Click("ButtonSelectSkateboardOpen");
        Play.Click("SkateboardButtonAdd");
        Play.Click("SkateboardButtonAdd");
        Play.Click("Skateboard2");
        Host.Wait(0.1f);
        Assert.Equal("1", ZGameClass.GetSkateboard(2));
        Assert.Equal(2, PlayerPrefs.GetInt("select_Skateboard"));
        Assert.Equal(2, Play.Get<ShowObject>("BoardShow").showIndext);
        Assert.True(Play.Shown("Skateboard2Selected"));
        Play.Click("SkateboardButtonReduce");
        Play.Click("ButtonSelectSkateboardClose");
        Assert.True(Play.Shown("Panel_Menu"));
    }

    /// <summary>
    /// UITest shows Model1 at once, saves Player1 and HeiBao as 1, hides itself and logs
    /// PAYCODE_ITEM6.
    /// </summary>
    [Fact]
    public void Job16_Sponsor_CharacterGivenButtonHiddenOnceUsed()
    {
        Play.ToMenu();
        Play.Click("UITest");
        Assert.True(Play.Shown("Model1"));
        Assert.Equal(1, Play.Get<ShowObject>("PlayerShow").showIndext);
        Assert.Equal(1, PlayerPrefs.GetInt("Player1"));
        Assert.Equal(1, PlayerPrefs.GetInt("HeiBao"));
        Assert.False(Play.Shown("UITest"));
        Host.Wait(0.1f);
        Assert.Contains("order_pay(PAYCODE_ITEM6)", Play.Log.ToString());
        // Key 0 must hide Model1, so that ButtonSelect0 can be seen to bring it back.
        Assert.Null(Host.Key("0"));
        Assert.False(Play.Shown("Model1"));
        Play.Click("ButtonSelect0");
        Assert.True(Play.Shown("Model1"));
        // A restart on the same saves must keep UITest and ButtonSelect0 hidden and show
        // SponsorOwned.
        Play.Restart();
        Host.Wait(3.1f);
        Assert.False(Play.Shown("UITest"));
        Assert.False(Play.Shown("ButtonSelect0"));
        Assert.True(Play.Shown("SponsorOwned"));
    }

    /// <summary>
    /// While paused, z stays the same over 1 s. After Continue it grows within 0.5 s.
    /// </summary>
    [Fact]
    public void Job17_Pause_TimeStopsContinueAndMenu()
    {
        Play.Run();
        Play.Click("ButtonStop");
        Assert.True(Play.Shown("Panel_Stop"));
        float z = Play.Main.transform.position.z;
        Host.Wait(1);
        Assert.Equal(z, Play.Main.transform.position.z);
        Play.Click("ButtonContinue");
        Host.Wait(0.5f);
        Assert.True(Play.Main.transform.position.z > z);
        Play.Click("ButtonStop");
        // ButtonStopClose and ButtonMenu must each leave timeScale at 1. The menu path resets
        // GameState to 0 and goes through the splash again.
        Play.Click("ButtonStopClose");
        Assert.Equal(1f, Time.timeScale);
        Play.Click("ButtonStop");
        Play.Click("ButtonMenu");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, GameMain.GameState);
        Assert.True(Play.Shown("Panel_Start"));
        Host.Wait(3.1f);
        Assert.True(Play.Shown("Panel_Menu"));
    }

    [Fact]
    public void Job18_Options_SoundOffAndOnSaved()
    {
        Play.ToMenu();
        Play.Click("ButtonOptationOpen");
        Assert.True(Play.Shown("Panel_Optation"));
        Assert.True(Play.Shown("MusicOn"));
        // One click sets both bgState and fxState to 0 and stops every ZSound source. A second
        // click must bring bgState back to 1 with the bg clip playing.
        Play.Click("Button_ChangeSoundState");
        Assert.Equal(0, PlayerPrefs.GetInt("bgState"));
        Assert.Equal(0, PlayerPrefs.GetInt("fxState"));
        Assert.True(Play.Shown("MusicOff"));
        Assert.True(Play.Shown("EffectsOff"));
        Assert.DoesNotContain(Play.Get<ZSound>("ZSound").haveSource, s => s.isPlaying);
        Play.Click("Button_ChangeSoundState");
        Assert.Equal(1, PlayerPrefs.GetInt("bgState"));
        Assert.True(Play.Shown("MusicOn"));
        Assert.Contains(Play.Get<ZSound>("ZSound").haveSource, s => s.isPlaying && s.clip.name == "bg");
        Play.Click("ButtonOptationClose");
        Assert.False(Play.Shown("Panel_Optation"));
    }

    [Fact]
    public void Job19_FreeCoins_VideoGivesCoinsPanelAndMore()
    {
        Play.ToMenu("\"Gold\":10");
        Play.Click("ButtonsurAdsOpen");
        Host.Wait(0.1f);
        // The coins are found as saved Gold minus the seeded 10, within 100 to 499. For 250 the
        // menu reads 260, then 360 after freeCoins adds 100.
        int coins = PlayerPrefs.GetInt("Gold") - 10;
        Assert.InRange(coins, 100, 499);
        Assert.Equal("Coins: " + coins, Play.Text("CoinText"));
        Assert.True(Play.Shown("Panel_GetCoin"));
        Assert.False(Play.Shown("Panel_SurtAds"));
        Assert.Equal((10 + coins).ToString(), Play.Text("menu_Gold"));
        Play.Click("freeCoins");
        Assert.Equal((10 + coins + 100).ToString(), Play.Text("menu_Gold"));
        Play.Click("ButtonGetCoinClose");
        Assert.False(Play.Shown("Panel_GetCoin"));
        // The MoreGame call is checked in the log with argument 0.
        Play.Click("MoreGame");
        Assert.Contains("Android: MoreGame(0)", Play.Log.ToString());
    }

    /// <summary>
    /// With gold 0 and BLACK_SWITCH on, the notice shows first. Closing it shows gift and award
    /// together, and closing the gift leaves the award.
    /// </summary>
    [Fact]
    public void Job20_Offers_NoticeGiftAwardAndTJJBWithBlackSwitch()
    {
        Play.Start("\"Gold\":0");
        Environment.SetEnvironmentVariable("BLACK_SWITCH", "1");
        Host.Wait(3.1f);
        Assert.True(Play.Shown("Panel_Notice"));
        Play.Click("ButtonNoticeClose");
        Assert.True(Play.Shown("Panel_Gift"));
        Assert.True(Play.Shown("Panel_Award"));
        Play.Click("ButtonGiftClose");
        Assert.False(Play.Shown("Panel_Gift"));
        Assert.True(Play.Shown("Panel_Award"));
        // AddGold gives 5000 and HeiBao 1 and opens TJJB. AddTJJBGold doubles gold to 10000 and
        // closes it.
        Play.Click("AddGold");
        Assert.Equal(5000, Play.Main.GetGold());
        Assert.Equal(1, PlayerPrefs.GetInt("HeiBao"));
        Assert.False(Play.Shown("Panel_Award"));
        Assert.True(Play.Shown("Panel_TJJB"));
        Play.Click("AddTJJBGold");
        Assert.Equal(10000, Play.Main.GetGold());
        Assert.False(Play.Shown("Panel_TJJB"));
        // TJJB is expected back within 15 s. Closing it logs PAYCODE_ITEM9.
        Host.Wait(15);
        Assert.True(Play.Shown("Panel_TJJB"));
        Play.Click("ButtonTJJBClose");
        Assert.False(Play.Shown("Panel_TJJB"));
        Host.Wait(0.1f);
        Assert.Contains("order_pay(PAYCODE_ITEM9)", Play.Log.ToString());
    }

    [Fact]
    public void Job21_Expiry_LoadsTheBlankSceneOnTheEndDate()
    {
        Play.Start();
        DateTime today = DateTime.Now;
        // Setting endTime to today's year, month and day must make ZCheckData load the scene
        // "Null" within 0.1 s, leaving no objects.
        Play.Get<ZCheckData>("ZCheckData").endTime = new[] { today.Year, today.Month, today.Day };
        Host.Wait(0.1f);
        Assert.Equal("Null", Engine.loadedScene);
        Assert.Empty(Engine.Objects);
    }

    [Fact]
    public void Job22_DebugKeys_CharacterGoldMagnetAndClear()
    {
        // Keys 2 and Alpha3 show models 2 and 3. C adds 5000 (1 becomes 5001), A sets addGold to
        // 1, F starts the magnet, and P deletes the saved Gold key.
        Play.ToMenu("\"Gold\":1");
        Assert.Null(Host.Key("2"));
        Assert.True(Play.Shown("Model2"));
        Assert.Null(Host.Key("Alpha3"));
        Assert.True(Play.Shown("Model3"));
        Assert.Null(Host.Key("C"));
        Assert.Equal(5001, Play.Main.GetGold());
        Assert.Null(Host.Key("A"));
        Assert.Equal(1, Play.Main.addGold);
        Assert.Null(Host.Key("F"));
        Assert.True(Play.Main.isMagnet);
        Assert.Null(Host.Key("P"));
        Assert.False(PlayerPrefs.HasKey("Gold"));
    }

    [Fact]
    public void Job23_EditorMenuItems_TaskListArcCameraAndMesh()
    {
        // TaskList items fill Task_Item_3 with taskText[3].
        Play.Start();
        Assert.Null(Host.Menu("TaskList", "StartCreate"));
        Assert.Null(Host.Menu("TaskList", "UpdateShow"));
        Assert.Equal(TaskText.taskText[3], Play.Get<TaskItem>("Task_Item_3").showText.text);
        Assert.Null(Host.Menu("Fly", "ShowState"));
        // Fly's ShowState builds 8 gold points. They peak at index 3 above both ends, and the last
        // lies further along z than the first.
        Vector3[] arc = Play.Get<Prop>("Fly").goldPoint;
        Assert.Equal(8, arc.Length);
        Assert.True(arc[3].y > arc[0].y && arc[3].y > arc[7].y && arc[7].z > arc[0].z);
        Transform camera = Host.Find("Camera").transform;
        // GetRo copies the camera's current rotation into gameRotation, and GetMenu copies it into
        // menuRotation.
        camera.rotation = Quaternion.Euler(20, 0, 0);
        Assert.Null(Host.Menu("Camera", "GetRo"));
        Assert.Equal(camera.rotation.x, Play.Get<StartCamera>("Camera").gameRotation.x);
        Assert.Null(Host.Menu("Camera", "GetMenu"));
        Assert.Equal(camera.rotation.x, Play.Get<StartCamera>("Camera").menuRotation.x);
        // After the Road items, vertex 1 of the road mesh has x 15.
        Assert.Null(Host.Menu("Road", "CheckBase"));
        Assert.Null(Host.Menu("Road", "BaseMesh"));
        Assert.Null(Host.Menu("Road", "UpdateMesh"));
        Assert.Equal(15f, Play.Get<MeshFilter>("Road").mesh.vertices[1].x);
    }

    /// <summary>
    /// PlayerShow's y rotation changes on its own over 1 s. StartShow(0.5, 90) must stop it, with
    /// speed 0, within 0.6 s at identity's y to three decimals.
    /// </summary>
    [Fact]
    public void Job24_MovingParts_SpinFollowAndFloor()
    {
        Play.Run();
        Play.ClearTrack();
        ZRotation spin = Play.Get<ZRotation>("PlayerShow");
        Quaternion start = spin.transform.rotation;
        Host.Wait(1);
        Assert.NotEqual(start.y, spin.transform.rotation.y);
        spin.StartShow(0.5f, 90);
        Host.Wait(0.6f);
        Assert.Equal(0f, spin.speed);
        Assert.Equal(Quaternion.identity.y, spin.transform.rotation.y, 3);
        // Shadow and Road must follow the player's z to one decimal. The floor reports length 400.
        Vector3 player = Play.Main.transform.position;
        Assert.Equal(player.z, Host.Find("Shadow").transform.position.z, 1);
        Assert.Equal(player.z, Host.Find("Road").transform.position.z, 1);
        Floor floor = Play.Get<Floor>("Road");
        Assert.Equal(400f, floor.GetLong());
        // SetUse(true) on the floor turns its toProp on, but not while a 5 s boost runs.
        floor.toProp = Play.Get<PropCenter>("PropCenter").GetProp(6);
        floor.SetUse(true);
        Assert.True(floor.toProp.isUse);
        floor.toProp.SetUse(false);
        Play.Main.SetAccelerate(true, 5);
        floor.SetUse(true);
        Assert.False(floor.toProp.isUse);
    }

    [Fact]
    public void Job25_Helpers_DayCounterCustomToolTest001AndUITest1()
    {
        Play.ToMenu("\"Gold\":7");
        // LoginEvryDayCounter is true five times, then false.
        for (int i = 0; i < 5; i++) Assert.True(Tools2333.Timer.LoginEvryDayCounter);
        Assert.False(Tools2333.Timer.LoginEvryDayCounter);
        // Adding CustomTool must reset TodayCount to 0 and create a Sphere. UUUClose hides UUU.
        new GameObject("Tool").AddComponent<CustomTool>();
        Assert.Equal(0, Tools2333.Timer.TodayCount);
        Assert.NotNull(Host.Find("Sphere"));
        Play.Click("UUUClose");
        Assert.False(Play.Shown("UUU"));
        // Test001 must clear the saved Gold key within 0.1 s.
        new GameObject("Test001").AddComponent<Test001>();
        Host.Wait(0.1f);
        Assert.False(PlayerPrefs.HasKey("Gold"));
    }
}
