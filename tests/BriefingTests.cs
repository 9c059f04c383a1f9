/*
 * Tests the two briefing texts in scene 2 that type themselves out: how far each has typed after a
 * set number of frames, and whether each letter plays a sound under the Sound setting.
 */
using UnityEngine;
using Xunit;

public class BriefingTests : Play
{
    [Fact]
    public void EachBriefingIsTypedALetterATenthOfASecond()
    {
        Start(2);
        Do("frames 51");
        // Both strings are eleven characters long after 51 frames, so the two briefings type in
        // step.
        Assert.Equal("Take the \"C", Get<GUIText>("AutoTyping").text);
        Assert.Equal("Gunshots ha", Get<GUIText>("AutoTyping1").text);
    }

    [Fact]
    public void EachLetterPlaysTheClipUnlessSoundIsOff()
    {
        Start(2);
        Do("frames 11");
        // Four pieces from the split mean three sound lines in eleven frames.
        Assert.Equal(4, Output().Split("AutoTyping plays sound").Length);
        PlayerPrefs.SetString("Sound", "FALSE");
        Engine.Load(2);
        Do("frames 11");
        Assert.DoesNotContain("plays sound", Output());
    }
}
