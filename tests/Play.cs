using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the start's scenes and commands, each test with its own PlayerPrefs.
static class Play
{
    public static void Start(string scene, params (string key, int value)[] prefs)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Input.held.Clear();
        Host.Start(scene);
    }

    public static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Host.Run(command);
    }

    public static GameObject Object(string name) => Application.objects.First(g => g.name == name);

    public static bool Shown(string name) => Object(name).activeInHierarchy;

    public static string Text(string name) => Object(name).GetComponent<UnityEngine.UI.Text>().text;

    // Runs frames until the condition holds, for at most the given seconds.
    public static void Until(Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds && !condition(); t += Host.Frame)
            Run("wait 0.02");
    }

    // What the game writes to standard output while the commands run.
    public static string Output(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            Run(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
