using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Does the Unity editor's part for the scenes built in code: objects, components, sprites and button wiring.
public static class Builder
{
    /// <summary>
    /// One Sprite per name: asking twice for the same name returns the same object, so a sprite set
    /// on an Image and one stored in a field under that name compare equal by reference.
    /// </summary>
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    // Art is not part of the project: every sprite is a blank placeholder that has only its name.
    public static Sprite Sprite(string name)
    {
        Sprite sprite;
        if (!sprites.TryGetValue(name, out sprite))
        {
            sprite = new Sprite(name);
            sprites[name] = sprite;
        }
        return sprite;
    }

    public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // worldPositionStays is false, so the child keeps its local position, rotation and
            // scale under the new parent.
            go.transform.SetParent(parent.transform, false);
        }
        if (tag != null)
        {
            // Setting a tag that is not defined in the project's tag list throws.
            go.tag = tag;
        }
        // Activity is set before callers add components, so components added to an inactive object
        // get no Awake or OnEnable until it is activated.
        go.SetActive(active);
        return go;
    }

    public static Text Text(string name, GameObject parent, string text = "", bool active = true)
    {
        Text t = Obj(name, parent, active).AddComponent<Text>();
        t.text = text;
        t.color = Color.white;
        return t;
    }

    public static Image Image(string name, GameObject parent, string sprite = null, bool active = true)
    {
        Image i = Obj(name, parent, active).AddComponent<Image>();
        i.color = Color.white;
        if (sprite != null)
        {
            i.sprite = Sprite(sprite);
        }
        return i;
    }

    // A UI button: the click runs the listener, as the editor's OnClick list would.
    public static Button Button(GameObject go, UnityAction onClick)
    {
        Button b = go.GetComponent<Button>() ?? go.AddComponent<Button>();
        // With a null listener the button has no click yet; LoginScene wires its Log In button
        // later.
        if (onClick != null)
        {
            b.onClick.AddListener(onClick);
        }
        return b;
    }

    public static Button Button(string name, GameObject parent, string label, UnityAction onClick, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        if (label != null)
        {
            // With a null label no child Text is made, and the caller adds its own label.
            Text(name + " Label", go, label);
        }
        return Button(go, onClick);
    }

    public static InputField Input(string name, GameObject parent, out Text field, string placeholder = "")
    {
        GameObject go = Obj(name, parent);
        InputField input = go.AddComponent<InputField>();
        // The placeholder is made first, so it is child 0 of the input; the Certeza dialog reads
        // it with GetChild(0).
        Text(name + " Placeholder", go, placeholder);
        field = Text(name + " Text", go);
        input.textComponent = field;
        return input;
    }

    public static BoxCollider2D Collider(GameObject go, bool enabled = true)
    {
        BoxCollider2D c = go.AddComponent<BoxCollider2D>();
        c.enabled = enabled;
        return c;
    }

    // Sets an inspector field by name (the Set_* options share field names but no base class).
    public static void Field(object target, string name, object value)
    {
        // Only a public instance field with this exact name is found; a missing name throws a
        // NullReferenceException, and a value of the wrong type throws.
        target.GetType().GetField(name).SetValue(target, value);
    }
}
