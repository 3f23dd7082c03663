/*
 * Tests the loaded plugin through the stubs: Shown runs one bubble Update for a given text colour
 * and background alpha, and each fact asserts the resulting colour or log output.
 */
#:package xunit.v3@4.0.3
#:property PublishAot=false
#:project ../src/submods/SoDDialogueFix
using SoDDialogueFix;
using UnityEngine;
using Xunit;

public class PluginTests
{
    /// <summary>
    /// Runs Load once, before any test in this class.
    /// </summary>
    static PluginTests() => new Plugin().Load();

    static Color Shown(Color text, float backgroundAlpha)
    {
        var graphic = new Graphic { color = text };
        new SpeechBubbleController { text = graphic, backgroundImg = new() { color = new() { a = backgroundAlpha } } }.Update();
        return graphic.color;
    }

    [Fact]
    public void SeeThroughTextIsShown()
    {
        // Expected: transparent text turns white at the background alpha, 0.8; over an alpha-0
        // background it keeps red 0.5 and gets alpha 1; text at alpha 0.05 stays as it is.
        Assert.Equal(new Color { r = 1, g = 1, b = 1, a = 0.8f }, Shown(new(), 0.8f));
        Assert.Equal(new Color { r = 0.5f, a = 1 }, Shown(new() { r = 0.5f }, 0));
        Assert.Equal(new Color { a = 0.05f }, Shown(new() { a = 0.05f }, 0.8f));
    }

    [Fact]
    public void SwitchedOffLeavesTextAlone()
    {
        Plugin.FixBlank.Value = false;
        var shown = Shown(new(), 0.8f);
        // Restored before the assert, so a failing assert cannot leave the switch off for other
        // tests.
        Plugin.FixBlank.Value = true;
        Assert.Equal(new Color(), shown);
    }

    [Fact]
    public void SeeThroughSpeakIsLogged()
    {
        var output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        foreach (var alpha in new[] { 0f, 1f })
            new SpeechController().Speak("dds", $"line{alpha}", false, false, false, 0, false, new() { a = alpha }, null, false, false, null, null, null, null, null);
        Console.SetOut(output);
        Assert.Contains("dds/line0", log.ToString());
        Assert.DoesNotContain("line1", log.ToString());
    }
}
