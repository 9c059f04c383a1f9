/*
 * Tests the splash screen: a tap plays the click and loads the menu after a delay, repeated taps
 * count once, and the Sound setting mutes it.
 */
using UnityEngine;
using Xunit;

public class SplashTests : Play
{
    [Fact]
    public void TapPlaysTheClickAndLoadsTheMenuOneSecondLater()
    {
        Start(0);
        // The menu is not loaded after 48 frames but is after 49.
        Do("click 640 360", "frames 48");
        Assert.Contains("Splash plays click", Output());
        Assert.Equal(0, Application.loadedLevel);
        Do("frames 1");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void RepeatedTapsLoadTheMenuOnce()
    {
        Start(0);
        Do("click 640 360", "click 640 360", "frames 60");
        // Two pieces from the split mean a single click sound for both taps.
        Assert.Equal(2, Output().Split("Splash plays click").Length);
    }

    [Fact]
    public void SoundOffStartsMuted()
    {
        Start(1);
        PlayerPrefs.SetString("Sound", "FALSE");
        // Scene 1 runs first to seed the settings, then the splash reloads with sound off.
        Engine.Load(0);
        Do("frames 1");
        Assert.Equal(0, AudioListener.volume);
    }
}
