// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement.SceneManager): no scene files exist, the start
// registers a builder per scene (Register); loads run at the beginning of the next frame, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    internal sealed class SceneData
    {
        public int BuildIndex;
        public string Name;
    }

    public static class SceneManager
    {
        sealed class Entry { public int Index; public string Name; public Action Build; }
        sealed class Pending { public Entry Scene; public LoadSceneMode Mode; public AsyncOperation Op; }

        static readonly Dictionary<int, Entry> registry = new Dictionary<int, Entry>();
        static readonly List<Pending> pending = new List<Pending>();
        internal static readonly List<SceneData> Loaded = new List<SceneData>();
        internal static SceneData Active;   // the last scene loaded Single (initially the first loaded)

        // Stand-in only: the start registers how each scene is built (GameObjects, components, inspector fields).
        public static void Register(int buildIndex, string name, Action build)
            => registry[buildIndex] = new Entry { Index = buildIndex, Name = name, Build = build };

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => Queue(Lookup(sceneBuildIndex, null), mode, null);
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Queue(Lookup(-1, sceneName), mode, null);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => Queue(Lookup(sceneBuildIndex, null), mode, new AsyncOperation());

        // Destroys the scene's objects (deferred like Destroy); the scene stops counting as loaded at once.
        public static bool UnloadScene(int sceneBuildIndex) => Unload(Loaded.Find(s => s.BuildIndex == sceneBuildIndex));

        static Entry Lookup(int index, string name)
        {
            if (name == null ? registry.TryGetValue(index, out var e) : (e = FindByName(name)) != null) return e;
            Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings (SceneManager.Register).");
            return null;
        }

        static Entry FindByName(string name)
        {
            foreach (var e in registry.Values) if (e.Name == name) return e;
            return null;
        }

        static AsyncOperation Queue(Entry e, LoadSceneMode mode, AsyncOperation op)
        {
            if (e != null) pending.Add(new Pending { Scene = e, Mode = mode, Op = op });
            return op;
        }

        static bool Unload(SceneData s)
        {
            if (s == null) return false;
            // Unloads even the only loaded scene, which Unity refuses with an error.
            Loaded.Remove(s);
            if (ReferenceEquals(Active, s)) Active = Loaded.Count > 0 ? Loaded[0] : null;
            foreach (var go in Engine.Objects.ToArray())
                if (go.transform.parentT is null && !go.isAsset && ReferenceEquals(go.scene, s)) Engine.QueueDestroy(go);
            return true;
        }

        internal static bool IsLoaded(SceneData s) => Loaded.Contains(s);

        internal static SceneData ActiveOrUntitled()
        {
            if (Active == null) { Active = new SceneData { BuildIndex = -1, Name = "Untitled" }; Loaded.Add(Active); }
            return Active;
        }

        // Beginning of a frame. An async load waits while allowSceneActivation is false; a Single load destroys every
        // loaded scene's objects at once and drops the loads queued before it that are still waiting.
        internal static void ProcessLoads()
        {
            foreach (var p in pending.ToArray())
            {
                if (!pending.Contains(p) || (p.Op != null && !p.Op.allowSceneActivation)) continue;
                if (p.Mode == LoadSceneMode.Single)
                {
                    pending.RemoveRange(0, pending.IndexOf(p));
                    foreach (var go in Engine.Objects.ToArray())
                        if (go.transform.parentT is null && !go.isAsset && Loaded.Contains(go.scene)) Engine.DestroyNow(go);
                    Loaded.Clear();
                    Active = null;
                }
                pending.Remove(p);
                var s = new SceneData { BuildIndex = p.Scene.Index, Name = p.Scene.Name };
                Loaded.Add(s);
                if (Active == null || Active.BuildIndex < 0 || p.Mode == LoadSceneMode.Single) Active = s;
                Engine.Building = s;
                try { p.Scene.Build(); }
                catch (Exception e) { Debug.LogError(e); }
                finally { Engine.Building = null; }
                Engine.AwakeScene(s);
                if (p.Op != null) p.Op.isDone = true;
            }
        }

        internal static void ResetAll()
        {
            registry.Clear(); pending.Clear(); Loaded.Clear(); Active = null;
        }
    }
}
