using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh for a test: the start's scenes, new static state and saved prefs.</summary>
static class game
{
    static readonly FieldInfo[] state = typeof(static_variable).GetFields();
    static readonly object[] start = state.Select(f => f.GetValue(null)).ToArray();

    static game() => scenes.register();

    public static void fresh(string scene = null, bool keep_prefs = false)
    {
        player.reset();
        for (int i = 0; i < state.Length; i++) state[i].SetValue(null, start[i]);
        if (!keep_prefs) PlayerPrefs.file = Path.GetTempFileName();
        UnityEngine.Random.InitState(1);
        AdmobVNTIS.banner_shown = false;
        FB.IsLoggedIn = false;
        LeaderBordTest.IsLogged = false;
        if (scene != null) player.load(scene);
    }

    public static GameObject find(string name) => GameObject.Find(name);

    public static Vector3 at(string name) => find(name).transform.position;

    /// <summary>What the action printed.</summary>
    public static string log(Action action)
    {
        var old = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try { action(); }
        finally { Console.SetOut(old); }
        return text.ToString();
    }

    /// <summary>A finger on the screen for one frame.</summary>
    public static void press(float x, float y)
    {
        Input.hold(x, y);
        player.frame();
        Input.release();
    }

    /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
    public static void until(Func<bool> condition, float seconds)
    {
        for (int i = (int)(seconds * 60); i > 0 && !condition(); i--) player.frame();
        Assert.True(condition(), "not within " + seconds + " s");
    }
}
