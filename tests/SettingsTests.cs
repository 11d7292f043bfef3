/*
 * Checks the Settings window by ticking its rows, then reading both the screen and the PlayerPrefs
 * behind them, across restarts. OpenSettings logs in and opens Settings, starting a new game and
 * choosing English first unless the caller has just restarted. Box builds a row's checkbox text so
 * a check can tell ticked from empty. The reset test writes prefs directly, then reads what a
 * restart leaves and what PlayGamesPlatform.Reported received. The last test reads layout values
 * and per-frame movement set by the scene's helpers.
 */
using System.Linq;
using GooglePlayGames;
using StandIn;
using UnityEngine;
using Xunit;

// Visual effects, music autoplay, credits, reset and the scene helpers; then the rules reset rests on.
public class SettingsTests : GameTest
{
    static void NoErrors()
    {
        Assert.DoesNotContain(Runtime.Log, line => line.StartsWith("[Error]"));
    }

    /// <summary>
    /// Pass false right after Restart: the game is already started, and the language is not asked
    /// again.
    /// </summary>
    void OpenSettings(bool start = true)
    {
        if (start)
        {
            Start();
            Click("EN");
        }
        LogIn();
        Click("Settings");
        Wait(1);
    }

    static string Box(string row, bool ticked)
    {
        // Box("Effects", true) is "Effects Box [checkbox_ticked]".
        return row + " Box [checkbox_" + (ticked ? "ticked" : "empty") + "]";
    }

    static float ScanlineOffset
    {
        // A change in this y offset across a second of simulated time means the scanline is
        // scrolling.
        get { return GameObject.Find("Scanline").GetComponent<Renderer>().material.mainTextureOffset.y; }
    }

    [Fact]
    public void EachVisualOptionTicksSwitchesItsEffectAndIsKept()
    {
        OpenSettings();
        string[] rows = { "Effects", "Grayscale", "Loop Effects", "Perspective", "Scanline" };
        // rows and shown pair by index: ticking rows[i] must bring shown[i] onto the screen, so
        // Loop Effects brings Drop 9.
        string[] shown = { "Effects Overlay [effects_overlay]", "(camera effect: Grayscale)", "Drop 9 [drop]",
            "Perspective Overlay [perspective]", "Scanline Overlay [scanline]" };
        Assert.Contains(Box("Stop Scanline", false), Screen);
        for (int i = 0; i < rows.Length; i++)
        {
            Assert.DoesNotContain(shown[i], Screen);
            Click(rows[i]);
            Assert.Contains(Box(rows[i], true), Screen);
            Assert.Contains(shown[i], Screen);
        }
        float offset = ScanlineOffset;
        Wait(1);
        Assert.NotEqual(offset, ScanlineOffset);
        Click("Stop Scanline");
        // Stop Scanline freezes the offset while the overlay stays on screen.
        Assert.Contains(Box("Stop Scanline", true), Screen);
        offset = ScanlineOffset;
        Wait(1);
        Assert.Equal(offset, ScanlineOffset);

        // Spooky shows once unlocked (the 3SPOOKY5ME code): the grayscale ramp and Loopanic renamed.
        PlayerPrefsX.SetBool("spookyy", true);
        Restart();
        // Every ticked row, Stop Scanline included, comes back ticked after the restart, and the
        // scanline stays frozen.
        OpenSettings(false);
        foreach (string row in rows)
        {
            Assert.Contains(Box(row, true), Screen);
        }
        Assert.Contains(Box("Stop Scanline", true), Screen);
        Assert.Contains("Scanline Overlay [scanline]", Screen);
        offset = ScanlineOffset;
        Wait(1);
        Assert.Equal(offset, ScanlineOffset);
        Click("Spooky");
        Assert.Contains(Box("Spooky", true), Screen);
        // Spooky swaps the plain grayscale for the one with the ramp and renames Loopanic on the
        // desktop and in its app.
        Assert.Contains("(camera effect: Grayscale with its colour ramp)", Screen);
        Click("Back");
        Assert.Contains("Text \"Spookypanic.exe\"", Screen);
        Assert.Contains("Loopanic Icon [icon_spookypanic]", Screen);
        Click("Loopanic");
        Wait(1);
        Assert.Contains("Loopanic Title \"Spookypanic.exe\"", Screen);
        Assert.Contains("Loopanic Menu \"Spooky Panic\"", Screen);
        Click("Back");

        Click("Settings");
        Wait(1);
        Click("Spooky");
        // Unticking Spooky brings back the plain grayscale and the Loopanic name.
        Assert.Contains("(camera effect: Grayscale)", Screen);
        Click("Back");
        Assert.Contains("Text \"Loopanic.exe\"", Screen);
        Click("Settings");
        Wait(1);
        foreach (string row in rows.Concat(new[] { "Stop Scanline" }))
        {
            Click(row);
        }
        for (int i = 0; i < rows.Length; i++)
        {
            Assert.Contains(Box(rows[i], false), Screen);
            // TrimEnd drops the closing parenthesis, so "(camera effect: Grayscale" also catches
            // the version with the ramp.
            Assert.DoesNotContain(shown[i].TrimEnd(')'), Screen);
        }
        NoErrors();
    }

    [Fact]
    public void MusicAutoplayStartsASongByItselfAfterARestart()
    {
        OpenSettings();
        Click("Music Autoplay");
        Assert.Contains(Box("Music Autoplay", true), Screen);
        Restart();
        LogIn();
        MusicPlayer2 player = GameObject.Find("EventSystem").GetComponent<MusicPlayer2>();
        // With autoplay ticked, a song plays right after the login with no click.
        Assert.True(player.source.isPlaying);
        Click("Settings");
        Wait(1);
        Assert.Contains(Box("Music Autoplay", true), Screen);
        Click("Music Autoplay");
        Restart();
        LogIn();
        Wait(2);
        Assert.False(GameObject.Find("EventSystem").GetComponent<MusicPlayer2>().source.isPlaying);
        NoErrors();
    }

    [Fact]
    public void CreditsOpenTheCreditsTextAndCloseToTheDesktop()
    {
        OpenSettings();
        Click("Credits");
        Wait(1);
        Assert.Contains("Visualizer Title \"Credits\"", Screen);
        // Credits take the Settings window's place, and closing them leaves the desktop icons.
        Assert.DoesNotContain("Settings Window", Screen);
        Click("Visualizer Close");
        Assert.DoesNotContain("Visualizer", Screen);
        Assert.Contains("*Music", Screen);
        NoErrors();
    }

    [Fact]
    public void ResetKeepsOnlyHighScoreSpookyAndSkipperThenShowsTheLogin()
    {
        OpenSettings();
        Click("Effects");
        // A score of 42 and the spooky unlock are written straight into prefs to see what reset
        // keeps.
        PlayerPrefs.SetInt("HighScore", 42);
        PlayerPrefsX.SetBool("spookyy", true);
        Click("Reset");
        Assert.Contains("Reset Question Text \"Erase all progress?\"", Screen);
        // No closes the question and erases nothing.
        Click("Reset No");
        Assert.DoesNotContain("Reset Question", Screen);
        Click("Reset");
        Runtime.Click(GameObject.Find("Reset Yes"));
        // On Yes the stored score is reported to Play Games as the pair (Loopanic, 42).
        Assert.Contains(("Loopanic", 42L), PlayGamesPlatform.Reported);
        Wait(1);
        Assert.Contains("*Log In", Screen);
        Restart();
        // HighScore and spookyy survive the restart, while effects is gone.
        Assert.Equal(42, PlayerPrefs.GetInt("HighScore"));
        Assert.True(PlayerPrefsX.GetBool("spookyy"));
        Assert.False(PlayerPrefs.HasKey("effects") || PlayerPrefs.HasKey("skipper"));

        // Without a high score nothing is reported and nothing but the unlocks is kept.
        PlayGamesPlatform.Reported.Clear();
        PlayerPrefs.DeleteKey("HighScore");
        // skipper is set this time to check that reset keeps it.
        PlayerPrefsX.SetBool("skipper", true);
        OpenSettings(false);
        // The Effects tick was erased, and Spooky's row shows unticked although its unlock was
        // kept.
        Assert.Contains(Box("Effects", false), Screen);
        Assert.Contains(Box("Spooky", false), Screen);
        Click("Reset");
        Runtime.Click(GameObject.Find("Reset Yes"));
        // With no HighScore key, nothing is reported.
        Assert.Empty(PlayGamesPlatform.Reported);
        Restart();
        Assert.True(PlayerPrefsX.GetBool("spookyy") && PlayerPrefsX.GetBool("skipper"));
        Assert.False(PlayerPrefs.HasKey("HighScore") || PlayerPrefs.HasKey("effects"));
        NoErrors();
    }

    [Fact]
    public void SceneHelpersDoTheirPartEachFrameWithoutError()
    {
        Start();
        Click("EN");
        LogIn();
        GameObject icons = GameObject.Find("Icones");
        // No CollumSpace is on Icones once logged in, yet its grid spacing is 200/3, about 66.667,
        // to three decimal places.
        Assert.Null(icons.GetComponent<CollumSpace>());
        Assert.Equal(200f / 3, icons.GetComponent<UnityEngine.UI.GridLayoutGroup>().spacing.x, 3);
        Assert.True(Input.multiTouchEnabled);

        Click("Music");
        Wait(1);
        GameObject song = GameObject.Find("Song(Clone)");
        // No ResizeCollider is on a song entry, yet its collider is 900 by 120 and its name text
        // is left-aligned.
        Assert.Null(song.GetComponent<ResizeCollider>());
        Assert.Equal(new Vector2(900, 120), song.GetComponent<BoxCollider2D>().size);
        Assert.Equal(TextAnchor.MiddleLeft, song.transform.Find("NomeM").GetComponent<UnityEngine.UI.Text>().alignment);

        Click("Back");
        Click("Settings");
        Wait(1);
        Click("Loop Effects");
        Vector3 drop = GameObject.Find("Drop 0").transform.position;
        Click("Credits");
        Wait(1);
        // With Loop Effects on, Drop 0 has moved by the time the credits are open, so the effect
        // runs each frame.
        Assert.NotEqual(drop, GameObject.Find("Drop 0").transform.position);
        Assert.True(GameObject.Find("Visualizer Scroll").GetComponent<UnityEngine.UI.ScrollRect>().vertical);
        NoErrors();
    }
}
