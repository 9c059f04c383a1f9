/*
 * Tests the level-clear flow: the delay before the menu, the Next button, and unlocking the next
 * level in the level select.
 */
using UnityEngine;
using Xunit;

public class LevelCompleteTests : Play
{
    [Fact]
    public void LevelCompleteBringsTheMenuSevenSecondsLaterAndNextLoadsTheNextScene()
    {
        Drive(2);
        Get<CanControlScript>("ArmyJeep").level_complete();
        // The menu is missing after 349 frames and drawn after 350.
        Do("frames 349");
        DrawnAfter("frames 1", "texture LevelClearText");
        Do("click 600 270");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void TheLastLevelHasNoNext()
    {
        Drive(7);
        PlayerPrefs.SetString("LevelComplete", "True");
        Do("frames 1");
        Assert.Contains("texture LevelClearText", Gui());
        // No drawn entry starts with "button 11 ", which the test takes as no Next button on scene
        // 7.
        Assert.DoesNotContain("button 11 ", Gui());
    }

    [Fact]
    public void ClearingALevelUnlocksTheNextInTheLevelSelect()
    {
        Drive(2);
        PlayerPrefs.SetString("LevelComplete", "True");
        Do("frames 1", "click 600 500", "click 640 250");
        Assert.Equal(1, Application.loadedLevel);
        Assert.DoesNotContain("texture LockedTexture at (303.4, 338.4", Gui());
        // Only the next level's lock is gone; the lock one row further down stays.
        Assert.Contains("texture LockedTexture at (303.4, 446.4", Gui());
        Do("click 440 360");
        Assert.Equal(3, Application.loadedLevel);
    }
}
