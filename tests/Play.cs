using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh at a scene, as a new run of the player would, with the example's own
/// scenes, and drives it with the example's commands.
/// </summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// An empty frame first lets go of what the last run held.
    /// </summary>
    protected void Start(int scene)
    {
        Console.SetOut(output);
        Engine.sceneBuilder = level => { };
        Engine.Load(0);
        Input.mouseHeld = false;
        Engine.Frame();
        PlayerPrefs.values.Clear();
        CanControlScript.GameOver = false;
        CanControlScript.LevelCompleted = false;
        FireScript.paused = false;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Engine.quit = false;
        Engine.sceneBuilder = Scenes.Build;
        Engine.Load(scene);
    }

    /// <summary>
    /// A level with the briefing skipped and the engine started: the controls are live.
    /// </summary>
    protected void Drive(int scene)
    {
        Start(scene);
        Do("frames 1", "key Escape", "click 250 530", "frames 55");
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    /// <summary>
    /// What was written since the last call.
    /// </summary>
    protected string Output()
    {
        string written = output.ToString();
        output.GetStringBuilder().Clear();
        return written;
    }

    /// <summary>
    /// Not drawn yet, then drawn once the given frames have run.
    /// </summary>
    protected static void DrawnAfter(string frames, string drawn)
    {
        Assert.DoesNotContain(drawn, Gui());
        Do(frames);
        Assert.Contains(drawn, Gui());
    }

    protected static string Gui()
    {
        return string.Join("\n", GUI.drawn);
    }

    protected static T Get<T>(string name) where T : Component
    {
        return Engine.objects.Find(o => o.name == name).GetComponent<T>();
    }
}
