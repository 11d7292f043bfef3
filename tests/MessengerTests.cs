/*
 * Plays Clarie's and Tall Stranger's chats from a fresh start, then checks the screen text, the
 * scroller cells and the saved prefs. ChatTest holds the shared steps: OpenChat goes from the
 * desktop into a contact, and Choose waits for a numbered option, presses and sends it, then waits
 * for the answer. Count, Cells and Alpha read back what happened. Restarts partway through check
 * that a chat rebuilt from its save shows each line once, then continues with new, typed lines.
 * Language switches, timed notices and the Time Skip setting are also driven through Settings.
 */
using System.Linq;
using System.Text.RegularExpressions;
using StandIn;
using UnityEngine;
using Xunit;

// Playing the chats. They keep 0.7 s of real time between two typed messages, so the waits are long in simulated time.
public abstract class ChatTest : GameTest
{
    /// <summary>
    /// Starts from the desktop, so a test inside a chat goes back first. The one-second wait lets
    /// the contact list appear before the click.
    /// </summary>
    protected void OpenChat(string who)
    {
        Click("Messenger");
        Wait(1);
        Click(who);
    }

    /// <summary>
    /// For Choose(2, "Who are you?") it waits for '*Option 2 "', clicks Option 2 and then Send 2.
    /// It then needs 'Answer "Who are you?"' within 100 seconds. The long first wait covers her
    /// typed lines.
    /// </summary>
    protected void Choose(int option, string answer)
    {
        WaitFor("*Option " + option + " \"", 100000);
        Click("Option " + option);
        Click("Send " + option);
        WaitFor("Answer \"" + answer + "\"", 100);
    }

    protected static int Count(string text)
    {
        // The text is escaped so quotes, dots and question marks match literally. Matches do not
        // overlap.
        return Regex.Matches(Screen, Regex.Escape(text)).Count;
    }

    // The cells of a chat, oldest first (the scroller's Container, between its padders).
    protected static string[] Cells(string chat)
    {
        Transform container = GameObject.Find(chat + " Scroller/Container").transform;
        // The first and last children are padders, so the cells are children 1 to childCount-2.
        // Seven children give five cells, and two give none.
        return Enumerable.Range(1, container.childCount - 2).Select(i => container.GetChild(i).name).ToArray();
    }

    // The alpha of an option's block: a second press on the other option fades it out.
    protected static float Alpha(string block)
    {
        // The callers accept anything from -0.2 to 0.05 as faded out.
        return PhoneScreen.Find(block).GetComponent<UnityEngine.UI.Image>().color.a;
    }
}

// Clarie's and Tall Stranger's chats, the new-message notice, timed waits and time skip.
public class MessengerTests : ChatTest
{
    [Fact]
    public void ClarieTypesHerLinesOffersTwoOptionsAndGoesOnFromTheChosenOne()
    {
        Start();
        Click("EN");
        LogIn();
        OpenChat("Clarie");
        WaitFor("Message \"Hello?\"", 100);
        WaitFor("*Option 2 \"Who are you?\"", 100000);
        Assert.Contains("Message \"Who has Isaac's phone?\"", Screen);
        Assert.Contains("*Option 1 \"A friend of Isaac.\"", Screen);
        // A second press on option 1 fades option 2 out, and the fade ends there; option 2 can still be sent.
        Click("Option 1");
        Click("Option 1");
        Wait(3);
        // The other option's block has faded out, yet the next lines still send it.
        Assert.InRange(Alpha("Option Block 2"), -0.2f, 0.05f);
        Click("Option 2");
        Click("Send 2");
        WaitFor("Answer \"Who are you?\"", 100);
        // Sending removes the option that was not chosen.
        Assert.DoesNotContain("Option 1", Screen);
        // Her typing dots show before her next line arrives.
        Assert.True(Runtime.RunUntil(() => Screen.Contains("Dot 2 [typing_dot]"), 100), Screen);
        WaitFor("Message \"I'm Clarie, his girlfriend.\"", 100000);
        Assert.DoesNotContain("Where is he?", Screen);
    }

    [Fact]
    public void CellsFollowTheLineCountTheChoiceIsSavedAndARestartReplaysOnceThenGoesOn()
    {
        Start();
        Click("EN");
        LogIn();
        OpenChat("Clarie");
        Choose(1, "A friend of Isaac.");
        WaitFor("Where is he?", 100000);
        // typed: a fading cell until the next one comes; one line or two by the 30-character measure
        Assert.Equal(new[] { "[NewMessage]", "[Message1]", "[Message1]", "[FinalOption]", "[FadeMessage2]" }, Cells("Clarie"));
        // Option 1 is saved as 0 in slot 0, and slot 1 is still -1 because no second choice has
        // been made.
        Assert.Equal(new[] { 0, -1 }, PlayerPrefsX.GetIntArray("cla_path1").Take(2));

        // After the restart the old lines show once with no options, and the story continues with
        // her next line.
        Restart();
        LogIn();
        OpenChat("Clarie");
        Wait(1);
        Assert.Equal(1, Count("Message \"Hello?\""));
        Assert.Contains("Answer \"A friend of Isaac.\"", Screen);
        Assert.DoesNotContain("*Option", Screen);
        WaitFor("Sorry, I had to go out.", 100000);
        Assert.Equal(1, Count("Where is he?"));
        // Exactly one answer cell, the one saved before the restart.
        Assert.Equal(1, Count("Answer \""));
    }

    [Fact]
    public void RestartsAfterATwoLineAnswerAndRorysFirstPartShowEachLineOnceAndTypeTheNewOnes()
    {
        Start();
        // Portuguese this time, with restarts after the answer and after Rory's part.
        Click("PT");
        LogIn();
        OpenChat("Clarie");
        Choose(1, "Um amigo do Isaac.");
        WaitFor("Desculpe, precisei sair.", 100000);

        Restart();
        LogIn();
        OpenChat("Rory");
        Choose(1, "Não, sou um amigo.");
        WaitFor("Sou o Rory. Fale com a Clarie.", 100000);
        Click("Chat Back");
        Click("Clarie");
        WaitFor("O Rory disse que você respondeu.", 100000);
        Wait(1);

        Restart();
        LogIn();
        OpenChat("Clarie");
        WaitFor("Minha internet está estranha...", 100000);
        // typed (a fading cell), not shown at once as if said before the restart
        Assert.Equal("[FadeMessage2]", Cells("Clarie").Last());
        // Each of her lines from the three sessions shows exactly once.
        foreach (string line in new[] { "Alô?", "Amigo? Ele nunca falou de você. Onde ele está?", "Desculpe, precisei sair.",
            "O Rory disse que você respondeu.", "Minha internet está estranha..." })
        {
            Assert.Equal(1, Count("Message \"" + line + "\""));
        }
    }

    [Fact]
    public void ALanguageChoiceBuildsTheChatsAgainInTheNewLanguageAndTheyGoOn()
    {
        Start();
        Click("EN");
        LogIn();
        OpenChat("Clarie");
        Choose(1, "A friend of Isaac.");
        WaitFor("Where is he?", 100000);
        Click("Chat Back");
        Click("Tall Stranger");
        Choose(1, "Who are you?");
        WaitFor("Then go on. Goodbye.", 100000);
        // each choice builds the chats again, through their choices again: three times in each language
        int passes = 0;
        foreach (string lingua in new[] { "PT", "EN", "PT", "EN", "PT" })
        {
            Click("Chat Back");
            Click("Back");
            Click("Settings");
            Wait(1);
            Click("Language");
            Click("Button " + lingua);
            Click("Back");
            OpenChat("Clarie");
            // Clarie's answer cell must be rebuilt in the language just chosen.
            WaitFor(lingua == "PT" ? "Answer \"Um amigo do Isaac.\"" : "Answer \"A friend of Isaac.\"", 100000);
            // Tall Stranger goes through his choice again too
            passes++;
            // Counts the 29X lines in the log. After pass n there must be more than n, since the
            // first came from the original choice: after pass 1 at least two.
            Assert.True(Runtime.RunUntil(() => Runtime.Log.Count(l => l.StartsWith("[Log] 29X")) > passes, 1000));
        }
        // The last switch was PT, so the chat goes on in Portuguese and no English line stays.
        WaitFor("Desculpe, precisei sair.", 100000);
        Assert.Equal(1, Count("Message \"Alô?\""));
        Assert.Equal(1, Count("Amigo? Ele nunca falou de você. Onde ele está?"));
        Assert.Contains("Answer \"Um amigo do Isaac.\"", Screen);
        Assert.DoesNotContain("Hello?", Screen);
        Click("Chat Back");
        Click("Rory");
        // Rory's chat, never opened before, is built in Portuguese too.
        Assert.Contains("New Chat \"---------- Novo chat ----------\"", Screen);
        Assert.Equal(1, Count("Message \"Isaac? É você?\""));
        Assert.DoesNotContain("Is that you?", Screen);
    }

    [Fact]
    public void TallStrangerWritesWhileClarieIsOpenAndTheNoticeOpensHisChat()
    {
        Start();
        Click("EN");
        LogIn();
        OpenChat("Clarie");
        // The notice names the sender of a message arriving while another chat is open, and
        // clicking it switches to that chat.
        WaitFor("New Message From \"from Tall Stranger\"", 100000);
        Click("New Message");
        Assert.Contains("Tall Stranger Chat Title", Screen);
        Assert.DoesNotContain("Clarie Chat Title", Screen);
        WaitFor("Message \"Hello, Isaac's friend.\"", 100);
        WaitFor("*Option 2 \"", 100000);
        Click("Option 2");
        Click("Option 2");
        Wait(3);
        // Two presses on option 2 fade option 1, yet option 1 can still be sent.
        Assert.InRange(Alpha("Option Block 1"), -0.2f, 0.05f);
        Click("Option 1");
        Click("Send 1");
        WaitFor("Answer \"Who are you?\"", 100);
        WaitFor("Message \"Then go on. Goodbye.\"", 100000);
        // His goodbye saves the TallQueroContinuar event.
        Assert.True(Load_Save.LoadEventos(Messenger_Master.IntraEventos.TallQueroContinuar));
        // TALFIM: he leaves the list and Foster comes in
        Assert.True(Runtime.RunUntil(() => PlayerPrefsX.GetBool("ativo_Foster"), 100));
        Click("Chat Back");
        // Foster is listed and clickable, Tall Stranger is not, and Clarie shows online.
        Assert.Contains("*Foster", Screen);
        Assert.DoesNotContain("*Tall Stranger", Screen);
        Assert.Contains("Clarie Online [online]", Screen);
    }

    [Fact]
    public void LongWaitsAreSkippedWithTheClockUnlessTimeSkipIsTicked()
    {
        Start();
        Click("EN");
        LogIn();
        // the Time Skip option shows only after the FASSSSSSSST code
        Click("Messenger");
        Click("Add User");
        // The lower-case code unlocks Time Skip as the capitals do in MessengerStoryTests.
        Assert.Null(Player.Type("Senha Input", "fasssssssst"));
        Click("Enviar");
        Assert.Contains("Incorreto \"Time skip unlocked\"", Screen);
        Wait(2);
        Click("Cancelar");
        Click("Back");
        Click("Settings");
        Wait(1);
        Click("Time Skip");
        Assert.Contains("Time Skip Box [checkbox_ticked]", Screen);
        Click("Back");
        OpenChat("Clarie");
        Choose(1, "A friend of Isaac.");
        // With Time Skip ticked, her next line becomes a phone notification due in 60 s and does
        // not arrive within 300 simulated seconds.
        WaitFor("(notification in 60 s: New message - New message from Clarie)", 3000);
        Assert.False(Runtime.RunUntil(() => Screen.Contains("Sorry, I had to go out."), 300));

        Click("Back");
        Click("Back");
        Click("Settings");
        Wait(1);
        Click("Time Skip");
        // Unticking saves false under timeSkip, shows the pass-time clock and drops the pending
        // notification.
        Assert.False(PlayerPrefsX.GetBool("timeSkip"));
        WaitFor("Pass Time Clock [clock]", 10);
        Assert.DoesNotContain("(notification", Screen);
        Click("Back");
        OpenChat("Clarie");
        // With the wait skipped by the clock, her next line arrives.
        WaitFor("Sorry, I had to go out.", 100000);
    }
}
