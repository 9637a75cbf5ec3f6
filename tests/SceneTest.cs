/*
 * Base for the scene tests. The constructor resets the culture, PlayerPrefs and the random seed,
 * Load saves the named values and builds the scene, and Dispose ends the scene with
 * Application.Quit. Wait, Spawn, SetAI and Output are the shared steps that the tests build on.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

// The stand-in's state is static.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads the example's scene over the saved values it names.</summary>
public abstract class SceneTest : IDisposable
{
    protected GameScene s;

    protected SceneTest()
    {
        // With the invariant culture, numbers print with a dot, as in "16.7 ms".
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PlayerPrefs.DeleteAll();
        // A fixed seed makes SetRandomEnemy pick the same way on every run.
        UnityEngine.Random.InitState(7);
    }

    public void Dispose() => Application.Quit();

    protected void Load(params (string key, int value)[] saved)
    {
        foreach (var (key, value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        s = GameScene.Build();
    }

    /// <summary>
    /// Seconds become frames at 60 a second, rounded: 0.15 gives 9 and 1.05 gives 63.
    /// </summary>
    protected static void Wait(float seconds) => Engine.Run((int)Math.Round(seconds * 60));

    protected EnemyControl Spawn()
    {
        s.listEnemy.GetEnemy();
        s.listEnemy.currenEnemy.SetRandomEnemy();
        return s.listEnemy.currenEnemy;
    }

    protected static void SetAI(EnemyControl enemy, int mode) =>
        typeof(EnemyControl).GetField("AIEnemy", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(enemy, mode);

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally, so an action that throws does not leave the console captured.
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
