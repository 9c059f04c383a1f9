/*
 * Tests the live driving controls and their outcomes, mostly in scene 2. Drive first skips the
 * briefing and turns the key, so the pedals and wheel respond. Commands press, drag or click
 * screen points, fake the wheel rpm, move the jeep, or report collisions. The asserts then read
 * the wheel torques and steering angle, PlayerHealth in PlayerPrefs, the static GameOver flag,
 * Time.timeScale, the loaded level and the drawn GUI.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : Play
{
    [Fact]
    public void PedalsSetTheTorquesRpmGivesTheSpeedAndTheWheelSteersAndSpringsBack()
    {
        Drive(2);
        WheelCollider wheel = Get<WheelCollider>("FL");
        // Going by the asserted values, 1200 590 is forward torque, 1060 620 full brake and 920
        // 620 reverse torque.
        Do("press 1200 590");
        Assert.Equal(14, wheel.motorTorque, 3);
        Do("release");
        // Letting go of the pedals leaves a brake torque of 10, not zero.
        Assert.Equal(10, wheel.brakeTorque);
        Do("press 1060 620");
        Assert.Equal(100, wheel.brakeTorque);
        Do("release", "press 920 620");
        Assert.Equal(-10, wheel.motorTorque, 3);
        Do("release", "rpm 500", "frames 1");
        // An rpm of 500 must show 72 on the speed label once a frame has drawn it.
        Assert.Contains("label \"72\"", Gui());
        Do("press 185 420", "drag 330 556", "frames 1");
        // Dragging from 185 420 to 330 556 turns the front wheel between 4 and 5 degrees, and 15
        // frames after release it is back at exactly 0.
        Assert.InRange(wheel.steerAngle, 4, 5);
        Do("release", "frames 15");
        Assert.Equal(0, wheel.steerAngle);
    }

    [Fact]
    public void ThePedalsGiveNoTorquePastTheTopSpeedEitherWay()
    {
        Drive(2);
        Do("rpm 700", "press 1200 590");
        // At rpm 700 the forward pedal gives no torque; at rpm -300 the reverse pedal gives none,
        // checked on the other front wheel.
        Assert.Equal(0, Get<WheelCollider>("FL").motorTorque);
        Do("release", "rpm -300", "press 920 620");
        Assert.Equal(0, Get<WheelCollider>("FR").motorTorque);
    }

    [Fact]
    public void ThePedalsAreDeadBeforeTheIgnition()
    {
        // Start alone leaves the key unturned, so the pedal press has no effect.
        Start(2);
        Do("frames 2", "press 1200 590");
        Assert.Equal(0, Get<WheelCollider>("FL").motorTorque);
    }

    [Fact]
    public void ACrashTakesHealthByLevelAndGroundRoadAndBulletsTakeNone()
    {
        Drive(2);
        // The bullet object is tagged so that its collision is recognised by tag.
        new GameObject("Bullet1").tag = "Bullet1";
        Do("collide Terrain", "collide Road", "collide Bullet1");
        Assert.Equal(100, PlayerPrefs.GetInt("PlayerHealth"));
        Do("collide House1");
        // A house crash takes 25 health in scene 2 and 50 in scene 7.
        Assert.Equal(75, PlayerPrefs.GetInt("PlayerHealth"));
        Drive(7);
        Do("collide House1");
        Assert.Equal(50, PlayerPrefs.GetInt("PlayerHealth"));
    }

    [Fact]
    public void NoHealthBringsTheGameOverMenuThreeSecondsLater()
    {
        Drive(7);
        // Two scene 7 crashes take 100 health; the menu is missing after 148 frames and drawn
        // after 150.
        Do("collide House1", "collide House1", "frames 148");
        DrawnAfter("frames 2", "texture GameOverText");
    }

    [Fact]
    public void GameOverRestartReloadsTheLevelAndMenuLoadsTheMenu()
    {
        Drive(2);
        Get<CanControlScript>("ArmyJeep").CallGameOver();
        // Throws away earlier output, so only the click's own reload message is searched.
        Output();
        Do("click 600 290");
        Assert.Contains("scene 2 loaded", Output());
        // Restarting must also clear the static GameOver flag.
        Assert.False(CanControlScript.GameOver);
        Drive(2);
        Get<CanControlScript>("ArmyJeep").CallGameOver();
        Do("click 600 430");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void PauseStopsTimeAndResumeRestartAndMenuDoWhatTheySay()
    {
        Drive(2);
        Do("click 1220 60");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("texture PauseText", Gui());
        Do("frames 100", "click 600 270");
        Assert.Equal(1, Time.timeScale);
        // The countdown still reads 59 after 100 frames of pause, so no game time passed.
        Assert.Contains("label \"59\"", Gui());
        Output();
        // Escape pauses too; 600 390 restarts the level and 600 500 goes to the menu.
        Do("key Escape", "click 600 390");
        Assert.Contains("scene 2 loaded", Output());
        Drive(2);
        Do("key Escape", "click 600 500");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void NearingAPointSpawnsAnExplosionThere()
    {
        Drive(2);
        Do("move ArmyJeep 790 0 0", "frames 1");
        Assert.DoesNotContain("Explosion_Prefab", Output());
        Do("move ArmyJeep 850 0 0", "frames 1");
        // With the point at x 1000, the jeep sets nothing off 210 away, but does at 150.
        Assert.Contains("instantiated Explosion_Prefab at (1000, 0, 0)", Output());
    }
}
