// The example: does the host's part that Unity would do. It lays out the two scenes (Scenes.cs),
// loads "Menu", then feeds the commands typed on standard input and prints what the screen shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public const string Help = "commands: click NAME | tap [N] | key escape | wait SECONDS | show | quit";

    /// <summary>A new run: the saved PlayerPrefs (none in tests), both scenes registered, "Menu" loaded.</summary>
    public static void Start(string prefsFile = null)
    {
        Engine.Reset(prefsFile);
        Scenes.Register();
        Application.LoadLevelAsync("Menu");
        Engine.Frame();
    }

    /// <summary>Runs one command line; false once the run is over.</summary>
    public static bool Execute(string line)
    {
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words.Length == 0 ? "" : words[0])
        {
            case "click": Click(arg); break;
            case "tap": Tap(arg == "" ? 1 : int.Parse(arg)); break;
            case "key" when arg == "escape": Input.Release(KeyCode.Escape); Engine.Frame(); break;
            case "wait": Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
            case "show": Show(); Engine.Frame(); break;
            case "quit": return false;
            default: Engine.Print(Help); Engine.Frame(); break;
        }
        return !Engine.QuitRequested;
    }

    /// <summary>Clicks the active object of that name, as a tap on it would.</summary>
    public static void Click(string name)
    {
        var target = GameObject.Find(name);
        var filter = target ? target.GetComponent<ICanvasRaycastFilter>() : null;
        var button = target ? target.GetComponent<Button>() : null;
        if (!target) Engine.Print("no active object " + name);
        else if (filter != null && !filter.IsRaycastLocationValid(new Vector2(Screen.width / 2, Screen.height / 2), null))
            Engine.Print("the tap passes through " + name);
        else if (button == null) Engine.Print(name + " is not a button");
        else if (!button.interactable) Engine.Print(name + " is locked");
        else
        {
            try { button.onClick.Invoke(); }
            catch (Exception e) { Engine.Fail(e); }
        }
        Engine.Frame();
    }

    /// <summary>N taps on the screen, one every second frame.</summary>
    public static void Tap(int count)
    {
        for (int i = 0; i < count && !Engine.QuitRequested; i++)
        {
            Input.Press();
            Engine.Frame();
            Engine.Frame();
        }
    }

    public static void Show()
    {
        foreach (var root in Engine.Roots) Show(root.transform, "");
        Engine.Print("GUI: " + string.Join(" | ", Engine.Labels));
    }

    private static void Show(Transform t, string indent)
    {
        var go = t.gameObject;
        if (!go.activeSelf) return;
        string line = indent + go.name;
        var text = go.GetComponent<Text>();
        var button = go.GetComponent<Button>();
        var animator = go.GetComponent<Animator>();
        if (text != null) line += " \"" + text.text + "\"";
        if (button != null && !button.interactable) line += " [locked]";
        if (t.localScale.x == 0 && t.localScale.y == 0) line += " (scaled to nothing)";
        if (animator != null && animator.TrueBools.Any()) line += " {" + string.Join(", ", animator.TrueBools) + "}";
        Engine.Print(line);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }

    public static void Main()
    {
        Start("playerprefs.txt");
        Engine.Print(Help);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && Execute(line)) { }
        Engine.Print("[the run is over]");
    }
}
