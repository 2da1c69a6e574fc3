/*
 * Drives the helper components through Host commands and calls the RootMotion helpers directly:
 * AnimSwitcher by message, AudioController's groups against the clip lengths the audio stub reads,
 * QuaTools against quaternions built with AngleAxis, and Warning's one-time and edit-mode rules.
 * Each test needing a scene builds its own Host, which clears the shared scene first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RootMotion;
using UnityEngine;
using Xunit;

/// <summary>
/// The helper components and the RootMotion library calls.
/// </summary>
public class PartsTests
{
    [Fact]
    public void AnimSwitcherDrivesTheAnimationAndCallsTheCharacter()
    {
        Host host = new Host();
        Assert.Contains("legacy: Harlem", host.Run("send Zombie PlayAnim Harlem"));
        // StopAnim with another clip's name leaves Harlem playing; with no name, or the playing
        // clip's name, it stops.
        Assert.Contains("legacy: Harlem", host.Run("send Zombie StopAnim flag_end"));
        Assert.Contains("legacy: - ", host.Run("send Zombie StopAnim"));
        Assert.Contains("legacy: flag_loop", host.Run("send Zombie CrossfadeAnim flag_loop"));
        Assert.Contains("legacy: - ", host.Run("send Zombie StopAnim flag_loop"));
        // The argument is method and parameter joined by a colon.
        Assert.Contains("animator: talk", host.Run("send Zombie InvokeMethodWithParams DoAction:joke"));
        host.Run("send Zombie InvokeMethod Start");
        Assert.Contains("music: hiphop playing", host.Run("send Zombie InvokeMethodWithParams DoAction:hiphop"));
    }

    [Fact]
    public void AudioControllerPlaysItsGroups()
    {
        Host host = new Host();
        AudioSource source = Host.Find("AudioController").GetComponent<AudioSource>();
        host.Run("send AudioController PlayQueued jokes");
        Assert.Equal("0", source.clip.name);
        // The queue moves to the second clip after the first ends, and nothing plays once that one
        // ends.
        host.Run("wait 0.55");
        Assert.Equal("1", source.clip.name);
        host.Run("wait 0.5");
        Assert.False(source.isPlaying);

        host.Run("send AudioController PlayQueued music");
        // The music group keeps playing past 1.2 seconds; after Stop it stays silent a second
        // later.
        host.Run("wait 1.2");
        Assert.Equal("hiphop", source.clip.name);
        Assert.True(source.isPlaying);
        host.Run("send AudioController Stop");
        host.Run("wait 1");
        Assert.False(source.isPlaying);

        host.Run("send AudioController Play music");
        Assert.Equal("hiphop", source.clip.name);
        host.Run("send AudioController PlayRandom jokes");
        Assert.Contains(source.clip.name, new[] { "0", "1" });
        Assert.True(source.isPlaying);
    }

    private static void AssertSame(Quaternion expected, Quaternion actual)
    {
        // Components are compared one by one within 1e-5, so q and -q, though the same rotation,
        // differ here.
        Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { actual.x, actual.y, actual.z, actual.w },
            (a, b) => Math.Abs(a - b) < 1e-5);
    }

    [Fact]
    public void QuaToolsConvertsAxesAndTurnsAroundAnAxis()
    {
        Quaternion localSpace = Quaternion.AngleAxis(30, new Vector3(1, 2, 3));
        Quaternion rotation = Quaternion.AngleAxis(-75, new Vector3(0, 1, 0));
        // Converting through the axis conversion found for localSpace must give localSpace back.
        AssertSame(localSpace, QuaTools.ConvertAxis(rotation, QuaTools.GetAxisConvert(localSpace, rotation)));

        Vector3 from = new Vector3(1, 0, 0), to = new Vector3(0, 0, 1), up = new Vector3(0, 1, 0);
        // Turning +x onto +z around +y is -90 degrees there, and the same quaternion as +90 around
        // -y.
        AssertSame(Quaternion.AngleAxis(-90, up), QuaTools.FromToAroundAxis(from, to, up));
        AssertSame(Quaternion.AngleAxis(90, new Vector3(0, -1, 0)), QuaTools.FromToAroundAxis(from, to, new Vector3(0, -1, 0)));
    }

    [Fact]
    public void WarningLogsOnceAndNotInEditMode()
    {
        List<string> logged = new List<string>();
        // The flag is static and would carry over from earlier calls.
        Warning.logged = false;
        Application.isPlaying = false;
        // Without the third argument nothing logs in edit mode; with it, only the first call logs.
        Warning.Log("edit", logged.Add);
        Warning.Log("first", logged.Add, true);
        Warning.Log("second", logged.Add, true);
        Assert.Equal(new[] { "first" }, logged);

        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Warning.logged = false;
        Application.isPlaying = true;
        // The Transform overload writes to the console once; the second call is held back by the
        // flag.
        Warning.Log("to the log", (Transform)null);
        Warning.Log("again", (Transform)null);
        Console.SetOut(console);
        Assert.Equal("Warning: to the log", log.ToString().Trim());
    }
}
