/*
 * Turns the running scene into text for a console player. Text walks each of Runtime.Roots
 * depth-first and prints every active object that shows a visible sprite or text or can be
 * clicked, indenting children two spaces per printed ancestor. It then appends notes for camera
 * effects, a turned screen, newly played movies and scheduled notifications. Find walks the same
 * tree with the same visibility rules to turn a typed name, or failing that a text, into an
 * object, and Clickable serves both printing and lookup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

// What the player sees: the active objects' texts and pictures, indented by hierarchy. A disabled Canvas draws nothing
// under it. "*" marks what can be clicked.
public static class PhoneScreen
{
    /// <summary>
    /// Count of Handheld.PlayedMovies entries already reported; only Text reads or advances it, so
    /// each movie shows up in one Text call only.
    /// </summary>
    static int movies;

    public static string Text()
    {
        StringBuilder screen = new StringBuilder(Objects());
        // The camera's image effects (grayscale, fisheye, glitch) colour the whole screen; a fisheye at its rest strength
        // (0.05) bends nothing one can see.
        GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
        foreach (Behaviour effect in camera == null ? new Behaviour[0] : camera.GetComponents<Behaviour>())
        {
            UnityStandardAssets.ImageEffects.Fisheye fisheye = effect as UnityStandardAssets.ImageEffects.Fisheye;
            // Listed only when enabled and declared in Runtime's assembly; a Fisheye also needs a
            // strength above 0.05 on some axis, so 0.05/0.05 is skipped while 0.06/0.05 is shown.
            if (effect.enabled && effect.GetType().Assembly == typeof(Runtime).Assembly
                && (fisheye == null || fisheye.strengthX > 0.05f || fisheye.strengthY > 0.05f))
            {
                UnityStandardAssets.ImageEffects.Grayscale gray = effect as UnityStandardAssets.ImageEffects.Grayscale;
                screen.AppendLine("(camera effect: " + effect.GetType().Name + (gray != null && gray.textureRamp != null ? " with its colour ramp" : "") + ")");
            }
        }
        if (UnityEngine.Screen.orientation != ScreenOrientation.Portrait)
        {
            screen.AppendLine("(screen turned: " + UnityEngine.Screen.orientation + ")");
        }
        // Resumes from the saved index: with two movies reported earlier and three played now,
        // only index 2 is printed and movies ends at 3.
        for (; movies < Handheld.PlayedMovies.Count; movies++)
        {
            screen.AppendLine("(movie played: " + Handheld.PlayedMovies[movies] + ")");
        }
        foreach (var n in LocalNotification.Scheduled)
        {
            screen.AppendLine("(notification in " + n.Delay + " s: " + n.Title + " - " + n.Message + ")");
        }
        return screen.ToString();
    }

    // The active objects' lines, indented by hierarchy.
    static string Objects()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject root in Runtime.Roots)
        {
            Print(root, 0, screen);
        }
        return screen.ToString();
    }

    // The objects' lines without their indent.
    public static string[] Lines()
    {
        // Trim removes the indent and any '\r' left by AppendLine; the output's final newline
        // yields one empty last element.
        return Objects().Split('\n').Select(line => line.Trim()).ToArray();
    }

    static void Print(GameObject go, int depth, StringBuilder screen)
    {
        // Returning here skips the whole subtree, so nothing under an inactive object or a
        // disabled Canvas is printed.
        if (!go.activeInHierarchy || Hidden(go))
        {
            return;
        }
        string line = Describe(go);
        if (line != null)
        {
            screen.Append(new string(' ', depth * 2)).AppendLine(line);
            // Depth grows only when this object printed a line, so children of a silent container
            // line up with it: a silent root's children print with no indent.
            depth++;
        }
        foreach (Transform child in go.transform)
        {
            Print(child.gameObject, depth, screen);
        }
    }

    static bool Hidden(GameObject go)
    {
        Canvas canvas = go.GetComponent<Canvas>();
        // Only this object's own Canvas is checked; a disabled Canvas higher up already stopped
        // the walk before reaching here.
        return canvas != null && !canvas.enabled;
    }

    static string Describe(GameObject go)
    {
        string parts = "";
        Image image = go.GetComponent<Image>();
        if (image != null && image.enabled && image.sprite != null && image.color.a > 0.05f)
        {
            parts += " [" + image.sprite.name + "]";
        }
        Text text = go.GetComponent<Text>();
        if (text != null && text.enabled && !string.IsNullOrEmpty(text.text) && text.color.a > 0.05f)
        {
            parts += " \"" + text.text.Replace("\n", " / ") + "\"";
        }
        bool clickable = Clickable(go);
        if (parts.Length == 0 && !clickable)
        {
            return null;
        }
        // E.g. a clickable object "Send" with sprite "btn" and text "OK" prints as *Send [btn]
        // "OK".
        return (clickable ? "*" : "") + go.name + parts;
    }

    public static bool Clickable(GameObject go)
    {
        Button button = go.GetComponent<Button>();
        if (button != null && button.enabled)
        {
            return true;
        }
        Collider2D collider = go.GetComponent<Collider2D>();
        // An enabled Button wins above even with a disabled collider; otherwise a disabled
        // Collider2D rules the object out, while having no Collider2D leaves the script check
        // below to decide.
        if (collider != null && !collider.enabled)
        {
            return false;
        }
        foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
        {
            if (behaviour.enabled && behaviour.GetType().GetMethod("OnMouseUpAsButton", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
            {
                return true;
            }
        }
        return false;
    }

    // The object a player means by a name (or a path ending "Parent/Child"): the first one on screen, a clickable one first.
    // Failing that, what shows that text: the first clickable object holding a visible text that reads so (e.g. a song).
    public static GameObject Find(string name)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in Runtime.Roots)
        {
            Collect(root, name, found);
        }
        if (found.Count == 0)
        {
            foreach (GameObject root in Runtime.Roots)
            {
                CollectLabel(root, name, found);
            }
        }
        // Both passes add in depth-first order; the first clickable entry wins, else the first
        // entry, else null when nothing matched.
        return found.FirstOrDefault(Clickable) ?? found.FirstOrDefault();
    }

    static void CollectLabel(GameObject go, string label, List<GameObject> found)
    {
        if (!go.activeInHierarchy || Hidden(go))
        {
            return;
        }
        Text text = go.GetComponent<Text>();
        if (text != null && text.enabled && text.text.Trim() == label)
        {
            // Climbs from the text's own object to the nearest clickable ancestor, itself
            // included; a label with none adds nothing.
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                if (Clickable(t.gameObject))
                {
                    found.Add(t.gameObject);
                    break;
                }
            }
        }
        foreach (Transform child in go.transform)
        {
            CollectLabel(child.gameObject, label, found);
        }
    }

    static void Collect(GameObject go, string name, List<GameObject> found)
    {
        if (!go.activeInHierarchy || Hidden(go))
        {
            return;
        }
        // Paths start with "/", so names match whole segments: "Send" matches "/Canvas/Send" but
        // not "/Canvas/ReSend", and "Chat/Send" needs a Send directly under Chat.
        if (Path(go).EndsWith("/" + name))
        {
            found.Add(go);
        }
        foreach (Transform child in go.transform)
        {
            Collect(child.gameObject, name, found);
        }
    }

    static string Path(GameObject go)
    {
        return (go.transform.parent == null ? "" : Path(go.transform.parent.gameObject)) + "/" + go.name;
    }
}
