using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a new run of the example: fresh statics, an empty PlayerPrefs store, "Menu" loaded.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Engine.Output = _ => { };
        Restart(null);
    }

    /// <summary>The example started again: the scripts' statics as a new process has them.</summary>
    protected static void Restart(string prefsFile)
    {
        foreach (var type in typeof(GuiController).Assembly.GetTypes().Where(t => t.Namespace == null && !t.IsGenericTypeDefinition))
        {
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            type.TypeInitializer?.Invoke(null, null);
        }
        Host.Start(prefsFile);
    }

    public void Dispose() => Assert.Empty(Engine.Errors);

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static bool Shown(string name) => GameObject.Find(name);
    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
    protected static bool Logged(string text) => Engine.Log.Any(l => l.Contains(text));
    protected static void Wait(float seconds) => Engine.Run(seconds);

    protected static void Click(params string[] names)
    {
        foreach (var name in names) Host.Click(name);
    }

    protected static void ToSelection(string country = "USA")
    {
        Click("Play");
        Wait(1.1f);
        Click(country);
    }

    /// <summary>From the menu to the start of a race: free style, or the championship's open round.</summary>
    protected static void ToRace(string mode, string round = "Round1")
    {
        ToSelection();
        Click("Play");
        Wait(1.1f);
        Click(mode);
        if (mode == "ChampionShip") Click(round);
        Wait(1.6f);
        Assert.True(Shown("GamePlayPanel"));
    }

    /// <summary>Taps steadily (or not at all) until the race ends, then waits for its panel.</summary>
    protected static void Race(bool tapping)
    {
        for (int i = 0; i < 400 && !GuiController.missionComplete && !GuiController.gameOver; i++)
            if (tapping) Host.Tap(10); else Wait(0.4f);
        Wait(3f);
    }
}
