// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.TextGenerator):
// components holding the values the scripts set and read (texts, colours, sprites, buttons with onClick); nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        [NonSerialized] readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (var c in calls.ToArray())
                try { c(); } catch (Exception e) { Debug.LogError(e); }
        }

        // Instantiate: listeners bound to an object of the copied hierarchy are re-bound to its copy.
        internal UnityEvent CloneFor(IDictionary<Object, Object> map)
        {
            var n = (UnityEvent)Activator.CreateInstance(GetType(), true);
            foreach (var c in calls)
                n.calls.Add(c.Target is Object o && map.TryGetValue(o, out var to) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), to, c.Method) : c);
            return n;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine
{
    /// <summary>
    /// ForceUpdateCanvases has an empty body in this stub, so nothing is recomputed, unlike Unity,
    /// which brings the layout and geometry of all canvases up to date.
    /// </summary>
    public class Canvas : Behaviour { public static void ForceUpdateCanvases() { } }

    // Text.cachedTextGenerator: the lines the text wraps to at 30 characters a line.
    public class TextGenerator
    {
        readonly UI.Text owner;
        internal TextGenerator(UI.Text owner) { this.owner = owner; }
        public int lineCount => Lines(owner.text, 30);

        internal static int Lines(string text, int width)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            int lines = 0;
            foreach (var paragraph in text.Split('\n'))
            {
                int len = 0;
                lines++;
                foreach (var word in paragraph.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (len > 0 && len + 1 + word.Length <= width) { len += 1 + word.Length; continue; }
                    if (len > 0) lines++;
                    len = word.Length;
                    while (len > width) { lines++; len -= width; }
                }
            }
            return lines;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        Color m_Color = Color.white;
        public Color color { get => m_Color; set => m_Color = value; }
        public RectTransform rectTransform => transform as RectTransform;

        // Sets the colour at once (the alpha too when useAlpha).
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
            => m_Color = useAlpha ? targetColor : new Color(targetColor.r, targetColor.g, targetColor.b, m_Color.a);
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        /// <summary>
        /// SetNativeSize has an empty body in this stub and leaves the size unchanged, unlike
        /// Unity, which resizes the image's RectTransform to the pixel size of its sprite.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        string m_Text = "";
        [NonSerialized] TextGenerator generator;
        public string text { get => m_Text; set => m_Text = value ?? ""; }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        public bool supportRichText { get; set; } = true;
        public TextGenerator cachedTextGenerator => generator ??= new TextGenerator(this);
    }

    public class InputField : Behaviour
    {
        string m_Text = "";
        public Text textComponent { get; set; }
        public string text
        {
            get => m_Text;
            set { m_Text = value ?? ""; if (textComponent != null) textComponent.text = m_Text; }
        }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
    }

    public class ScrollRect : Behaviour
    {
        // Unity's passes the new scroll position; the stand-in keeps none, so its listeners take no argument.
        public class ScrollRectEvent : UnityEvent { }
        public ScrollRectEvent onValueChanged { get; } = new ScrollRectEvent();
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
    }

    public class LayoutElement : Behaviour
    {
        public float minHeight { get; set; } = -1;
    }
}
