/*
 * Drives the music player through the screen and through the MusicPlayer2 on the EventSystem.
 * Covered are the owned list, the play, next, previous and loop buttons, the end of a song, trash
 * mode and deletes that last over a restart, and drags that must not start a song. Song builds the
 * exact two-line text of a list entry, so a check can tell the idle, playing and paused CD icons
 * apart. Each test opens the player from a fresh start with OpenMusic. Most finish with NoErrors,
 * which fails on any [Error] line in the runtime log.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

// The music player and deleting songs; then its rules: wrap-around, the end of a song, ids after a delete.
public class MusicTests : GameTest
{
    /// <summary>
    /// Inside this class the name Player means this property. GameTest's Click and Wait are
    /// compiled in GameTest and still reach the input player.
    /// </summary>
    static MusicPlayer2 Player
    {
        get { return GameObject.Find("EventSystem").GetComponent<MusicPlayer2>(); }
    }

    // The songs owned at a new start, in list order.
    static readonly string[] Owned = { "Despair", "Decision", "Mesmerize", "DrinkingAlone", "Isolation", "Shadowlands", "JazzBars" };

    // A song of the list as the screen shows it, with its CD (cd, cd_playing, cd_paused).
    static string Song(string name, string cd = "cd")
    {
        // Song("Despair", "cd_playing") gives CDimbolo [cd_playing], then on the next line NomeM
        // with the name padded by seven spaces.
        return "CDimbolo [" + cd + "]\n    NomeM \"       " + name + "\"";
    }

    static void NoErrors()
    {
        Assert.DoesNotContain(Runtime.Log, line => line.StartsWith("[Error]"));
    }

    void OpenMusic()
    {
        Start();
        Click("EN");
        LogIn();
        Click("Music");
        Wait(1);
    }

    [Fact]
    public void OwnedSongsAreListedAndThePlayerButtonsWork()
    {
        OpenMusic();
        foreach (string song in Owned)
        {
            Assert.Contains(Song(song), Screen);
        }
        // For the worse is not owned at a new start; it comes from Clarie's download.
        Assert.DoesNotContain("For the worse", Screen);
        Assert.False(Player.source.isPlaying);

        Click("Play");
        WaitFor(Song("Despair", "cd_playing"));
        Assert.Contains("*Play [pause]", Screen);
        // A button press plays click_down on the Effects source.
        Assert.Equal("click_down", GameObject.Find("EventSystem/Effects").GetComponent<AudioSource>().clip.name);
        Click("Next");
        WaitFor(Song("Decision", "cd_playing"));
        Click("Mesmerize");
        WaitFor(Song("Mesmerize", "cd_playing"));
        // Clicking a song moves the playing icon to it, and the previous song goes back to the
        // plain CD.
        Assert.Contains(Song("Despair"), Screen);
        Click("Previous");
        WaitFor(Song("Decision", "cd_playing"));
        Click("Loop");
        Assert.Contains("*Loop [loop_on]", Screen);
        Click("Play");
        WaitFor(Song("Decision", "cd_paused"));
        Assert.Contains("*Play [play]", Screen);
        Click("Play");
        WaitFor(Song("Decision", "cd_playing"));
        // Pressing play after a pause resumes at the paused position instead of from zero.
        Assert.True(Player.source.time > 1, "play after a pause goes on where it stopped");

        Restart();
        LogIn();
        Click("Music");
        Wait(1);
        Assert.Contains(Song("JazzBars"), Screen);
        NoErrors();
    }

    [Fact]
    public void NextAndPreviousWrapAroundAndAFinishedSongGoesOnOrRepeatsWithLoop()
    {
        OpenMusic();
        // Previous from the first song wraps to the last, JazzBars, and Next from there wraps back
        // to Despair.
        Click("Previous");
        Assert.Equal("JazzBars", Player.source.clip.name);
        Click("Next");
        Assert.Equal("Despair", Player.source.clip.name);

        // After 142 simulated seconds Despair has ended and play has gone on to the next song.
        Wait(142);
        Assert.Equal("Decision", Player.source.clip.name);
        Assert.True(Player.source.isPlaying);
        Click("Loop");
        // With Loop on, a wait of 163 s ends Decision and starts it again, less than two seconds
        // in.
        Wait(163);
        Assert.Equal("Decision", Player.source.clip.name);
        Assert.True(Player.source.isPlaying);
        Assert.True(Player.source.time < 2);
        NoErrors();
    }

    [Fact]
    public void TrashModeAsksThenDeletesTheSongAndTheRestShiftDown()
    {
        OpenMusic();
        // A dialog closed without an answer (here the language choice) must not answer the next question.
        Click("Back");
        Click("Settings");
        Wait(1);
        Click("Language");
        Click("Button EN");
        Click("Back");
        Click("Music");
        Wait(1);

        Click("Trash Mode");
        Assert.Contains("*Trash Mode [trash_on]", Screen);
        Click("Decision");
        // The question keeps trash mode on until it is answered.
        Assert.Contains("Aviso Text \"Delete Decision ?\"", Screen);
        Assert.Contains("*Trash Mode [trash_on]", Screen);
        Click("Nao");
        Assert.Contains(Song("Decision"), Screen);
        // No keeps the song and turns trash mode off.
        Assert.Contains("*Trash Mode [trash]", Screen);

        Click("Trash Mode");
        Click("Decision");
        Click("Sim");
        Assert.DoesNotContain("Decision", Screen);
        Assert.Contains("*Trash Mode [trash]", Screen);
        // musicfile is indexed by the Music enum. The delete clears Decision's slot and flags a
        // change in File_Master.
        Assert.False(Player.musicfile[(int)MusicPlayer2.Music.Decision]);
        Assert.True(GameObject.Find("Files Master").GetComponent<File_Master>().HellMusicasHouvemudanças);

        // The ids of the songs after it went down by one: each button plays its own song.
        Transform list = Player.content.transform;
        // Seven songs minus one leave six buttons with IDs 0 to 5, each naming the clip at its own
        // index.
        Assert.Equal(6, list.childCount);
        for (int i = 0; i < list.childCount; i++)
        {
            MusicButtonPrefab button = list.GetChild(i).GetComponent<MusicButtonPrefab>();
            Assert.Equal(i, button.ID);
            Assert.Equal("       " + Player.Clips[i].name, button.NomeM.text);
        }
        Click("JazzBars");
        Assert.Equal("JazzBars", Player.source.clip.name);

        Restart();
        LogIn();
        Click("Music");
        Wait(1);
        Assert.DoesNotContain("Decision", Screen);
        Assert.Contains(Song("Mesmerize"), Screen);
        NoErrors();
    }

    [Fact]
    public void DeletingTheLastSongWhilePlayingLeavesAQuietPlayerEvenWithAutoplay()
    {
        OpenMusic();
        // Each song is played and then deleted while playing; after the seventh none is left.
        foreach (string song in Owned)
        {
            Click(song);
            Assert.True(Player.source.isPlaying);
            Click("Trash Mode");
            Click(song);
            Click("Sim");
        }
        Wait(1);
        // Play with an empty list stays silent and logs no error.
        Click("Play");
        Wait(1);
        Assert.False(Player.source.isPlaying);
        NoErrors();
        Click("Back");
        Click("Settings");
        Wait(1);
        // Turns autoplay on, yet with nothing to play the restarted game stays quiet.
        Click("Music Autoplay");
        Restart();
        LogIn();
        Wait(2);
        Assert.False(Player.source.isPlaying);
        NoErrors();
    }

    [Fact]
    public void APressOnASongThatTurnsIntoAScrollDoesNotStartIt()
    {
        OpenMusic();
        // A drag that starts on a song is taken as a scroll and starts nothing.
        Assert.True(Runtime.Drag(PhoneScreen.Find("Mesmerize")));
        Wait(1);
        Assert.False(Player.source.isPlaying);
        // The scroll is over at the release: a tap plays the song.
        Click("Mesmerize");
        Assert.Equal("Mesmerize", Player.source.clip.name);
        Assert.True(Player.source.isPlaying);
    }
}
