using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh player with no saves, on the start's scenes, with the output kept.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "sniper-test-prefs.txt");
        Player.Reset();
        PlayerPrefs.DeleteAll();
        Communicator.instance = null;
        Player.Builder = Scenes.Build;
        Console.SetOut(output);
    }

    public void Dispose() { Console.SetOut(console); }

    protected static Communicator Stats { get { return Communicator.GetInstance(); } }
    protected static MainMenuScript Menu { get { return Find<MainMenuScript>("MainMenu"); } }
    protected static GameController Game { get { return Find<GameController>("GameController"); } }
    protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    protected static string Text(string name) { return Find<Text>(name).text; }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    protected static void Set(string key, int value) { PlayerPrefs.SetInt(key, value); }

    /// <summary>How often the output since the last call holds the text.</summary>
    protected int Printed(string text)
    {
        int count = Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
        output.GetStringBuilder().Clear();
        return count;
    }

    protected static void Load(int scene)
    {
        Application.LoadLevel(scene);
        Player.Frame();
    }

    /// <summary>Starts at the launcher, which brings the ads object, then loads the menu.</summary>
    protected static void StartMenu()
    {
        Load(0);
        Load(1);
    }

    /// <summary>Starts at the launcher, then plays a level of a game scene as the menu would.</summary>
    protected static void Play(int level, int scene = 2)
    {
        Load(0);
        Set("currentLevel", level);
        Load(scene);
        Player.Frame();
    }
}
