using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

// The player's commands: click <object>, drag <object>, type <input field> <text>, wait <seconds>, screen, quit.
public static class Player
{
    // What showed during the last click or drag and was gone by its end (e.g. a refusal shown for 0.3 s).
    public static List<string> Glimpsed = new List<string>();

    /// <summary>
    /// A click is a press without a drag.
    /// </summary>
    public static string Click(string name)
    {
        return Press(name, false);
    }

    // drag: a press on the object that moves before it is released (e.g. scrolling the song list from a song).
    static string Press(string name, bool drag)
    {
        GameObject go = PhoneScreen.Find(name);
        if (go == null)
        {
            return "nothing called \"" + name + "\" on the screen";
        }
        // Lines already on screen before the press are taken here, so they never count as
        // glimpsed.
        string[] before = PhoneScreen.Lines();
        if (drag)
        {
            Runtime.Drag(go);
        }
        else
        {
            Runtime.Click(go);
        }
        List<string> seen = new List<string>();
        // The condition always returns false, so this runs the full 0.5 s and collects the screen
        // lines at every step.
        Runtime.RunUntil(() => { seen.AddRange(PhoneScreen.Lines()); return false; }, 0.5f);
        string[] after = PhoneScreen.Lines();
        // A line counts only if it was on screen neither before nor after, and each counts once.
        // Example: before "A", during "A" and "No", after "A", so Glimpsed is "No".
        Glimpsed = seen.Distinct().Where(line => !before.Contains(line) && !after.Contains(line)).ToList();
        return null;
    }

    public static string Type(string name, string text)
    {
        GameObject go = PhoneScreen.Find(name);
        InputField field = go == null ? null : go.GetComponent<InputField>();
        if (field == null)
        {
            return "no input field called \"" + name + "\" on the screen";
        }
        field.text = text;
        // Runs 0.2 s after setting the text so the field's listeners react before the next
        // command.
        Runtime.Run(0.2f);
        return null;
    }

    public static void Wait(float seconds)
    {
        Runtime.Run(seconds);
    }

    // Runs one command line; returns an error to show, or null. Sets quit when the game ends.
    public static string Command(string line, out bool quit)
    {
        quit = false;
        // Cleared first, so after type, wait or quit Glimpsed is empty.
        Glimpsed.Clear();
        // The typed text stays as typed, a trailing space too (the line comes without its end).
        line = line.TrimStart();
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1);
        switch (verb)
        {
            case "click":
            case "drag":
                rest = rest.Trim();
                // Quotes are stripped only when the name both starts and ends with one, so a lone
                // quote stays as the name.
                return Press(rest.Length > 1 && rest.StartsWith("\"") && rest.EndsWith("\"") ? rest.Substring(1, rest.Length - 2) : rest, verb == "drag");
            case "type":
                string name = rest, text = "";
                // A quoted name may hold spaces. The search starts after the opening quote; with
                // no closing quote, end is -1 and the split below is used.
                int end = rest.StartsWith("\"") ? rest.IndexOf('"', 1) : -1;
                if (end > 0)
                {
                    name = rest.Substring(1, end - 1);
                    text = rest.Substring(end + 1);
                    // Only one space after the closing quote is dropped; any further spaces stay
                    // in the text.
                    text = text.StartsWith(" ") ? text.Substring(1) : text;
                }
                else if (rest.Contains(" "))
                {
                    name = rest.Substring(0, rest.IndexOf(' '));
                    // Without quotes the name ends at the first space. With no space at all, the
                    // text is empty.
                    text = rest.Substring(rest.IndexOf(' ') + 1);
                }
                return Type(name, text);
            case "wait":
                float seconds;
                // The invariant culture makes "0.5" parse the same on every device; "0,5" is
                // refused.
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    return "wait <seconds>";
                }
                Wait(seconds);
                return null;
            case "screen":
            // An empty line or "screen" does nothing and gives no error.
            case "":
                return null;
            case "quit":
                quit = true;
                return null;
            default:
                return "commands: click <object>, drag <object>, type <input field> <text>, wait <seconds>, screen, quit";
        }
    }
}
