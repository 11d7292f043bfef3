/*
 * xUnit tests drive the game only through its visible text: each one starts it, clicks elements by
 * label, waits, and checks substrings of Screen. Restart checks that language choices made on the
 * login screen or in Settings persist. LogIn and Wait come from GameTest.
 */
using Xunit;

// Start, login language, log in, desktop and windows, interface language.
public class StartTests : GameTest
{
    [Fact]
    public void StartShowsTheLoginScreen()
    {
        Start();
        Assert.Contains("Welcome \"BEM-VINDO\"", Screen);
        Assert.Contains("*Log In", Screen);
        Assert.Contains("*PT", Screen);
    }

    [Fact]
    public void LanguageBoxTicksItSelfRelabelsAndIsKeptAfterARestart()
    {
        Start();
        // Portuguese is the ticked language on a first start, before any click.
        Assert.Contains("PT Box [checkbox_ticked]", Screen);
        Click("EN");
        Assert.Contains("Username \"USERNAME\"", Screen);
        Assert.Contains("EN Box [checkbox_ticked]", Screen);
        Assert.Contains("PT Box [checkbox_empty]", Screen);
        // After the restart the label still reads in English, so the EN choice was kept.
        Restart();
        Assert.Contains("Password \"PASSWORD\"", Screen);
        Click("PT");
        Assert.Contains("Password \"SENHA\"", Screen);
        Assert.Contains("Video [video_pt]", Screen);
    }

    [Fact]
    public void LogInSearchesTheServerInTheSavedLanguageThenOpensThePhone()
    {
        Start();
        Click("EN");
        Click("Log In");
        WaitFor("Searching Server...");
        WaitFor("Welcome, Isaac Morton");
        WaitFor("*Messenger");
        // Once the phone opens, the English login form's labels are gone.
        Assert.DoesNotContain("USERNAME", Screen);
    }

    [Fact]
    public void DesktopIconsOpenTheirWindowAndBackClosesIt()
    {
        Start();
        Click("EN");
        LogIn();
        foreach (string icon in new[] { "Messenger", "Music", "Files", "Settings", "Trash", "Loopanic", "Emergency", "Exit" })
        {
            Click(icon);
            Wait(1);
            Assert.Contains(icon + " Window", Screen);
            // The trailing newline keeps this from matching other lines that begin with "*Music",
            // so it checks only that the desktop icon entry is hidden while a window is open.
            Assert.DoesNotContain("*Music\n", Screen);
            Click("Back");
            Wait(1);
            Assert.DoesNotContain(icon + " Window", Screen);
            Assert.Contains("*Music\n", Screen);
        }
        // The Exit window also closes through its No button, restoring the desktop like Back does.
        Click("Exit");
        Wait(1);
        Click("Exit No");
        Assert.DoesNotContain("Exit Window", Screen);
        Assert.Contains("*Music\n", Screen);
    }

    [Fact]
    public void SettingsLanguageSwitchesEveryTextAndIsSaved()
    {
        Start();
        Click("EN");
        LogIn();
        Assert.Contains("Text \"Music\"", Screen);
        Click("Settings");
        Wait(1);
        Click("Language");
        Click("Button PT");
        Wait(1);
        Assert.Contains("Settings Title \"Ajustes\"", Screen);
        Assert.Contains("Pt_En \"PT\"", Screen);
        Click("Back");
        Assert.Contains("Text \"Música\"", Screen);
        Assert.Contains("Text(Clone) \"", Screen);
        // The Portuguese chosen in Settings must still apply after the restart and a new login.
        Restart();
        LogIn();
        Assert.Contains("Text \"Música\"", Screen);
    }
}
