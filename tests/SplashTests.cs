using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SplashTests
{
    [Fact]
    public void TapLoadsTheMenuFiftyFramesLater()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Engine.sceneBuilder = level =>
        {
            GameObject splash = new GameObject("Splash");
            splash.AddComponent(typeof(AudioSource));
            TapToContinue tap = (TapToContinue)splash.AddComponent(typeof(TapToContinue));
            tap.skin = new GUISkin();
            tap.click = new AudioClip { name = "click" };
            tap.tapBG = tap.loadingTex = new Texture2D();
            tap.Title = tap.Tap = new Texture2D();
        };
        Engine.Load(0);
        Input.mouseHeld = true;
        Engine.Frame();
        Input.mouseHeld = false;
        for (int i = 0; i < 49; i++)
            Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
        Engine.Frame();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("Splash plays click", output.ToString());
    }
}
