/*
 * Test helpers that reset the host, seed PlayerPrefs, load and step a scene, look objects up, read
 * UI text, call handlers by name and capture console output. Load has to come first in each test,
 * because it resets the host before the scenes are registered and the chosen one is loaded.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes on the stand-in and drives them as the host does.</summary>
public static class Game
{
    public static void Load(int scene, params (string key, object value)[] prefs)
    {
        EngineHost.Reset();
        foreach (var (key, value) in prefs)
        {
            // Int values go to SetInt and anything else becomes a float, so ("pass", 3) is stored
            // as an int and ("cash", 250f) as a float.
            if (value is int i)
                PlayerPrefs.SetInt(key, i);
            else
                PlayerPrefs.SetFloat(key, Convert.ToSingle(value));
        }
        Scenes.Register();
        EngineHost.LoadScene(scene);
        // Steps the freshly loaded scene for 0.02 s of game time before the test inspects it.
        Run(0.02f);
    }

    public static void Run(float seconds)
    {
        // The frame count is seconds / Program.FrameTime rounded to the nearest whole number, and
        // every step uses the same fixed time. With a 0.02 s frame, Run(1.9f) steps 95 frames.
        for (int frame = 0; frame < Math.Round(seconds / Program.FrameTime); frame++)
            EngineHost.Step(Program.FrameTime);
    }

    /// <summary>
    /// Unlike Shown, this lookup passes true, and tests use it to read activeSelf false on hidden
    /// objects.
    /// </summary>
    public static GameObject Find(string nameOrPath) => Host.Find(nameOrPath, true);

    public static bool Shown(string nameOrPath) => Host.Find(nameOrPath) != null;

    public static string Text(string nameOrPath) => Find(nameOrPath).GetComponent<Text>().text;

    public static void Call(string target, string arg = null) => Host.Call(target, arg);

    /// <summary>What the action prints.</summary>
    public static string Printed(Action action)
    {
        var printed = new StringWriter();
        var console = Console.Out;
        // Output is restored in finally, so a failing assertion inside the action does not leave
        // the console redirected.
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
