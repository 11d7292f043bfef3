/*
 * Plays the phone's Files app end to end. Each test starts the game, logs in, clicks objects by
 * name, lets simulated time pass with Wait or WaitFor, and asserts on the text of Screen. Screen
 * entries such as *Name, Name "text" and Name [sprite] are matched as substrings. Some tests save
 * state first, through Load_Save.SaveEventos or PlayerPrefsX with PlayerPrefs.Save, and others
 * call Restart to check what survives a new start. The download test sends every WWW request to a
 * local HttpListener through WWW_HOST, and its finally block clears that variable again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using StandIn;
using UnityEngine;
using Xunit;

// Folders and passwords, documents, delete and restore, videos, the mini player; then the rules they rest on.
public class FilesTests : GameTest
{
    /// <summary>
    /// Looked up again on every read rather than kept in a field, so after Restart it gives the
    /// component on the newly built objects.
    /// </summary>
    static File_Master FM => GameObject.FindGameObjectWithTag("File_image").GetComponent<File_Master>();
    static MusicPlayer2 MP => GameObject.Find("EventSystem").GetComponent<MusicPlayer2>();
    static MPlayer_Master Mini => GameObject.FindGameObjectWithTag("MPlayerMaster").GetComponent<MPlayer_Master>();

    void OpenFiles(bool english = true)
    {
        if (english)
        {
            Click("EN");
        }
        LogIn();
        Click("Files");
        Wait(1);
    }

    static void Type(string field, string text)
    {
        Assert.Null(Player.Type(field, text));
    }

    // Sends the password and shows the screen at once (a wrong one is shown for 0.3 s, then asked again).
    static string Send(string password)
    {
        Type("Senha Input", password);
        Runtime.Click(PhoneScreen.Find("Enviar"));
        return Screen;
    }

    [Fact]
    public void FoldersOpenWithTheirPasswordsAndThePathFollows()
    {
        Start();
        // Marks the event as already happened before the app opens, so New Folder accepts its
        // password; the next test shows a password refused without it.
        Load_Save.SaveEventos(Messenger_Master.IntraEventos.SenhaRecebida, true);
        OpenFiles();
        Assert.Contains("*Tirinha", Screen);
        Assert.DoesNotContain("Path \"", Screen);
        Click("New Folder");
        Assert.Contains("Senha Title \"Password\"", Screen);
        // The refusal is read in the same frame; after Wait(1) the prompt is back and offers
        // Enviar again.
        Assert.Contains("Incorreto \"Wrong password\"", Send("wrong"));
        Wait(1);
        Assert.Contains("*Enviar", Screen);
        // the password a contact sent: the eye looks, and Maddison joins the messenger
        Assert.Contains("Eye [the_eye]", Send("hope"));
        // Gives the folder time to open before its path and contents are checked; the root list's
        // Tirinha is gone because the folder's contents replace it.
        Wait(0.5f);
        Assert.Contains("Path \"New Folder\"", Screen);
        Assert.Contains("*aaaHD", Screen);
        Assert.Contains("*Diario", Screen);
        Assert.DoesNotContain("*Tirinha", Screen);
        Click("Folder Back");
        Assert.Contains("*Tirinha", Screen);
        // Loopanic Folder opens with no prompt, while Game inside it asks for its own password
        // before the path grows to Loopanic/Game.
        Click("Loopanic Folder");
        Assert.Contains("Path \"Loopanic\"", Screen);
        Click("Game");
        Send("panic");
        Wait(0.5f);
        Assert.Contains("Path \"Loopanic/Game\"", Screen);
        Assert.Contains("*Looptxt", Screen);
        Assert.Contains("*Vídeo 2", Screen);
        Click("Folder Back");
        Assert.Contains("Path \"Loopanic\"", Screen);
        Assert.Contains("*LoopPasstxt", Screen);
        // Back to the home screen and into Messenger, where the contact added by the New Folder
        // password now appears.
        Click("Back");
        Click("Messenger");
        Wait(1);
        Assert.Contains("*Maddison", Screen);
    }

    [Fact]
    public void TheRightPasswordIsRefusedUntilAContactSentItThenNeverAskedAgain()
    {
        Start();
        OpenFiles();
        Click("New Folder");
        // Refused because SenhaRecebida has not been saved yet; Cancelar then closes the prompt
        // and leaves the root list showing.
        Assert.Contains("Wrong password", Send("HOPE"));
        Wait(1);
        Click("Cancelar");
        Assert.DoesNotContain("Senha Title", Screen);
        Assert.Contains("*Tirinha", Screen);
        Load_Save.SaveEventos(Messenger_Master.IntraEventos.SenhaRecebida, true);
        Click("New Folder");
        // Another password that New Folder accepts once the event is saved; its listing then
        // includes Flower.
        Send("1509");
        Wait(0.5f);
        Assert.Contains("*Flower", Screen);
        // Restart and log in again without choosing the language: the folder now opens with no
        // prompt, so the unlock is kept in saved state.
        Restart();
        LogIn();
        Click("Files");
        Wait(1);
        Click("New Folder");
        Assert.DoesNotContain("Senha Title", Screen);
        Assert.Contains("*Flower", Screen);
    }

    [Fact]
    public void DocumentsOpenInTheViewerAndTheClocksHelpOpensTheHelpText()
    {
        Start();
        OpenFiles();
        // A picture document: the viewer shows its title and the English image, since OpenFiles
        // chose EN.
        Click("Tirinha");
        Assert.Contains("Visualizer Title \"Tirinha\"", Screen);
        Assert.Contains("Visualizer Image [tirinha_en]", Screen);
        Click("Visualizer Close");
        Assert.DoesNotContain("Visualizer", Screen);
        Click("Loopanic Folder");
        // A text document fills Visualizer Text and shows no image.
        Click("LoopPasstxt");
        Assert.Contains("Visualizer Title \"LoopPass.txt\"", Screen);
        Assert.Contains("Visualizer Text \"The game's password is LOOP.\"", Screen);
        Assert.DoesNotContain("Visualizer Image", Screen);
        Click("Visualizer Close");
        Assert.Null(Player.Click("Clock"));   // not clickable before the story asks for help
        Assert.DoesNotContain("Visualizer", Screen);
        // Calls Help directly instead of playing the story to that point, then waits for the clock
        // to show HE:LP before it can be clicked.
        GameObject.FindGameObjectWithTag("Clock").GetComponent<Clock>().Help();
        WaitFor("HE:LP", 2);
        Click("Clock");
        Assert.Contains("Visualizer Text \"Help: tap a file", Screen);
    }

    [Fact]
    public void TrashModeDeletesAFileAndTheTrashRestoresIt()
    {
        Start();
        OpenFiles();
        Click("Trash Mode");
        Assert.Contains("Trash Mode [trash_mode_on]", Screen);
        // In trash mode a click asks to delete instead of opening; answering Sim removes the file
        // and switches trash mode off again.
        Click("News");
        Assert.Contains("Aviso Text \"Delete News ?\"", Screen);
        Click("Sim");
        Assert.DoesNotContain("*News", Screen);
        Assert.Contains("Trash Mode [trash_mode_off]", Screen);
        Click("Back");
        // The home screen's trash icon turns full once something is in the trash.
        Assert.Contains("Trash Icon [icon_trash_full]", Screen);
        Click("Trash");
        Wait(1);
        Click("News");
        // Inside the trash the same click asks to restore; after Sim the file leaves the trash
        // list, the icon goes back to empty and the file is listed in Files again.
        Assert.Contains("Aviso Text \"Restore News ?\"", Screen);
        Click("Sim");
        Assert.DoesNotContain("*News", Screen);
        Click("Back");
        // The newline requires the sprite name to end that line of Screen.
        Assert.Contains("Trash Icon [icon_trash]\n", Screen);
        Click("Files");
        Wait(1);
        Assert.Contains("*News", Screen);
    }

    [Fact]
    public void DeletionsAndReceivedFilesAreKeptAndTheTrashStaysFullUntilEmpty()
    {
        Start();
        OpenFiles();
        // Adds aaa as a received file; the half-second wait lets the list show it before trash
        // mode is used.
        FM.AdicionarItem(File_Master.File.aaa);
        Wait(0.5f);
        Click("Trash Mode");
        Click("Report");
        // Nao keeps the file but still switches trash mode off.
        Click("Nao");
        Assert.Contains("*Report", Screen);
        Assert.Contains("Trash Mode [trash_mode_off]", Screen);
        // Trash mode is switched on again before each file, since each answer turns it off.
        foreach (string file in new[] { "Report", "001" })
        {
            Click("Trash Mode");
            Click(file);
            Click("Sim");
        }
        // After Restart the received file is still listed and both deletions hold, with Report
        // still inside the trash.
        Restart();
        LogIn();
        Click("Files");
        Wait(1);
        Assert.Contains("*aaa", Screen);
        Assert.DoesNotContain("*Report", Screen);
        Assert.DoesNotContain("*001", Screen);
        Click("Back");
        Click("Trash");
        Wait(1);
        Assert.Contains("*Report", Screen);
        // Restoring 001 sets its flag in FM.files, and the icon stays full because Report is still
        // in the trash.
        Click("001");
        Click("Sim");
        Assert.DoesNotContain("*001", Screen);
        Assert.True(FM.files[(int)File_Master.File.Zero01]);
        Click("Back");
        Assert.Contains("Trash Icon [icon_trash_full]", Screen);
    }

    [Fact]
    public void LoopanicAndTheFoldersCannotBeDeleted()
    {
        Start();
        OpenFiles();
        // Each pair is the item to delete and the start of the refusal text; every refusal also
        // turns trash mode off and is closed with Okay.
        foreach (string[] item in new[] { new[] { "Loopanic", "Loopanic can't" }, new[] { "New Folder", "Folders can't" },
            new[] { "Loopanic Folder", "Loopanic can't" }, new[] { "Game", "Folders can't" } })
        {
            Click("Trash Mode");
            Click(item[0]);
            Assert.Contains("Aviso Text \"" + item[1] + " be deleted.\"", Screen);
            Assert.Contains("Trash Mode [trash_mode_off]", Screen);
            Click("Okay");
            // The click in trash mode did not open the folder, so it is clicked once more to enter
            // it and reach Game.
            if (item[0] == "Loopanic Folder")
            {
                Click("Loopanic Folder");
            }
        }
        // All four items are still there afterwards, inside Loopanic Folder and back at the root.
        Assert.Contains("*Game", Screen);
        Click("Folder Back");
        Assert.Contains("*Loopanic [icon_loopanic]", Screen);
        Assert.Contains("*New Folder", Screen);
    }

    [Fact]
    public void RestoringADeletedSongPutsItBackInThePlayer()
    {
        Start();
        // Saves a state where no song is kept as a file but one song exists, then starts again so
        // the game reads it; the trash starts full with Despair inside.
        PlayerPrefsX.SetBoolArray("musicfile", new bool[8]);
        PlayerPrefsX.SetBoolArray("musicexiste", new[] { false, true, false, false, false, false, false, false });
        PlayerPrefs.Save();
        Start();
        LogIn();
        Assert.Contains("Trash Icon [icon_trash_full]", Screen);
        Click("Trash");
        Wait(1);
        Click("Despair");
        // The prompt is in Portuguese because this test never clicks EN.
        Assert.Contains("Aviso Text \"Restaurar Despair ?\"", Screen);
        Click("Sim");
        Assert.DoesNotContain("*Despair", Screen);
        // Restoring sets the song's musicfile flag and puts its clip back into the player's list.
        Assert.True(MP.musicfile[(int)MusicPlayer2.Music.Despair]);
        Assert.Contains(MP.musics[(int)MusicPlayer2.Music.Despair], MP.Clips);
        Click("Back");
        Assert.Contains("Trash Icon [icon_trash]\n", Screen);
    }

    [Fact]
    public void AVideoTurnsTheScreenPlaysTheEnglishMovieWhenNoneWasDownloadedAndTurnsBack()
    {
        Start();
        OpenFiles(english: false);
        // Clears the played-movie record so only the movie started by this click is checked.
        Handheld.PlayedMovies.Clear();
        Click("Vídeo 4");
        Assert.Contains("Video Wall [video_wall]", Screen);
        // Playing a video shows the video wall, turns the screen to landscape and hides the Files
        // window; WaitFor then waits until the file list is back.
        Assert.Contains("(screen turned: LandscapeLeft)", Screen);
        Assert.DoesNotContain("Files Window", Screen);
        WaitFor("*Vídeo 4", 5);
        // Only 4E.mp4 is played: no Portuguese file has been downloaded in this test, so the
        // English movie is used.
        Assert.Equal(new[] { "4E.mp4" }, Handheld.PlayedMovies);
        Assert.DoesNotContain("screen turned", Screen);
        Assert.DoesNotContain("Video Wall", Screen);
    }

    [Fact]
    public void ThePortugueseVideoIsDownloadedAtLoginPlayedAndThenPlayedFromTheFilesApp()
    {
        // Binds port 0 so the system picks a free port, then releases it so the HttpListener can
        // take it.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        string asked = null;
        // Answers one request only, with four bytes, and records the path and query it was asked
        // for.
        server.BeginGetContext(r =>
        {
            HttpListenerContext context = server.EndGetContext(r);
            asked = context.Request.Url.PathAndQuery;
            byte[] movie = { 1, 2, 3, 4 };
            context.Response.OutputStream.Write(movie, 0, movie.Length);
            context.Response.Close();
        }, null);
        Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + port);
        try
        {
            Start();
            string video = Path.Combine(data, "4P.mp4");
            Stopwatch real = Stopwatch.StartNew();
            // The download runs on another thread in real time while Wait advances simulated time,
            // so the loop polls for the file for up to ten real seconds and sleeps briefly between
            // frames.
            while (!File.Exists(video) && real.Elapsed.TotalSeconds < 10)
            {
                Wait(0.1f);
                Thread.Sleep(5);
            }
            // One more frame after the file appears, before checking what was requested, written
            // and played.
            Wait(0.1f);
            Assert.Equal("/game_extra/download?g=dc&f=4P.mp4", asked);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(video));
            // The game plays the downloaded file right after login, and its path is expected
            // joined with a slash rather than with Path.Combine.
            Assert.Equal(data + "/4P.mp4", Handheld.PlayedMovies[0]);
            OpenFiles(english: false);
            Handheld.PlayedMovies.Clear();
            // Opened from Files, Vídeo 4 now plays the downloaded Portuguese file instead of
            // 4E.mp4.
            Click("Vídeo 4");
            WaitFor("*Vídeo 4", 5);
            Assert.Equal(new[] { data + "/4P.mp4" }, Handheld.PlayedMovies);
        }
        finally
        {
            // Cleared even when an assertion fails, so later WWW requests go to their own URLs.
            Environment.SetEnvironmentVariable("WWW_HOST", null);
            server.Close();
        }
    }

    [Fact]
    public void TheMiniPlayerPausesTheMusicPlaysPausesLoopsRestartsAndResumesTheMusicOnExit()
    {
        Start();
        OpenFiles();
        // Gives the music player a clip when it has none, so Play starts something that the mini
        // player can pause.
        if (MP.Clips.Count == 0)
        {
            MP.Clips.Add(new AudioClip("Song", 600));
        }
        MP.Play();
        FM.AdicionarItem(File_Master.File.aaa);   // as Clarie sends it
        Wait(0.5f);
        // Opening the song starts the mini player and pauses the main player.
        Click("aaa");
        Assert.Contains("Mini Player Title \"aaa.mp3\"", Screen);
        Assert.True(Mini.source.isPlaying);
        Assert.False(MP.source.isPlaying);
        // Mini Play toggles: the first click pauses and shows the play sprite, the second resumes
        // and shows the pause sprite.
        Click("Mini Play");
        Assert.Contains("Mini Play [mini_play]", Screen);
        Assert.False(Mini.source.isPlaying);
        Click("Mini Play");
        Assert.Contains("Mini Play [mini_pause]", Screen);
        Click("Mini Loop");
        Assert.Contains("Mini Loop [mini_loop_on]", Screen);
        Wait(100);   // longer than the song
        // Looping keeps the mini player going past the song's end.
        Assert.True(Mini.source.isPlaying);
        // Mini Back jumps to the start of the song.
        Click("Mini Back");
        Assert.True(Mini.source.time < 1);
        // Exiting hides the mini player, stops it, turns its loop off and resumes the main
        // player's music.
        Click("Mini Exit");
        Assert.DoesNotContain("Mini Player", Screen);
        Assert.False(Mini.source.isPlaying);
        Assert.False(Mini.loop);
        Assert.True(MP.source.isPlaying);
    }
}
