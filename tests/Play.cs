using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a new process would (fresh statics, saves in a temporary file) and reads the scene.
public static class Play
{
    public static void Start(int seed = 1, string prefs = null)
    {
        Console.SetError(TextWriter.Null);
        PlayerPrefs.path = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        ZGameClass.shop_Player = string.Empty;
        ZGameClass.shop_Skateboard = string.Empty;
        GameMain.GameState = 0;
        Panel_Chest.rewardNumber = 0;
        AndroidJavaObject.AnswerPaid(false);
        UnityEngine.Random.InitState(seed);
        Scene.Start();
    }

    // Boot to the menu (the splash lasts 3 s).
    public static void ToMenu(int seed = 1)
    {
        Start(seed);
        Host.Wait(3.1f);
    }

    public static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<UILabel>(name).text; }
    public static bool Shown(string name) { return Host.Find(name).activeInHierarchy; }
    public static GameMain Main { get { return Get<GameMain>("Player"); } }
    public static GUICamera Gui { get { return Get<GUICamera>("GUICamera"); } }
    public static PlayerControl Control { get { return Get<PlayerControl>("Player"); } }

    public static void Click(string name) { Assert.Null(Host.Click(name)); }
}
