/*
 * Plays the story past Clarie's opening, either from a fresh start or from a save built by Saved,
 * and checks the phone's screen text, Messenger_Master and a few scene components. Saved starts
 * the game and writes Clarie's choice path, her done-event flags and story events into the prefs.
 * It then quits and restarts on the same folder, so the game begins from those values, and logs
 * in. Most waits run to 100000 simulated seconds, which lets typed lines, connection drops and
 * countdowns play out. Count confirms that a line resumed or rebuilt after a restart shows only
 * once.
 */
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using Eventos = Messenger_Master.IntraEventos;

// The other contacts and the story events, connection drops, received files, glitches, the cut scene,
// the end, users and cheat codes. Some tests start from a saved game, as a player who already played up to there.
public class MessengerStoryTests : ChatTest
{
    /// <summary>
    /// Found by name on every read rather than cached, so after a Restart it resolves against the
    /// scene that is then loaded.
    /// </summary>
    static Messenger_Master Master
    {
        get { return GameObject.Find("Messenger Master").GetComponent<Messenger_Master>(); }
    }

    // A saved game: Clarie's choices, her first own events (Hystory_Controller_Clarie.Eventos) already done, the
    // story events that happened; then the game starts again and the player logs in.
    void Saved(int[] choices, int[] done, params Eventos[] events)
    {
        Start();
        Click("EN");
        // The path always has 150 slots: the given choices first, then -1 in every later slot. For
        // choices {1, 0} that is 1 and 0 followed by 148 times -1.
        PlayerPrefsX.SetIntArray("cla_path1", choices.Concat(Enumerable.Repeat(-1, 150 - choices.Length)).ToArray());
        // Fifty flags, true exactly at the indices listed in done. Upto(18) sets 0 through 17 and
        // leaves 18 to 49 false, and a duplicate index changes nothing.
        PlayerPrefsX.SetBoolArray("cla_eventos_bool1", Enumerable.Range(0, 50).Select(i => done.Contains(i)).ToArray());
        foreach (Eventos e in events)
        {
            // Each listed story event is stored as already happened, so the restarted game finds
            // it done.
            Load_Save.SaveEventos(e, true);
        }
        // Restart quits, saving, and starts again on the same folder, so the game reads what was
        // just written before the player logs in.
        Restart();
        LogIn();
    }

    /// <summary>
    /// Indices 0 to n-1 followed by the extra ones: Upto(28, 35) is 0 through 27 and then 35, 29
    /// numbers in all.
    /// </summary>
    static int[] Upto(int n, params int[] more)
    {
        return Enumerable.Range(0, n).Concat(more).ToArray();
    }

    [Fact]
    public void RorysFirstPartResumesClarieOnceAndHerConnectionDropHandsHimHisNextPart()
    {
        Start();
        Click("EN");
        LogIn();
        OpenChat("Clarie");
        Choose(2, "Who are you?");
        WaitFor("I'm Clarie, his girlfriend.", 100000);
        // Clarie's pending part is recorded as Cla_06 once her first line is typed. After Rory's
        // talk it is empty again, which shows she resumes only once.
        Assert.True(Runtime.RunUntil(() => Master.escolhaClarie == "Cla_06", 100));
        Click("Chat Back");
        Click("Rory");
        Choose(1, "No, I'm a friend.");
        WaitFor("I'm Rory. Talk to Clarie.", 100000);
        WaitFor("New Message From \"from Clarie\"", 100000);
        Assert.Equal("", Master.escolhaClarie);
        Click("Chat Back");
        Click("Clarie");
        WaitFor("Rory says I can trust you.", 100000);
        // 48X: the connection drops (skipped with the clock); back online, Rory gets his next part
        WaitFor("Bad Connection Text \"No connection / Check your internet\"", 100000);
        WaitFor("*Option 1 \"Are you back?\"", 100000);
        // By the time Clarie's option is back after the drop, Rory's next part, Ror_34, counts as
        // received.
        Assert.True(Master.Recebeu(Messenger_Master.Usuarios.Rory, "Ror_34"));
        Assert.Equal(1, Count("Rory says I can trust you."));

        // Both chats are rebuilt from the save. Rory's line and Clarie's resumed line still appear
        // exactly once, and her pending option is on screen again.
        Restart();
        LogIn();
        OpenChat("Rory");
        WaitFor("Option 2 \"Weird how?\"", 100000);
        Assert.Equal(1, Count("I'm Rory. Talk to Clarie."));
        Click("Chat Back");
        Click("Clarie");
        Wait(2);
        Assert.Equal(1, Count("Rory says I can trust you."));
        Assert.Contains("*Option 1 \"Are you back?\"", Screen);
    }

    [Fact]
    public void AWaitedConnectionDropBlinksTheIconWhoseClickShowsTheNoticeThenComesBack()
    {
        // One saved choice, no Clarie events marked, and Rory's first part already done.
        Saved(new[] { 1 }, new int[0], Eventos.AcabouPrimairaParteRory);
        Click("Messenger");
        Click("Add User");
        // The same code is typed in lower case in MessengerTests, so either case unlocks Time Skip
        // in Settings.
        Assert.Null(Player.Type("Senha Input", "FASSSSSSSST"));
        Click("Enviar");
        Wait(2);
        Click("Cancelar");
        Click("Back");
        Click("Settings");
        // Ticking Time Skip makes the drop's wait run in simulated time instead of passing with
        // the clock, so the icon's states can be watched.
        Click("Time Skip");
        Click("Back");
        // The icon goes from internet_x to internet_disconnected. Eight more seconds alone bring
        // no notice; only a click on the icon shows it.
        WaitFor("Internet [internet_x]", 100000);
        WaitFor("Internet [internet_disconnected]", 10);
        Runtime.Run(8);
        Assert.DoesNotContain("Bad Connection Text", Screen);
        Click("Internet");
        Assert.Contains("Bad Connection Text \"No connection / Check your internet\"", Screen);

        // The second click unticks Time Skip, the wait passes, the icon turns connected and loses
        // its * mark.
        Click("Settings");
        Click("Time Skip");
        WaitFor("Internet [internet_connected]", 10);
        Assert.DoesNotContain("*Internet", Screen);
        Click("Back");
        OpenChat("Clarie");
        WaitFor("*Option 1 \"Are you back?\"", 100000);
    }

    [Fact]
    public void TheSongClarieSendsIsDownloadedThenPlaysInTheMusicPlayer()
    {
        // saved back online after the first drop, before the song (92X, her event 8)
        Saved(new[] { 1, 0 }, Upto(18).Where(i => i != 8).ToArray(), Eventos.AcabouPrimairaParteRory);
        OpenChat("Clarie");
        WaitFor("*Option \"Download\"", 100000);
        Click("Option");
        Click("Send");
        // The dialog names the file ForTheWorse, while the music list and the clip are named For
        // the worse.
        WaitFor("Download Title \"Download: ForTheWorse\"", 100);
        Click("Download");
        WaitFor("Download Message \"File downloaded\"", 10);
        Click("Download Close");
        Click("Back");
        Click("Back");
        Click("Music");
        Wait(1);
        Click("For the worse");
        Wait(1);
        // The player's title has the same seven leading spaces as the list entries (see Song in
        // MusicTests).
        Assert.Contains("\"       For the worse\"", Screen);
        Assert.Equal("For the worse", GameObject.Find("EventSystem").GetComponent<MusicPlayer2>().source.clip.name);
    }

    [Fact]
    public void AfterTheCountdownDropClarieSendsAFileThatDownloadsOnAClick()
    {
        // saved after the song (92X): the next drop is the special one, with the countdown
        Saved(new[] { 1, 0, 0 }, Upto(18), Eventos.AcabouPrimairaParteRory);
        OpenChat("Clarie");
        // The countdown goes from 5 down to 1 within a 10-second wait, and her Download option
        // follows once she is back.
        WaitFor("Bad Connection Text \"No connection / Reconnecting in 5...\"", 100000);
        WaitFor("Reconnecting in 1...", 10);
        WaitFor("*Option \"Download\"", 100000);
        Click("Option");
        Click("Send");
        WaitFor("Download Message \"Clarie sent you a file\"", 100);
        Assert.Contains("Download Title \"Download: aaa.mp3\"", Screen);
        Click("Download");
        // The download passes 50% before finishing, and its status icon turns to downloaded.
        WaitFor("Download Percent \"50%\"", 10);
        WaitFor("Download Message \"File downloaded\"", 10);
        Assert.Contains("Download Status [downloaded]", Screen);
        Click("Download Close");
        // Closing removes the whole download dialog, message included.
        Assert.DoesNotContain("Download Message", Screen);
        WaitFor("*Option 2 \"Got it.\"", 100000);
        // the received file is in the files app
        Click("Chat Back");
        Click("Back");
        Click("Files");
        Wait(1);
        // The files app lists the received file without its .mp3 extension.
        Assert.Contains("*aaa [", Screen);
    }

    [Fact]
    public void TheCutSceneRenamesTheListAndThePoliceCallLetsClarieGoOnOnceToTheEnd()
    {
        // saved at TempoB, Rory done: Clarie goes on to C63
        Saved(new[] { 1, 0, 0, 0, 0, 0, 0 }, Upto(28, 35), Eventos.AcabouPrimairaParteRory, Eventos.CairNet5s,
            Eventos.RoryFinal1, Eventos.ClarieTempoFinalB);
        OpenChat("Clarie");
        WaitFor("Look at your screen.", 100000);
        // During the cut scene the contact is shown as Isaac, then named Clarie again and left
        // offline.
        WaitFor("Clarie Name \"Isaac\"", 100);
        WaitFor("Clarie Name \"Clarie\"", 100);
        Assert.Contains("Clarie Online [offline]", Screen);
        // Rory's part Ror_123 is handed over during the same cut scene.
        Assert.True(Master.Recebeu(Messenger_Master.Usuarios.Rory, "Ror_123"));

        Click("Back");
        // The Emergency app's police call is what lets Clarie go on.
        Click("Emergency");
        Wait(1);
        Click("Police");
        Choose(2, "A girl needs help.");
        WaitFor("We'll call Clarie now.", 100000);
        WaitFor("New Message From \"from Clarie\"", 100000);
        Click("Back");
        Click("Back");
        OpenChat("Clarie");
        WaitFor("*Option 1 \"I'll stay with you.\"", 100000);
        // Her police line shows once, even though both the call and her new-message notice lead
        // back to her.
        Assert.Equal(1, Count("The police called me."));
        Choose(1, "I'll stay with you.");
        WaitFor("*Option \"Goodbye, Clarie.\"", 100000);
        Click("Option");
        Click("Send");
        GameObject camera = GameObject.Find("Main Camera");
        // Waits up to 100 simulated seconds for the camera's GlitchEffect and the EventSystem's
        // AudioDistortionFilter to be on at the same time.
        Assert.True(Runtime.RunUntil(() => camera.GetComponent<GlitchEffect>().enabled
            && GameObject.Find("EventSystem").GetComponent<AudioDistortionFilter>().enabled, 100));
        WaitFor("Final \"You stayed with her until the end.\"", 100);
        // The ending screen takes the desktop's place, so the Messenger icon is gone.
        Assert.DoesNotContain("*Messenger", Screen);
        Click("Log Off");
        WaitFor("*End Continue", 10);
        Assert.Contains("End Credits Label \"Credits\"", Screen);
        Assert.Contains("End Restart Label \"Restart\"", Screen);
        // Restart asks before erasing. No keeps everything, and Continue goes back to the desktop.
        Click("End Restart");
        Assert.Contains("Reset Question Text \"Erase all progress?\"", Screen);
        Click("Reset No");
        Click("End Continue");
        Assert.Contains("*Messenger", Screen);
        // Reaching the end sets skipper, one of the prefs SettingsTests shows a reset keeps.
        Assert.True(PlayerPrefsX.GetBool("skipper"));
    }

    [Fact]
    public void WhatClarieSaysAfterTheLoopFollowsHowMuchThePlayerAskedToHear()
    {
        // saved back online after the first drop: "I'm still here." takes her branch, whose 24I follows 15A or 15B
        Saved(new[] { 1, 1 }, Upto(18), Eventos.AcabouPrimairaParteRory);
        OpenChat("Clarie");
        Choose(1, "I do.");
        Choose(2, "Just the start.");
        WaitFor("He said he was stuck in a loop.", 100000);
        WaitFor("I'll tell you the rest later.", 100000);
        // Asking for just the start ends her story before the couldn't-get-out line.
        Assert.DoesNotContain("And that he couldn't get out.", Screen);

        // the same talk where the player asked for all of it
        Saved(new[] { 1, 1, 0, 0 }, Upto(18), Eventos.AcabouPrimairaParteRory);
        OpenChat("Clarie");
        WaitFor("And that he couldn't get out.", 100000);
        Assert.DoesNotContain("I'll tell you the rest later.", Screen);
    }

    [Fact]
    public void TheStrangersWarningBendsTheScreenWithTheFisheyeThenClarieGoesOn()
    {
        // saved at TempoB, Rory done and the stranger let the player go on: at C63 Clarie takes her E part
        Saved(new[] { 1, 0, 0, 0, 0, 0, 0 }, Upto(28, 35), Eventos.AcabouPrimairaParteRory, Eventos.CairNet5s,
            Eventos.RoryFinal1, Eventos.ClarieTempoFinalB, Eventos.TallQueroContinuar);
        OpenChat("Clarie");
        WaitFor("Clarie Name \"Isaac\"", 100000);
        WaitFor("Clarie Name \"Clarie\"", 100);
        Click("Clarie");
        Choose(2, "He warned me about you.");
        WaitFor("Warned you of what?", 100000);
        // The fisheye is on while she asks, and it is off again by the time her next options
        // appear.
        WaitFor("(camera effect: Fisheye)", 100);
        WaitFor("*Option 1 \"That you're not real.\"", 100000);
        Assert.DoesNotContain("(camera effect: Fisheye)", Screen);
    }

    [Fact]
    public void TheAddUserDialogAddsAKnownUserRefusesOthersAndTakesTheCheatCodes()
    {
        Start();
        Click("EN");
        LogIn();
        Click("Messenger");
        Click("Add User");
        Assert.Contains("Senha Title \"Add user\"", Screen);
        // a field name whose quote never closes is an error to show, not the end of the game
        bool quit;
        // A non-null result means the line was rejected. The proper Type call that follows still
        // reaches the same dialog.
        Assert.NotNull(Player.Command("type \"Senha Input nobody", out quit));
        Assert.Null(Player.Type("Senha Input", "nobody"));
        // Found on the screen and clicked through Runtime, without Click's check of a null result
        // from the player.
        Runtime.Click(PhoneScreen.Find("Enviar"));
        Assert.Contains("Incorreto \"User not found\"", Screen);
        // Gives the refusal notice a second before the next name is typed.
        Wait(1);
        Assert.Null(Player.Type("Senha Input", "hotline"));
        Click("Enviar");
        // A known user closes the dialog and adds that contact, here HotLine.
        Assert.DoesNotContain("Senha Title", Screen);
        Click("HotLine");
        Choose(1, "I need a password.");
        WaitFor("The password is HOPE.", 100000);
        // The SenhaRecebida event is saved within 10 simulated seconds of the password line.
        Assert.True(Runtime.RunUntil(() => Load_Save.LoadEventos(Eventos.SenhaRecebida), 10));

        Click("Chat Back");
        Click("Add User");
        // Cheat codes answer in the same Incorreto line that refusals use, and the dialog stays
        // open.
        Assert.Null(Player.Type("Senha Input", "3spooky5me"));
        Click("Enviar");
        Assert.Contains("Incorreto \"Spooky mode unlocked\"", Screen);
        Wait(2);
        Assert.Null(Player.Type("Senha Input", "sendlog"));
        Click("Enviar");
        Assert.Contains("Incorreto \"Log saved\"", Screen);
        // sendlog writes log.txt into this test's save folder, and its text mentions the
        // SenhaRecebida event.
        Assert.Contains("SenhaRecebida,, <-- Hot_", File.ReadAllText(Path.Combine(data, "log.txt")));
        Wait(2);
        Click("Cancelar");
        Click("Back");
        Click("Settings");
        // The spooky code has made the Spooky row clickable in Settings.
        Assert.Contains("*Spooky", Screen);
    }
}
