/*
 * Tests the scene 2 intro camera: a key skips it at once, and left alone it flies to its end
 * position before the main camera takes over.
 */
using UnityEngine;
using Xunit;

public class IntroCameraTests : Play
{
    [Fact]
    public void AKeyHandsOverToTheGameCameraAtOnce()
    {
        Start(2);
        Do("frames 1", "key Escape");
        Assert.True(Get<Camera>("MainCamera").enabled);
        Assert.True(CanControlScript.started);
        Assert.DoesNotContain(Engine.objects, o => o.name == "IntroCamera");
    }

    [Fact]
    public void LeftAloneItReachesEndPosThenHandsOver()
    {
        Start(2);
        Do("frames 250");
        // After 250 frames the camera sits at its end position while the main camera is still off.
        Assert.Equal(new Vector3(0, 5, -10), Get<Transform>("IntroCamera").position);
        Assert.False(Get<Camera>("MainCamera").enabled);
        Do("frames 50");
        Assert.True(Get<Camera>("MainCamera").enabled);
    }
}
