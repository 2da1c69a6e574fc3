/*
 * Plays the example scene through Host commands and checks the character's jobs. Each test builds
 * a fresh Host after sending Console output into a StringWriter, so every state name the character
 * logs lands there; Dispose puts the console back. Results come from the screen line, the
 * animator's raised bools and the last logged state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene and the engine's clock are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the character through the example's scene, as a player would drive it.
/// </summary>
public class GameTests : IDisposable
{
    private readonly StringWriter log = new StringWriter();
    private readonly TextWriter console = Console.Out;
    private readonly Host host;

    public GameTests()
    {
        Console.SetOut(log);
        host = new Host();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    /// <summary>
    /// The name of the state that the character last entered.
    /// </summary>
    private string State()
    {
        // Start always logs StateIdle, so a State line exists; splitting on newline and trimming
        // removes any carriage return.
        return log.ToString().Split('\n').Last(l => l.StartsWith("State")).Trim();
    }

    private static bool Raised(string name)
    {
        // A bool never set counts as false.
        return Zombie.Instance.animator.bools.GetValueOrDefault(name);
    }

    [Fact]
    public void IdleSwipesItchAndSlap()
    {
        // Neither drag leaves idle; the upward drag from the itch box does.
        host.Run("drag 400 450 420 450");
        host.Run("drag 100 100 200 100");
        Assert.Equal("StateIdle", State());
        host.Run("drag 400 450 400 520");
        Assert.Equal("StateAction", State());
        Assert.True(Raised("random"));
        // 18 frames in the action is still on, 22 frames in it has ended, so it lasts between 0.9
        // and 1.1 seconds.
        host.Run("wait 0.9");
        Assert.True(Raised("random"));
        host.Run("wait 0.2");
        Assert.False(Raised("random"));
        Assert.Equal("StateIdle", State());

        // A 30-pixel rightward drag on the left slap box plays the slap sound and raises
        // slap_left.
        Assert.Contains("music: posch playing", host.Run("drag 300 300 330 300"));
        Assert.True(Raised("slap_left"));
        host.Run("wait 1.1");
        Assert.False(Raised("slap_left"));
        // A 10-pixel drag on the right slap box stays idle, while a 30-pixel leftward one raises
        // slap.
        host.Run("drag 500 300 510 300");
        Assert.Equal("StateIdle", State());
        Assert.Contains("music: posch playing", host.Run("drag 500 300 470 300"));
        Assert.True(Raised("slap"));
    }

    [Fact]
    public void HiphopLoopsUntilATap()
    {
        host.Run("send Zombie DoAction hiphop");
        // After 40 frames the hiphop music still plays; a tap at (10, 10), on no box, ends it.
        Assert.Contains("animator: hiphop | legacy: - | music: hiphop playing", host.Run("wait 2"));
        host.Run("tap 10 10");
        Assert.False(Raised("hiphop"));
        Assert.Equal("StateIdle", State());
        Assert.False(MusicController.Instance.Source.clip.name == "hiphop" && MusicController.Instance.Source.isPlaying);
    }

    [Fact]
    public void KarateLastsTheAnimatorClip()
    {
        host.Run("send Zombie DoAction karate");
        host.Run("wait 0.9");
        Assert.True(Raised("karate"));
        host.Run("wait 0.2");
        Assert.False(Raised("karate"));
        Assert.Equal("StateIdle", State());
    }

    [Fact]
    public void FlagLoopsUntilATapThenEnds()
    {
        host.Run("send Zombie DoAction flag");
        // One frame in, the loop clip and its music have started.
        Assert.Contains("legacy: flag_loop | music: flagDance playing", host.Run("wait 0.05"));
        Assert.Contains("music: flagDance playing", host.Run("wait 2"));
        // A tap moves to the end clip and stops the music, and the state leaves about a second
        // later.
        Assert.Contains("legacy: flag_end | music: flagDance stopped", host.Run("tap 10 10"));
        host.Run("wait 0.9");
        Assert.Equal("StateFlag", State());
        host.Run("wait 0.2");
        Assert.Equal("StateIdle", State());
    }

    [Fact]
    public void ChestGameSaysWrongAndCloses()
    {
        Assert.Contains("bubble: Угадай куда спрятал деньги?", host.Run("send Zombie DoAction sunduk"));
        Assert.Contains("legacy: sunduk_loop", host.Run("wait 0.05"));
        // Taps at (400, 300) and (100, 100) meet no chest, so the first bubble text stays; (400,
        // 100) opens Chest2.
        host.Run("tap 400 300");
        Assert.Contains("bubble: Угадай куда спрятал деньги?", host.Run("tap 100 100"));
        Assert.Contains("bubble: Не угадал", host.Run("tap 400 100"));
        Animation chest = Host.Find("Chest2").animation;
        Assert.Equal("open", chest.playing);
        // One second later the chest closes, and the state returns to idle within about 1.1
        // seconds more.
        Assert.Contains("legacy: sunduk_end", host.Run("wait 1"));
        Assert.Equal("close", chest.playing);
        host.Run("wait 1.1");
        Assert.Equal("StateIdle", State());
    }

    [Fact]
    public void JokePlaysAJokeClipUntilItEnds()
    {
        host.Run("send Zombie DoAction joke");
        AudioSource source = MusicController.Instance.Source;
        // Joke clips are named by number, so the name must parse and fall in range.
        Assert.InRange(int.Parse(source.clip.name), 0, 24);
        Assert.True(source.isPlaying && Raised("talk"));
        // Talk holds at 9 frames and clears by 11.
        host.Run("wait 0.45");
        Assert.True(Raised("talk"));
        host.Run("wait 0.1");
        Assert.False(Raised("talk"));
        Assert.Equal("StateIdle", State());
    }

    [Fact]
    public void MoneyIgnoresActionsAndATapLeavesIt()
    {
        host.Run("send Zombie DoAction money");
        host.Run("send Zombie DoAction karate");
        // Money ignores other actions; a tap leaves it, and an unknown action name changes
        // nothing.
        Assert.Equal("StateMoney", State());
        host.Run("tap 10 10");
        Assert.Equal("StateIdle", State());
        host.Run("send Zombie DoAction nothing");
        Assert.Equal("StateIdle", State());
    }

    [Fact]
    public void TalkingSaysTheLastSoundWithTheStopButton()
    {
        host.Run("send Zombie DoAction joke");
        string joke = MusicController.Instance.Source.clip.name;
        host.Run("wait 0.3");
        // Talking keeps the joke clip playing, hides the bubble and shows the stop button until
        // the clip ends.
        Assert.Contains("music: " + joke + " playing | bubble: - | shown: StopButton", host.Run("send Zombie DoAction talking"));
        Assert.EndsWith("shown: StopButton", host.Run("wait 0.45"));
        Assert.EndsWith("shown: PlayButton", host.Run("wait 0.1"));
        host.Run("send Zombie DoAction talking");
        // Stopping the music by message brings the play button back on the next frame.
        host.Run("send Music StopPlaying");
        Assert.EndsWith("shown: PlayButton", host.Run("wait 0.05"));
        Assert.Equal("StateIdle", State());
    }
}
