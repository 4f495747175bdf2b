/*
 * Checks the title (level 0), the results (level 2) and the fight music scripts through pad one
 * and audio state. On the title, A and Y are expected to act on release, not on press. The music
 * test expects a clip that does not loop to play out before Looper is set back.
 */
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class ScreenTests : HostTest
{
    [Fact]
    public void TitleIgnoresAHeldAThenOnReleaseHidesTheCanvasPlaysBanterAndLoadsTheFight()
    {
        Lay(0);
        AudioSource audio = GameObject.Find("Menu").GetComponent<AudioSource>();
        Hold(PlayerIndex.One, new GamePadState(true, a: true));
        // A held from the start for 30 frames is expected to change nothing.
        Frames(30);
        Assert.NotNull(GameObject.Find("Canvas"));
        Assert.False(audio.isPlaying);

        Hold(PlayerIndex.One, new GamePadState(true));
        Frames(1);
        Assert.Null(GameObject.Find("Canvas"));
        Assert.Equal("Banter", audio.clip.name);
        Assert.True(audio.isPlaying);
        // At 115 frames after release the title is still loaded; within 10 more, PlayerStaging is.
        Frames(115);
        Assert.Equal("Title", Application.loadedLevelName);
        Frames(10);
        Assert.Equal("PlayerStaging", Application.loadedLevelName);
    }

    [Fact]
    public void TitleQuitsWhenYIsPressedThenReleased()
    {
        Lay(0);
        Hold(PlayerIndex.One, new GamePadState(true, y: true));
        Frames(5);
        Assert.False(Application.hasQuit);
        Hold(PlayerIndex.One, new GamePadState(true));
        Frames(1);
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void ResultsLoadTheTitleOnAReleasedAndQuitOnYReleased()
    {
        Lay(2);
        Hold(PlayerIndex.One, new GamePadState(true, y: true));
        Frames(1);
        // With Y held from a released pad, one frame is expected to load level 0 without quitting.
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(Application.hasQuit);

        Application.LoadLevel(2);
        Hold(PlayerIndex.One, new GamePadState(true, a: true));
        // Reloaded, holding A for two frames is expected to keep level 2 and quit.
        Frames(2);
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void FightMusicLoopsLooperWheneverNothingPlays()
    {
        Lay(1);
        AudioSource audio = GameObject.Find("Music").GetComponent<AudioSource>();
        Frames(1);
        Assert.Equal(new object[] { "Looper", true, true }, new object[] { audio.clip.name, audio.loop, audio.isPlaying });

        audio.clip = new AudioClip { name = "Sting", length = 1 };
        audio.loop = false;
        audio.Play();
        // Sting is 1 long and not looping; it holds after 30 frames, and 40 more bring Looper
        // back, looping.
        Frames(30);
        Assert.Equal("Sting", audio.clip.name);
        Frames(40);
        Assert.Equal(new object[] { "Looper", true, true }, new object[] { audio.clip.name, audio.loop, audio.isPlaying });
    }
}
