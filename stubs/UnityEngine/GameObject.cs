// Stand-in for the Unity engine (UnityEngine.GameObject): plain object model (components, activation, tags, Find)
// so the game's scripts can run; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly RectTransform rt;
        internal bool active = true, activeCached, isAsset;
        internal SceneData scene;   // meaningful on roots: the scene the object belongs to

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool refresh)
        {
            _name = name;
            rt = new RectTransform();
            Engine.Attach(this, rt);
            scene = Engine.Building ?? SceneManager.ActiveOrUntitled();
            Engine.Objects.Add(this);
            if (refresh) Engine.Refresh(this);
        }

        /// <summary>
        /// Any string is accepted here; Unity throws when a tag that is not defined is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform => rt;
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !active) return false;
                var p = rt.parentT;
                return p is null ? !isAsset : p.go.activeInHierarchy;
            }
        }

        internal GameObject Root { get { Transform t = rt; while (t.parentT != null) t = t.parentT; return t.go; } }
        internal SceneData Scene => Root.scene;
        internal bool InLoadedScene { get { var r = Root; return !r.isAsset && SceneManager.IsLoaded(r.scene); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var c in components) if (c is T t) found.Add(t);
            return found.ToArray();
        }

        // Self first, then descendants depth-first; only objects active in the hierarchy unless includeInactive.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return default;
            foreach (var c in components) if (c is T t) return t;
            foreach (var ch in rt.children)
            {
                var r = ch.go.GetComponentInChildren<T>(includeInactive);
                if (r != null) return r;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)Engine.Add(this, typeof(T));

        // Calls the method by name on every behaviour of the object, private and disabled ones too; as in Unity, nothing
        // reaches an inactive object, and a message nobody has is an error.
        public void SendMessage(string methodName)
        {
            bool received = false;
            if (activeInHierarchy) foreach (var c in components.ToArray()) if (c is Behaviour b) received |= Engine.Send(b, methodName);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Active objects of the loaded scenes only, newest first; "a/b" walks parents, "/a" anchors at a root.
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            var parts = name.Split('/');
            for (int i = Engine.Objects.Count - 1; i >= 0; i--)
            {
                var go = Engine.Objects[i];
                if (go.activeInHierarchy && go.InLoadedScene && PathMatches(go.rt, parts)) return go;
            }
            return null;
        }

        static bool PathMatches(Transform t, string[] parts)
        {
            int k = parts.Length - 1;
            if (t.go._name != parts[k]) return false;
            for (k--; k >= 0; k--)
            {
                if (k == 0 && parts[0].Length == 0) return t.parentT is null;
                t = t.parentT;
                if (t is null || t.go._name != parts[k]) return false;
            }
            return true;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            for (int i = Engine.Objects.Count - 1; i >= 0; i--)
            {
                var go = Engine.Objects[i];
                if (go.tag == tag && go.activeInHierarchy && go.InLoadedScene) return go;
            }
            return null;
        }
    }
}
