using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test a job of JOBS.md, played through the host's scene as the host plays it.
public class JobTests
{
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
        Assert.Equal(TaskText.taskText[2], Play.Text("Task2Text"));
        Assert.Contains("Android: showBanner", Play.Log.ToString());
        Assert.Empty(Engine.exceptions);
    }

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
        Assert.InRange(Play.Control.startSpeed, 15f, 15.1f);
        Assert.Empty(Engine.exceptions);
    }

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
        Assert.Null(Host.Swipe("left"));
        Host.Wait(0.5f);
        Assert.Equal(0, Play.Control.toIndext);
        Assert.Equal(-2.5f, Play.Main.transform.position.x, 2);
        Assert.Null(Host.Swipe("up"));
        Host.Wait(0.2f);
        Assert.True(Play.Main.transform.position.y > 1.5f);
        Host.Wait(1);
        Assert.Equal(1f, Play.Main.transform.position.y, 2);
        Assert.Null(Host.Swipe("down"));
        Assert.True(Play.Control.isDown);
        Assert.Equal(1, Play.Tasks.jumpNumber);
        Assert.Equal(1, Play.Tasks.downNumber);
        float speed = Play.Control.startSpeed;
        Host.Wait(2);
        Assert.True(Play.Control.startSpeed > speed);
        Assert.InRange(int.Parse(Play.Text("game_Score")), Play.Main.transform.position.z * 5 - 10, Play.Main.transform.position.z * 5);
    }

    [Fact]
    public void Job04_Track_PropsAheadAndDodgedCountsKeptAcrossRuns()
    {
        Play.Run();
        PropCenter center = Play.Get<PropCenter>("PropCenter");
        Assert.Contains(center.saveProp.Take(6), s => s.haveProp.Any(p => p.isUse && p.transform.position.z > 50));
        Prop car = Play.Place(1, 0, 6);
        Host.Wait(2);
        Assert.False(car.isUse);
        Assert.Equal(1, Play.Get<RemoveProp>("RemoveProp").GetRemoveNumber(PropType.Car));
        Play.Crash();
        Play.Click("ButtonReliveNo");
        Assert.True(Play.Shown("Panel_End"));
        Play.Click("ButtonEndMenu");
        Host.Wait(0.1f);
        Assert.Equal(1, Play.Get<RemoveProp>("RemoveProp").GetRemoveNumber(PropType.Car));
    }

    [Fact]
    public void Job05_PickUps_GoldMagnetBoostInvincibleFlyEachEndOnTime()
    {
        Play.Run();
        Play.ClearTrack();
        Play.Place(9, 1, 3);
        Host.Wait(0.5f);
        Assert.Equal("1", Play.Text("game_Gold"));
        Assert.True(Play.Get<ParticleSystem>("AddGoldShow").isPlaying);
        Play.Place(8, 1, 3);
        Play.Place(10, 1, 8);
        Host.Wait(0.8f);
        Assert.True(Play.Main.isMagnet);
        Assert.True(Play.Main.isAccelerate);
        Assert.Equal("Run", Play.Control.ani.playingName);
        Assert.True(Play.Get<ParticleSystem>("AccelerateFire").isPlaying);
        Host.Wait(5);
        Assert.False(Play.Main.isAccelerate);
        Play.Place(9, 0, 4);
        Host.Wait(0.3f);
        Assert.Equal("2", Play.Text("game_Gold"));
        Play.Place(11, Play.Control.toIndext, 5);
        Host.Wait(0.5f);
        Assert.True(Play.Main.isInvincible);
        Play.Crash();
        Assert.False(Play.Main.isInvincible);
        Assert.False(Play.Control.isDie);
        Assert.True(Play.Get<UISprite>("InvincibleFlash").color.a > 0.5f);
        Host.Wait(2);
        Assert.Equal(0f, Play.Get<UISprite>("InvincibleFlash").color.a);
        Host.Wait(8);
        Assert.False(Play.Main.isMagnet);
        Play.Place(0, 1, 4);
        Host.Wait(0.4f);
        Assert.True(Play.Main.transform.position.y > 3);
    }

    [Fact]
    public void Job06_EnergyBar_FillsOverAMinuteThenBoostsTenSeconds()
    {
        Play.Run();
        Play.ClearTrack();
        Host.Wait(3);
        Assert.InRange(Play.Get<UISlider>("ShowBar").sliderValue, 3f / 60, 3.2f / 60);
        Play.Click("ButtonShowBar");
        Assert.False(Play.Main.isAccelerate);
        Play.Main.showBarValue = 0.9999f;
        Host.Wait(0.5f);
        Assert.Equal(1f, Play.Get<UISlider>("ShowBar").sliderValue);
        Assert.NotEqual(0f, Play.Get<UISprite>("ShowBarFull").color.a);
        Play.Click("ButtonShowBar");
        Assert.True(Play.Main.isAccelerate);
        Assert.InRange(Play.Main.showBarValue, 0f, 0.001f);
        Host.Wait(9.5f);
        Assert.True(Play.Main.isAccelerate);
        Host.Wait(0.6f);
        Assert.False(Play.Main.isAccelerate);
    }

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
        Assert.True(Play.Main.remProp.enabled);
        Host.Wait(1.1f);
        Assert.False(Play.Main.remProp.enabled);
        Play.Crash();
        Assert.True(Play.Shown("Price1"));
        Play.Click("ButtonReliveYes");
        Assert.True(Play.Shown("Panel_Prompt"));
        Assert.Equal(0f, Time.timeScale);
        Play.Click("Button_Back");
        Assert.Equal(1f, Time.timeScale);
        Host.Wait(5);
        Assert.False(Play.Shown("Panel_Relive"));
        Assert.True(Play.Shown("Panel_End"));
    }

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
        Environment.SetEnvironmentVariable("BLACK_SWITCH", "1");
        Host.Wait(3.1f);
        Play.Click("ButtonStartGame");
        Host.Wait(0.6f);
        Play.Crash();
        Assert.True(Play.Shown("Panel_FreeRelive"));
        Assert.False(Play.Shown("Panel_Relive"));
        Play.Click("OnClickFreeReLifeButton");
        Assert.False(Play.Control.isDie);
        Assert.Equal(1, GameMain.GameState);
        Host.Wait(1.1f);
        Play.Crash();
        Play.Click("ButtonFreeReliveClose");
        Assert.True(Play.Shown("Panel_End"));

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
