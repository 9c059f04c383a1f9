/*
 * Tests a mission in scene 2 from briefing to end: the key button, the glow-zone route, land mines
 * and the countdown.
 */
using UnityEngine;
using Xunit;

public class MissionTests : Play
{
    [Fact]
    public void SkippingTheBriefingShowsTheKeyWhichStartsTheCountdownOneSecondLater()
    {
        Start(2);
        Do("frames 1");
        // During the briefing button 25 is drawn and button 20 is not; Escape swaps them.
        Assert.Contains("button 25 ", Gui());
        Assert.DoesNotContain("button 20 ", Gui());
        Do("key Escape");
        Assert.Contains("button 20 ", Gui());
        Do("click 250 530", "frames 48");
        // 48 frames after the key, EngineSound is still "False"; 3 frames later the countdown
        // shows 59.
        Assert.Equal("False", PlayerPrefs.GetString("EngineSound"));
        Do("frames 3");
        Assert.Contains("label \"59\"", Gui());
    }

    [Fact]
    public void TheThreeGlowZonesInTurnCompleteTheLevel()
    {
        Drive(2);
        Do("trigger GlowPoint1 160", "frames 320", "trigger GlowPoint2 160", "trigger GlowPoint3 260");
        DrawnAfter("frames 160", "texture LevelClearText");
    }

    [Fact]
    public void AMineWarnsSoundsAndGoesOffAndOnlyOneGoesOffAnAttempt()
    {
        Drive(2);
        Do("move ArmyJeep 100 0 60", "frames 1");
        Assert.Contains("Avoid Land Mines", Gui());
        Do("move ArmyJeep 100 0 8", "frames 1");
        Assert.Contains("ArmyJeep plays BombExplosionSound", Output());
        Assert.Equal("True", PlayerPrefs.GetString("EnableBomb"));
        // The jeep nears a second mine at -100, but no second explosion follows.
        Do("move ArmyJeep 100 0 4", "frames 2", "move ArmyJeep -100 0 4", "frames 60");
        string written = Output();
        Assert.Contains("instantiated Mine2 at (100, 0, 0)", written);
        Assert.DoesNotContain("instantiated Mine2 at (-100, 0, 0)", written);
        Assert.True(PlayerPrefs.GetInt("PlayerHealth") <= 0);
        Do("frames 150");
        Assert.Contains("texture GameOverText", Gui());
    }

    [Fact]
    public void TheCountdownRunningOutEndsTheGame()
    {
        Drive(2);
        // Counting Drive's 55 frames after the key, the game is still on at 11,805 frames and over
        // by 11,905.
        Do("frames 11750");
        Assert.False(CanControlScript.GameOver);
        Do("frames 100");
        Assert.True(CanControlScript.GameOver);
    }
}
