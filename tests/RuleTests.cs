/*
 * Drives the game's scene objects through the Play and Host helpers to check task rules,
 * end-of-game task rollover, chest rewards, gold, ownership strings, daily counters, sound,
 * expiry, billing, collisions and prop pooling. Each test first starts a scene or menu with a
 * string that seeds saved values, which PlayerPrefs then reflect, as the Gold checks show. After
 * that it changes one value, clicks, swipes or waits simulated time. Finished is the shared step
 * for task checks: it resets the finished-task list before each change, so results from one check
 * do not carry into the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on, through the scene's own objects.
public class RuleTests
{
    /// <summary>
    /// Clears taskHaveIndext before running set, so the list CheckHaveTask returns reflects only
    /// the state after this change.
    /// </summary>
    static List<int> Finished(Action set)
    {
        Play.Tasks.taskHaveIndext.Clear();
        set();
        return Play.Tasks.CheckHaveTask();
    }

    [Fact]
    public void CheckTask_ThresholdsAndCombinedRules()
    {
        Play.Start("\"allPayGold\":3000");
        Host.Wait(0.1f);
        // The score of 999 against 1000 pins task 1's threshold exactly at 1000.
        Assert.DoesNotContain(1, Finished(() => Play.Main.score = 999));
        Assert.Contains(1, Finished(() => Play.Main.score = 1000));
        Assert.DoesNotContain(9, Finished(() => Play.Main.score = 1000));
        Assert.Contains(19, Finished(() => Play.Main.score = 4000));
        // Task 19 needs a score of 4000 with no gold picked up, so adding one gold takes it off
        // the list; addGold is then reset because later checks would inherit it.
        Assert.DoesNotContain(19, Finished(() => Play.Main.addGold = 1));
        Play.Main.addGold = 0;
        Assert.Contains(80, Finished(() => Play.Main.score = 25000));
        // Score is still 25000 here, yet only 73 is reported and 80 is not, so 73 depends on the
        // jump count and 80 fails once a jump is made.
        List<int> jumped = Finished(() => Play.Tasks.jumpNumber = 1);
        Assert.Contains(73, jumped);
        Assert.DoesNotContain(80, jumped);
        Assert.DoesNotContain(7, jumped);
        RemoveProp counter = Play.Get<RemoveProp>("RemoveProp");
        // Counter state persists between calls: slot 0 stays at 20, and only adding slot 1
        // completes task 8.
        Assert.DoesNotContain(8, Finished(() => counter.removeNumber[0] = 20));
        Assert.Contains(8, Finished(() => counter.removeNumber[1] = 1));
        Assert.Contains(12, Finished(() => PlayerPrefs.SetInt("PayChest", 1)));
        // With nothing changed, 12 is no longer reported, so the first check must consume the
        // PayChest flag.
        Assert.DoesNotContain(12, Finished(() => { }));
        Assert.Contains(2, Finished(() => { Play.Get<PropCenter>("PropCenter").AddProp(PropType.Magnet); Play.Get<PropCenter>("PropCenter").AddProp(PropType.Magnet); }));
    }

    [Fact]
    public void CheckGameEndTask_NoneEndsTwoGiveTwoChestsAndPast85StaysInTaskText()
    {
        // MaxTask 3 means the highest task index handed out so far is 3, so rollover continues
        // from 4.
        Play.Start("\"Gold\":5,\"MaxTask\":3,\"TaskIndext0\":7,\"TaskIndext1\":17,\"TaskIndext2\":2,\"TaskIndext3\":3");
        Host.Wait(0.1f);
        Play.Main.addGold = 3;
        Play.Gui.CheckGameEndTask();
        Assert.Equal(2, Play.Gui.panelChest.chestCount);
        // Two of the three active tasks finish, giving two chests and refilling slots 0 and 1 with
        // 4 and 5, the next indices after MaxTask 3.
        Assert.Equal(new[] { 4, 5 }, new[] { PlayerPrefs.GetInt("TaskIndext0"), PlayerPrefs.GetInt("TaskIndext1") });
        Play.Gui.maxTask = 90;
        // With maxTask pushed to 90, repeated rollovers must never produce an index beyond the end
        // of taskText.
        for (int i = 0; i < 60; i++)
        {
            Play.Gui.CheckGameEndTask();
            Assert.InRange(PlayerPrefs.GetInt("TaskIndext0"), 0, TaskText.taskText.Length - 1);
        }
        Play.Gui.taskIndext = new[] { 40, 41, 42, 43 };
        Play.Gui.panel_Task.SetActive(false);
        // When none of tasks 40 to 43 finishes, the task panel stays hidden and the end panel
        // opens; Gold becomes 5 seeded plus 3 added, which is 8.
        Play.Gui.CheckGameEndTask();
        Assert.False(Play.Shown("Panel_Task"));
        Assert.True(Play.Shown("Panel_End"));
        Assert.Equal(8, PlayerPrefs.GetInt("Gold"));
    }

    [Fact]
    public void Chest_RewardTable_EachOpeningAddsGoldOrUnlocksAnItem()
    {
        Play.ToMenu("\"Gold\":0");
        Play.Click("ButtonShopOpen");
        Play.Main.ChangeGold(1500);
        Play.Click("ShopOpenChest");
        // Sixty chests is more than enough for the forty openings below.
        Play.Gui.panelChest.SetChestCount(60);
        var seen = new HashSet<string>();
        for (int i = 0; i < 40; i++)
        {
            int gold = Play.Main.GetGold();
            Play.Click(i == 0 ? "ButtonOpen" : "ButtonOpenNext");
            Host.Wait(1.9f);
            // Exactly one of the reward views 0 to 12 must be visible after each opening.
            int[] shown = Enumerable.Range(0, 13).Where(r => Play.Shown("Reward" + r)).ToArray();
            int reward = Assert.Single(shown);
            if (reward == 0)
            {
                int won = int.Parse(Play.Text("ChestGold"));
                Assert.InRange(won, 10, 99999);
                Assert.Equal(gold + won, Play.Main.GetGold());
                seen.Add("gold");
                continue;
            }
            Assert.Equal(gold, Play.Main.GetGold());
            // Rewards 1 to 5 unlock player 1 to 5, and rewards 6 to 12 unlock skateboard 1 to 7,
            // for example reward 8 gives skateboard 3; an item leaves gold unchanged.
            Assert.Equal("1", reward < 6 ? ZGameClass.GetPlayer(reward) : ZGameClass.GetSkateboard(reward - 5));
            seen.Add("item");
        }
        Assert.Contains("gold", seen);
        Assert.Contains("item", seen);
        // rewardNumber counts every opening, one per loop pass.
        Assert.Equal(40, PlayerPrefs.GetInt("rewardNumber"));
    }

    [Fact]
    public void PayGold_EnoughPaysAndCountsShortPaysNothing()
    {
        Play.ToMenu("\"Gold\":1000");
        // PayGold takes a negative amount; asking 1500 of 1000 fails and leaves gold untouched.
        Assert.False(Play.Main.PayGold(-1500));
        Assert.Equal(1000, Play.Main.GetGold());
        Assert.True(Play.Main.PayGold(-1000));
        Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
        // allPayGold accumulates the amount actually paid.
        Assert.Equal(1000, PlayerPrefs.GetInt("allPayGold"));
        Play.Main.ChangeGold(-5);
        // Gold at 0 minus 5 still displays 0 in the menu.
        Assert.Equal("0", Play.Text("menu_Gold"));
    }

    [Fact]
    public void Ownership_StringsDefaultToTheFirstAndSaveEachUnlock()
    {
        Play.Start();
        Assert.Equal("1", ZGameClass.GetPlayer(0));
        Assert.Equal("0", ZGameClass.GetPlayer(3));
        ZGameClass.SetPlayer(3, "1");
        // Each ownership string has one character per index, with 0 owned by default; setting
        // player 3 turns the fourth character to 1.
        Assert.Equal("100100000000000000000", PlayerPrefs.GetString("shop_Player"));
        Assert.Equal("0", ZGameClass.GetSkateboard(3));
        ZGameClass.SetSkateboard(7, "1");
        Assert.Equal("100000010000000000000", PlayerPrefs.GetString("shop_Skateboard"));
    }

    [Fact]
    public void DayCounters_FiveRelivesADayAndResetAll()
    {
        Play.Start();
        // The daily relive counter allows five uses, then refuses the sixth.
        for (int i = 0; i < 5; i++) Assert.True(Tools2333.Timer.EvryDayReLifeCounter);
        Assert.False(Tools2333.Timer.EvryDayReLifeCounter);
        for (int i = 0; i < 5; i++) Assert.True(Tools2333.Timer.LoginEvryDayCounter);
        Tools2333.Timer.ResetAll();
        Assert.Equal(0, Tools2333.Timer.TodayCount);
        // After ResetAll the day count restarts, so successive calls return 1 and then 2.
        Assert.Equal(1, HeiBaoCounter.AddCountByTody());
        Assert.Equal(2, HeiBaoCounter.AddCountByTody());
    }

    [Fact]
    public void Sound_EachTypeSwitchesAloneEffectsOverlapAndMusicOffStaysSilentOnTheNextStart()
    {
        Play.ToMenu();
        ZSound sound = Play.Get<ZSound>("ZSound");
        Assert.Equal(1, sound.GetSourceState(SourceType.Bg));
        sound.SetSourceState(SourceType.Fx, 0);
        // Switching effects off leaves the background music playing, so each type is switched on
        // its own.
        Assert.Contains(sound.haveSource, s => s.isPlaying && s.clip.name == "bg");
        sound.SetSourceState(SourceType.Fx, 1);
        sound.PlaySound("prop", false, SourceType.Fx, "Sound/");
        sound.PlaySound("chest", false, SourceType.Fx, "Sound/");
        // Two effects and the music play at once on separate sources.
        Assert.Equal(new[] { "bg", "chest", "prop" }, sound.haveSource.Where(s => s.isPlaying).Select(s => s.clip.name).OrderBy(n => n));
        sound.SetSourceState(SourceType.Bg, 0);
        sound.SetSourceState(SourceType.Fx, 1);
        Assert.DoesNotContain(sound.haveSource, s => s.isPlaying && s.clip.name == "bg");
        Play.Restart();
        Host.Wait(0.1f);
        sound = Play.Get<ZSound>("ZSound");
        // The music-off state survives the restart while effects remain on.
        Assert.Equal(0, sound.GetSourceState(SourceType.Bg));
        Assert.Equal(1, sound.GetSourceState(SourceType.Fx));
        sound.PlaySound("bg");
        Assert.DoesNotContain(sound.haveSource, s => s.isPlaying);
        Assert.Equal(0.5f, sound.PlaySound("prop", false, SourceType.Fx, "Sound/"));
    }

    [Theory]
    [InlineData(-1, 0, 0, true)]
    [InlineData(0, -1, 0, true)]
    [InlineData(0, 0, 0, true)]
    [InlineData(0, 0, 1, false)]
    [InlineData(0, 1, -40, false)]
    [InlineData(1, -20, -40, false)]
    public void Expiry_ComparesYearThenMonthThenDay(int years, int months, int days, bool expired)
    {
        DateTime today = DateTime.Now;
        // Skipped in January, because today.Month plus a negative offset would give month 0.
        if (today.Month == 1 && months < 0) return;
        Play.Start();
        // endTime is year, month, day. The case (0, 1, -40) is a month ahead with a past day and
        // is not expired, so the month is compared before the day; (1, -20, -40) is not expired
        // because the year decides first.
        Play.Get<ZCheckData>("ZCheckData").endTime = new[] { today.Year + years, today.Month + months, today.Day + days };
        Host.Wait(0.1f);
        // An expired date makes the engine load the scene named Null instead of the current one.
        Assert.Equal(expired ? "Null" : Scene.Name, Engine.loadedScene);
    }

    [Fact]
    public void Billing_UnpaidByDefaultPaidAmountsByItem()
    {
        Play.ToMenu("\"Gold\":0");
        Play.Click("ButtonShopOpen");
        string[] pays = { "Pay9", "Pay49", "Pay100", "Pay150", "Pay290" };
        foreach (string pay in pays) Play.Click(pay);
        Host.Wait(0.1f);
        // Without a paid answer, none of the five purchases adds gold.
        Assert.Equal(0, Play.Main.GetGold());
        AndroidJavaObject.AnswerPaid(true);
        // Gold granted by Pay9 through Pay290, in the same order as pays.
        int[] amounts = { 750, 4500, 30000, 58000, 100000 };
        for (int i = 0; i < 5; i++)
        {
            int gold = Play.Main.GetGold();
            Play.Click(pays[i]);
            Host.Wait(0.1f);
            Assert.Equal(gold + amounts[i], Play.Main.GetGold());
        }
    }

    [Fact]
    public void Barriers_JumpOverOrRollUnderElseDie()
    {
        Play.Run();
        Play.ClearTrack();
        Play.Place(6, 1, 3);
        Assert.Null(Host.Swipe("up"));
        // Both up swipes add only one to jumpNumber, as checked below.
        Assert.Null(Host.Swipe("up"));
        Host.Wait(1);
        Assert.False(Play.Control.isDie);
        Assert.Equal(1, Play.Tasks.jumpNumber);
        Play.Place(7, 1, 4);
        Assert.Null(Host.Swipe("down"));
        Host.Wait(1.5f);
        Assert.False(Play.Control.isDie);
        // The same barrier with no roll kills the runner, and GameState becomes 2.
        Play.Place(7, 1, 4);
        Host.Wait(1);
        Assert.True(Play.Control.isDie);
        Assert.Equal(2, GameMain.GameState);
    }

    [Fact]
    public void Cars_AheadKillsWithDie2_ReliefForgivesAndJumpBarrierKills()
    {
        Play.Run("\"Gold\":5000");
        Play.ClearTrack();
        Play.Place(1, 1, 4);
        Host.Wait(0.3f);
        // Hitting the car placed ahead plays Die_2.
        Assert.Equal("Die_2", Play.Control.ani.playingName);
        Host.Wait(1);
        Play.Click("ButtonReliveYes");
        // Right after a relive, the same car does not kill the runner within half a second.
        Play.Place(1, 1, 4);
        Host.Wait(0.5f);
        Assert.False(Play.Control.isDie);
        Host.Wait(0.6f);
        Play.Place(6, 1, 3);
        Host.Wait(0.5f);
        // Once that grace time has passed, the barrier kills with one of the other death
        // animations.
        Assert.True(Play.Control.isDie);
        Assert.Contains(Play.Control.ani.playingName, new[] { "Die_0", "Die_1", "Die_3" });
    }

    [Fact]
    public void PropCenter_ReusesUnusedPropsAndPlacesCarsOutsideTheMiddleLane()
    {
        Play.Run();
        PropCenter center = Play.Get<PropCenter>("PropCenter");
        Prop gold = center.GetProp(9);
        // GetProp hands back the same unused prop until SetUse marks it used.
        Assert.Same(gold, center.GetProp(9));
        gold.SetUse(true);
        Assert.NotSame(gold, center.GetProp(9));
        // With one candidate of weight 1, the chosen index is always 9.
        Assert.Equal(9, center.GetPropIndext(center.propPrefabs, new[] { PropType.Gold }, new[] { 1f }));
        // Resetting farCarPoint.z before each CheckCar forces a new car spawn on every pass.
        for (int i = 0; i < 30; i++) { center.farCarPoint.z = 0; center.CheckCar(); }
        // Props in pools 1 to 5 must sit off the x = 0 lane, while pool 0 props stay on it.
        foreach (Prop p in center.saveProp.Skip(1).Take(5).SelectMany(s => s.haveProp).Where(p => p.isUse))
            Assert.NotEqual(0f, p.transform.position.x);
        Assert.All(center.saveProp[0].haveProp.Where(p => p.isUse), p => Assert.Equal(0f, p.transform.position.x));
    }
}
