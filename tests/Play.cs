using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a new process would (fresh statics, saves in a temporary file) and reads the scene.
public static class Play
{
    /// <summary>
    /// Holds stderr from the latest start, including logged Android calls.
    /// </summary>
    public static StringWriter Log;

    public static void Start(string prefsJson = null, int seed = 1)
    {
        // A new file per start, so a test begins with only the ints it names.
        string path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
        File.WriteAllText(path, "{\"ints\":{" + prefsJson + "},\"strings\":{}}");
        // A null prefsJson adds nothing, leaving an empty ints object.
        Restart(path, seed);
    }

    // A new start of the program on the saves of the file (the last start's, where none is named).
    public static void Restart(string path = null, int seed = 1)
    {
        // Saved first, so the copy below has this start's changes.
        PlayerPrefs.Save();
        // The copy lets the new start read the saves without writing into the old file.
        if (path == null) File.Copy(PlayerPrefs.path, path = PlayerPrefs.path + ".again.json");
        Log = new StringWriter();
        Console.SetError(Log);
        PlayerPrefs.path = path;
        // Statics reset as a new process would have them.
        ZGameClass.shop_Player = string.Empty;
        ZGameClass.shop_Skateboard = string.Empty;
        GameMain.GameState = 0;
        Panel_Chest.rewardNumber = 0;
        // Billing answers unpaid until a test says otherwise.
        AndroidJavaObject.AnswerPaid(false);
        Environment.SetEnvironmentVariable("AD_SWITCH", null);
        Environment.SetEnvironmentVariable("BLACK_SWITCH", null);
        // Fixed seed so the track and chest rewards repeat.
        UnityEngine.Random.InitState(seed);
        Scene.Start();
    }

    // Boot to the menu (the splash lasts 3 s).
    public static void ToMenu(string prefsJson = null)
    {
        Start(prefsJson);
        Host.Wait(3.1f);
    }

    // From the menu into a running run (running starts 0.5 s after the click).
    public static void Run(string prefsJson = null)
    {
        ToMenu(prefsJson);
        Click("ButtonStartGame");
        Host.Wait(0.6f);
    }

    // No more props placed ahead, and those placed taken back: the player rides as long as a test needs.
    public static void ClearTrack()
    {
        PropCenter center = Get<PropCenter>("PropCenter");
        center.enabled = false;
        foreach (SaveProp pool in center.saveProp)
            foreach (Prop prop in pool.haveProp) prop.SetUse(false);
    }

    // A prop from PropCenter's pool, placed ahead of the player in a lane.
    public static Prop Place(int prefab, int lane, float ahead)
    {
        Prop prop = Get<PropCenter>("PropCenter").GetProp(prefab);
        // Gold (prefab 9) sits at y = 0.2; other props sit on the ground.
        prop.transform.position = new Vector3(Host.Find("Lane" + lane).transform.position.x, prefab == 9 ? 0.2f : 0f, Main.transform.position.z + ahead);
        prop.SetUse(true);
        return prop;
    }

    // A car right ahead: the player dies, and 1 s later the die panel shows.
    public static void Crash()
    {
        // 1.3 s covers the hit plus the 1 s delay before the panel.
        Place(1, Control.toIndext, 4);
        Host.Wait(1.3f);
    }

    public static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<UILabel>(name).text; }
    /// <summary>
    /// activeInHierarchy, so a child of a hidden panel counts as hidden.
    /// </summary>
    public static bool Shown(string name) { return Host.Find(name).activeInHierarchy; }
    public static GameMain Main { get { return Get<GameMain>("Player"); } }
    public static GUICamera Gui { get { return Get<GUICamera>("GUICamera"); } }
    public static PlayerControl Control { get { return Get<PlayerControl>("Player"); } }
    public static CheckTask Tasks { get { return Get<CheckTask>("CheckTask"); } }

    public static void Click(string name) { Assert.Null(Host.Click(name)); }
}
