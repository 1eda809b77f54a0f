using System.Linq;
using UnityEngine;
using Xunit;

// One short test a job of JOBS.md, played through the host's scene.
public class JobTests
{
    [Fact]
    public void Boot_ShowsSplashThenMenuWithSavedGoldSoundAndTasks()
    {
        string prefs = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(prefs, "{\"ints\":{\"Gold\":1234,\"bgState\":0,\"fxState\":0},\"strings\":{}}");
        Play.Start(prefs: prefs);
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
        Assert.Empty(Engine.exceptions);
    }
}
