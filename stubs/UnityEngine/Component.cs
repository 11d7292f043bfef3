// Stand-in for the Unity engine (UnityEngine.Component, Behaviour and the small built-in components the scripts touch:
// Collider2D, BoxCollider2D, Renderer, AudioDistortionFilter, GUITexture): plain data, nothing is drawn or simulated.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go?.rt;
        public override string name { get => go?.name; set { if (!(go is null)) go.name = value; } }
        public T GetComponent<T>() => go is null ? default : go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go is null ? default : go.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] internal bool enabledField = true;
        [NonSerialized] internal bool awoken, started, startQueued, enabledNotified;

        // Enabling/disabling sends OnEnable/OnDisable when the object is active in the hierarchy.
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (Engine.Building != null || destroyed || go is null || !go.activeCached) return;
                if (value) Engine.Wake(this); else Engine.Disable(this);
            }
        }
    }

    public class Collider2D : Behaviour { public Vector2 offset { get; set; } }
    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; }
    public class AudioDistortionFilter : Behaviour { public float distortionLevel { get; set; } = 0.5f; }
    public class GUITexture : Behaviour { public Texture texture { get; set; } }

    public class Renderer : Component
    {
        Material mat;
        public Material material { get => mat ??= new Material(); set => mat = value; }
    }

    public class Material : Object { public Vector2 mainTextureOffset { get; set; } }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; _name = ""; }
    }

    // Blank placeholders with a name (public constructors for the start).
    public class Sprite : Object { public Sprite(string name) { _name = name; } }
    public class Font : Object { public Font(string name) { _name = name; } }
}
