using System;
using System.IO;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game from the start, through the start's own scenes, with its own save folder.
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// A new folder for each test instance, so no test reads another's saves. The game's runtime is
    /// shared and static, which is why tests never run in parallel.
    /// </summary>
    protected readonly string data = Path.Combine(Path.GetTempPath(), "phone-test-" + Guid.NewGuid().ToString("N"));

    protected void Start()
    {
        GameStart.Begin(data);
    }

    // Quits the game (saving, as Unity does) and starts it again on the same save.
    protected void Restart()
    {
        Runtime.Quit();
        Start();
    }

    protected static string Screen
    {
        get { return PhoneScreen.Text(); }
    }

    protected static void Click(string name)
    {
        // Player.Click gives null when the click went through; any message it returns fails the
        // test.
        Assert.Null(Player.Click(name));
    }

    protected static void Wait(float seconds)
    {
        Player.Wait(seconds);
    }

    protected static void WaitFor(string text, float seconds = 30)
    {
        Assert.True(Runtime.RunUntil(() => Screen.Contains(text), seconds), "never showed " + text + ":\n" + Screen);
    }

    // From the login screen to the phone's desktop.
    protected void LogIn()
    {
        Click("Log In");
        WaitFor("*Messenger", 30);
    }

    public void Dispose()
    {
        Runtime.Reset(Path.GetTempPath());
        if (Directory.Exists(data))
        {
            Directory.Delete(data, true);
        }
    }
}
