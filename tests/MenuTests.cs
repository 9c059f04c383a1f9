/*
 * Tests the main menu in scene 1. Start clears PlayerPrefs first, so each test is a first run that
 * seeds the settings. The tests click menu points and read PlayerPrefs, AudioListener.volume,
 * Engine.quit, the loaded level and the written and drawn output.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void FirstRunSeedsTheSettingsAndTheButtonsDoWhatTheySay()
    {
        Start(1);
        // These two clicks open store links; the test only checks each link's start.
        Do("click 640 515", "click 640 430");
        Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedLevel1"));
        Assert.Equal("TRUE", PlayerPrefs.GetString("Sound"));
        Assert.Equal("TRUE", PlayerPrefs.GetString("Music"));
        string written = Output();
        Assert.Contains("URL opened: https://play.google.com/store/apps/details?id=", written);
        Assert.Contains("URL opened: https://play.google.com/store/apps/developer?id=", written);
        Do("click 640 250");
        Assert.Contains("texture LevelsText", Gui());
        // After leaving the level screen, Escape on the menu quits.
        Do("click 670 560", "key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeIsIgnoredInSettings()
    {
        Start(1);
        Do("click 640 340", "key Escape");
        Assert.False(Engine.quit);
    }

    [Fact]
    public void ClicksFollowTheMusicSetting()
    {
        Start(1);
        PlayerPrefs.SetString("Music", "FALSE");
        // Reloads the menu so that it reads the Music value just set.
        Engine.Load(1);
        Do("click 640 250");
        Assert.DoesNotContain("plays click", Output());
    }

    [Fact]
    public void SettingsTurnMusicAndSoundOffAndOnThenBackReturnsToTheMenu()
    {
        Start(1);
        // 640 340 opens settings and 640 260 toggles music; below, 640 385 toggles sound and 640
        // 505 goes back.
        Do("click 640 340", "click 640 260");
        Assert.Equal("FALSE", PlayerPrefs.GetString("Music"));
        Assert.Contains("MainMenu stops its music", Output());
        Do("click 640 260");
        Assert.Equal("TRUE", PlayerPrefs.GetString("Music"));
        Assert.Contains("MainMenu plays its music", Output());
        Do("click 640 385");
        Assert.Equal("FALSE", PlayerPrefs.GetString("Sound"));
        Assert.Equal(0, AudioListener.volume);
        Do("click 640 385", "click 640 505");
        Assert.Equal(1, AudioListener.volume);
        Assert.Contains("texture MenuText", Gui());
    }

    [Fact]
    public void LevelOneRemovesTheBannerAndLoadsAndALockedLevelStaysShut()
    {
        Start(1);
        // Clicking a locked level at 440 360 stays in scene 1; level one at 440 250 loads scene 2
        // and removes the ad banner.
        Do("click 640 250", "click 440 360", "frames 1");
        Assert.Equal(1, Application.loadedLevel);
        Do("click 440 250");
        Assert.Contains("ads: banner destroyed", Output());
        Assert.Equal(2, Application.loadedLevel);
    }
}
