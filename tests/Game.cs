using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The engine's state is static: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>Starts the example afresh, as a new run of the game, types the commands and returns what it printed.</summary>
    public static string Play(params string[] commands)
    {
        Time.timeScale = 1;
        AudioListener.pause = false;
        RCC_Settings.instance = new RCC_Settings();
        PlayerPrefs.DeleteAll();
        MainMenu.LevelSelected = MainMenu.carselect = 0;
        var output = new StringWriter();
        Console.SetOut(output);
        Example.Start();
        return output + Then(commands);
    }

    /// <summary>Types more commands and returns what they printed.</summary>
    public static string Then(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var command in commands) Example.Run(command);
        return output.ToString();
    }

    /// <summary>The ads shown, in order.</summary>
    public static string[] Ads(string output) =>
        output.Split('\n').Where(l => l.StartsWith("ad: ")).Select(l => l.Substring(4).Trim()).ToArray();

    public static bool On(string name) => Engine.objects.Single(o => o.name == name).activeSelf;
}
