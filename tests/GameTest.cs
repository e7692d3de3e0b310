using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the stand-in's reset with its own save folder, runs frames of 1/60 s and
/// reads what the stand-in prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const float Frame = 1f / 60f;
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
        Scenes.Register();
        Console.SetOut(printed);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(Application.persistentDataPath, true);
    }

    protected string Output { get { return printed.ToString(); } }

    protected int Count(string text) { return Output.Split(text).Length - 1; }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
        {
            Engine.RunFrame(Frame);
        }
    }

    /// <summary>Builds the scene at the end of one frame, and starts it in the next.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Run(2 * Frame);
    }

    protected static void Game(int level)
    {
        Load("Start");
        Base.instance.currentLevel = level;
        Load("Game");
    }

    protected static PMove Move { get { return PMove.instance; } }

    protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    protected static void Click(string button)
    {
        Assert.True(Engine.Click(button), button);
        Engine.RunFrame(Frame);
    }

    protected static void Hold(KeyCode key, float seconds)
    {
        Engine.SetKey(key, true);
        Run(seconds);
        Engine.SetKey(key, false);
    }

    /// <summary>An object with the components, placed at another's position or at where.</summary>
    protected static GameObject Make(string tag, object where, params Type[] components)
    {
        GameObject made = Scenes.Make(tag, null, components);
        made.tag = tag;
        made.transform.position = where is GameObject other ? other.transform.position : where is Vector3 at ? at : new Vector3(0, 0, 0);
        return made;
    }

    /// <summary>A trigger box with the tag and components, where a robot or a point is.</summary>
    protected static GameObject Trigger(string tag, object where, params Type[] components)
    {
        GameObject made = Make(tag, where, components);
        made.AddComponent<BoxCollider2D>().isTrigger = true;
        return made;
    }

    protected static bool Playing(Animator animator, string state)
    {
        return animator.GetCurrentAnimatorStateInfo(0).IsName(state);
    }
}
