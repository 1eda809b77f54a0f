// The host: plays Unity's part for the game. It builds the scene, runs frames of 1/30 s and takes
// typed commands, one a line; after each it prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Host
{
    /// <summary>
    /// One frame's step in seconds; Wait, Click, Swipe and Key all advance the engine in steps of
    /// this size.
    /// </summary>
    public const float Frame = 1f / 30;

    public static void Wait(float seconds)
    {
        // The step count is seconds over the frame length, rounded: wait 1 runs 30 steps and wait
        // 0.1 runs 3, while wait 0.01 rounds to 0 and a negative time runs none.
        for (int i = (int)Math.Round(seconds / Frame); i > 0; i--) Engine.Step(Frame);
    }

    // A live object by name; an active one first.
    public static GameObject Find(string name)
    {
        // Unity's GameObject.Find returns only active objects, so the fallback over
        // Engine.Objects, the list Screen filters by activeInHierarchy, lets Menu reach hidden
        // objects; with several matches the first in that list wins.
        return GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
    }

    // NGUI's OnClick (or the pointer click) on a visible object, then one frame.
    public static string Click(string name)
    {
        // GameObject.Find rather than Find, so a hidden object cannot be clicked and the command
        // answers with a message instead.
        GameObject go = GameObject.Find(name);
        if (go == null) return "no visible object " + name;
        // OnClick is sent only where a UIButtonMessage sits, which forwards its functionName to
        // its target; an object that also has a pointer handler gets both calls.
        if (go.GetComponent<UIButtonMessage>() != null) go.SendMessage("OnClick");
        go.GetComponent<IPointerClickHandler>()?.OnPointerClick(new PointerEventData());
        // The single step lets the handler's effects reach the screen before Main takes the second
        // snapshot.
        Engine.Step(Frame);
        return null;
    }

    // Mouse down, a move of 100 px, mouse up: a frame each.
    public static string Swipe(string direction)
    {
        var start = new Vector3(400, 300, 0);
        // Up is +100 in y and down −100; any other word leaves the move at zero and gets the usage
        // text.
        Vector3 move = direction == "left" ? new Vector3(-100, 0, 0) : direction == "right" ? new Vector3(100, 0, 0)
            : direction == "up" ? new Vector3(0, 100, 0) : direction == "down" ? new Vector3(0, -100, 0) : Vector3.zero;
        if (move == Vector3.zero) return "swipe left|right|up|down";
        // Press at (400, 300), drag to the moved point, release there, stepping after each so
        // every mouse state gets its own frame.
        Input.SetMouse(true, start);
        Engine.Step(Frame);
        Input.SetMouse(true, start + move);
        Engine.Step(Frame);
        Input.SetMouse(false, start + move);
        Engine.Step(Frame);
        return null;
    }

    public static string Key(string key)
    {
        // A lone digit becomes Unity's Alpha name, so "3" parses as KeyCode.Alpha3; other names
        // parse ignoring case, as "space" to KeyCode.Space.
        string name = key.Length == 1 && char.IsDigit(key[0]) ? "Alpha" + key : key;
        if (!Enum.TryParse(name, true, out KeyCode code)) return "no key " + key;
        Input.Press(code);
        Engine.Step(Frame);
        return null;
    }

    // A [ContextMenu] item of a script on the object, as the editor runs it.
    public static string Menu(string objectName, string item)
    {
        // Find, not GameObject.Find, so menu items also run on inactive objects.
        GameObject go = Find(objectName);
        if (go == null) return "no object " + objectName;
        // Every script and every instance method, public or not, is searched; the first whose
        // ContextMenu text equals item exactly is invoked without arguments. Since Run splits on
        // spaces, only items without spaces can be named.
        foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
            foreach (MethodInfo m in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (m.GetCustomAttribute<ContextMenu>()?.menuItem == item)
                {
                    m.Invoke(script, null);
                    return null;
                }
        return "no menu item " + item + " on " + objectName;
    }

    // What is on screen: the shown panels, the visible labels, the player's lane, position, model, animation and effects,
    // the carousels and their items' marks, the sliders.
    public static SortedDictionary<string, string> Screen()
    {
        // Ordinal keys give Changes and "show" a fixed order; objects sharing a name share a key,
        // and the later one in Engine.Objects wins.
        var screen = new SortedDictionary<string, string>(StringComparer.Ordinal);
        foreach (GameObject go in Engine.Objects)
        {
            if (!go.activeInHierarchy) continue;
            if (go.name.StartsWith("Panel_")) screen["panel " + go.name] = "shown";
            // These checks write the same key in turn, so an object with several of these
            // components keeps the last value.
            if (go.GetComponent<UILabel>() is UILabel label && label.text != "") screen[go.name] = label.text;
            if (go.GetComponent<ShowObject>() is ShowObject show) screen[go.name] = "item " + show.showIndext;
            // Only when exactly one state child is active: for item Player3 with Player3Selected
            // active the value is "Selected"; with none or several active there is no entry.
            if (go.GetComponent<ZItem>() is ZItem item && item.object_State.Where(o => o.activeSelf).ToArray() is { Length: 1 } mark)
                screen[go.name] = mark[0].name.Substring(go.name.Length);
            if (go.GetComponent<UISlider>() is UISlider slider)
                screen[go.name] = slider.sliderValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }
        if (GameObject.Find("Player") is GameObject player)
        {
            PlayerControl control = player.GetComponent<PlayerControl>();
            GameMain main = GameMain.Instance;
            // Joins the lane index, world position, the model and its playing clip, then
            // AccelerateFire while its particles play and the invincible object's name while it is
            // active.
            screen["player"] = "lane " + control.toIndext + " at " + player.transform.position + " " + (control.ani != null ? control.ani.gameObject.name + " " + control.ani.playingName : "")
                + (main.particleAccelerate.isPlaying ? " " + main.particleAccelerate.name : "") + (main.invincible_Object.activeSelf ? " " + main.invincible_Object.name : "");
        }
        return screen;
    }

    public static IEnumerable<string> Changes(SortedDictionary<string, string> before, SortedDictionary<string, string> after)
    {
        // Panels pass first, so shown or hidden panels print before other lines; each pass lists
        // new or changed keys of after, then keys gone from before.
        foreach (bool panels in new[] { true, false })
        {
            foreach (var pair in after)
                if (pair.Key.StartsWith("panel ") == panels && (!before.TryGetValue(pair.Key, out string old) || old != pair.Value))
                    yield return panels ? "+ " + pair.Key.Substring(6) : pair.Key + ": " + pair.Value;
            foreach (var pair in before)
                if (pair.Key.StartsWith("panel ") == panels && !after.ContainsKey(pair.Key))
                    yield return panels ? "- " + pair.Key.Substring(6) : "(hidden) " + pair.Key;
        }
    }

    public static string Run(string line)
    {
        // Repeated spaces give no empty words; a blank line returns null and changes nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        switch (words[0])
        {
            // An unparsable or missing number falls through to the usage text.
            case "wait" when words.Length == 2 && float.TryParse(words[1], System.Globalization.NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture, out float seconds):
                Wait(seconds);
                return null;
            case "click" when words.Length == 2: return Click(words[1]);
            case "swipe" when words.Length == 2: return Swipe(words[1]);
            case "key" when words.Length == 2: return Key(words[1]);
            case "menu" when words.Length == 3: return Menu(words[1], words[2]);
            // Main handles "show" and "quit" itself; unknown words and wrong word counts get this
            // list.
            default: return "commands: wait SECONDS, click NAME, swipe left|right|up|down, key K, menu OBJECT ITEM, show, quit";
        }
    }
}

public static class Program
{
    public static void Main()
    {
        // Scene.Start loads the scene before the first command is read, so the first snapshot
        // already holds the start screen.
        Scene.Start();
        Console.WriteLine("Skateboard runner. Commands: wait SECONDS, click NAME, swipe left|right|up|down, key K, menu OBJECT ITEM, show, quit");
        string line;
        // The loop ends at end of input or on a "quit" line, with spaces allowed around it.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Taken before the command so Changes can compare it with the snapshot after.
            var before = Host.Screen();
            if (line.Trim() == "show")
            {
                // Prints the snapshot as is, without running a frame, and skips the diff; panels
                // print by key alone.
                foreach (var pair in before) Console.WriteLine(pair.Key.StartsWith("panel ") ? pair.Key : pair.Key + ": " + pair.Value);
                continue;
            }
            // Remembering the count means only exceptions raised during this command are printed.
            int errors = Engine.exceptions.Count;
            string answer = Host.Run(line);
            if (answer != null) Console.WriteLine(answer);
            foreach (string change in Host.Changes(before, Host.Screen())) Console.WriteLine(change);
            foreach (Exception e in Engine.exceptions.Skip(errors)) Console.WriteLine("exception: " + e.Message);
        }
        // Runs once after the loop, however it ended.
        PlayerPrefs.Save();
    }
}
