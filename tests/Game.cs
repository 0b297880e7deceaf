using System;
using System.IO;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots a scene of the start's as the program does: the kernel scene first, then frames.
/// </summary>
public static class Game
{
    static Game()
    {
        Scenes.Register();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "MatchThreeTests-" + Guid.NewGuid());
    }

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
    }

    public static void Boot(string scene = "MainMenuScene")
    {
        Load(scene);
        Host.RunFrames(5);
    }

    public static T Resolve<T>(string name = null)
    {
        return uFrameKernel.Container.Resolve<T>(name);
    }

    /// <summary>
    /// What the action printed.
    /// </summary>
    public static string Printed(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
