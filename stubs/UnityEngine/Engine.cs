// Stand-in for the Unity engine's native core (no public Unity type): the object registry, message sending by
// reflection (Awake, OnEnable, Start, Update...), activation in the hierarchy, Invoke timers and deferred destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();     // creation order (assets too)
        internal static readonly List<Behaviour> Behaviours = new List<Behaviour>();    // creation order
        internal static readonly List<Behaviour> PendingStart = new List<Behaviour>();
        internal static readonly List<Object> PendingDestroy = new List<Object>();
        internal static readonly List<Invocation> Invokes = new List<Invocation>();
        internal static bool InFrame, InEndOfFrame;
        internal static int Frame;          // the frame being run, or the next one between frames
        internal static double Now;         // simulated seconds since Runtime.Reset
        internal static SceneData Building; // scene whose builder is running: no messages are sent meanwhile

        internal sealed class Invocation { public MonoBehaviour Owner; public string Method; public double Time; public float Repeat; public bool Dead; }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // A script method by name (private too, most derived first), with at most one parameter; null when absent.
        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(Declared))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) { found = m; break; }
            return methods[(type, name)] = found;
        }

        // Calls a message method if the behaviour has it (an IEnumerator result is started as a coroutine).
        // Exceptions are logged, as Unity does. Returns whether the method exists.
        internal static bool Send(Behaviour b, string name, object arg = null)
        {
            var m = Method(b.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                var pt = ps[0].ParameterType;
                args = new[] { arg != null && pt.IsInstanceOfType(arg) ? arg : (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
            }
            try
            {
                var r = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
                if (r is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (Exception e) { Debug.LogError(e); }
            return true;
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.go = go;
            go.components.Add(c);
            if (c is Behaviour b) Behaviours.Add(b);
        }

        internal static Component Add(GameObject go, Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(go, c);
            Cloner.FillDefaults(c, 0);
            if (Building == null && go.activeCached && c is Behaviour b) Wake(b);
            return c;
        }

        // ---- activation ----
        internal static void Refresh(GameObject go)
        {
            if (Building != null || go.destroyed) return;
            bool now = go.activeInHierarchy;
            if (now && !go.activeCached) Activate(go);
            else if (!now && go.activeCached) Deactivate(go);
        }

        static void Activate(GameObject go)
        {
            go.activeCached = true;
            foreach (var c in go.components.ToArray())
            {
                if (!go.activeCached) return;
                if (c is Behaviour b && !b.destroyed) Wake(b);
            }
            foreach (var ch in go.transform.children.ToArray())
                if (go.activeCached && !ch.destroyed && ch.gameObject.active && !ch.gameObject.activeCached) Activate(ch.gameObject);
        }

        // Awake once, then OnEnable when enabled (and queue Start).
        internal static void Wake(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabledField && !b.enabledNotified && !b.destroyed && b.go.activeCached)
            {
                b.enabledNotified = true;
                Send(b, "OnEnable");
                if (!b.started && !b.startQueued) { b.startQueued = true; PendingStart.Add(b); }
            }
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.enabledNotified) return;
            b.enabledNotified = false;
            Send(b, "OnDisable");
        }

        static void Deactivate(GameObject go)
        {
            go.activeCached = false;
            foreach (var c in go.components.ToArray())
                if (c is Behaviour b) { StopOwned(b); Disable(b); }
            foreach (var ch in go.transform.children.ToArray())
                if (ch.gameObject.activeCached) Deactivate(ch.gameObject);
        }

        static void StopOwned(Behaviour b)
        {
            if (b is MonoBehaviour mb) Scheduler.Stop(c => ReferenceEquals(c.owner, mb));
        }

        // After a scene builder returns: Awake/OnEnable object by object in creation order.
        internal static void AwakeScene(SceneData s)
        {
            foreach (var go in Objects.ToArray())
            {
                if (go.destroyed || go.activeCached || !ReferenceEquals(go.Scene, s) || !go.activeInHierarchy) continue;
                go.activeCached = true;
                foreach (var c in go.components.ToArray())
                {
                    if (!go.activeCached) break;
                    if (c is Behaviour b && !b.destroyed) Wake(b);
                }
            }
        }

        // ---- frame phases ----
        internal static void RunStarts()
        {
            var list = PendingStart.ToArray();
            PendingStart.Clear();
            foreach (var b in list)
            {
                b.startQueued = false;
                if (!b.started && b.enabledField && !b.destroyed && b.go.activeCached) { b.started = true; Send(b, "Start"); }
            }
        }

        internal static void Each(string message)
        {
            foreach (var b in Behaviours.ToArray())
                if (b.started && b.enabledField && !b.destroyed && b.go.activeCached) Send(b, message);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
            => Invokes.Add(new Invocation { Owner = owner, Method = method, Time = Now + time, Repeat = repeat });

        // Due invokes fire; on an inactive object they don't (a repeating one waits for its next period).
        internal static void RunInvokes()
        {
            foreach (var i in Invokes.ToArray())
            {
                if (i.Dead || i.Owner.destroyed) { i.Dead = true; continue; }
                if (Now + 1e-6 < i.Time) continue;
                if (i.Repeat > 0) i.Time += i.Repeat; else i.Dead = true;
                if (!i.Owner.go.activeCached) continue;
                var m = Method(i.Owner.GetType(), i.Method);
                if (m == null || m.GetParameters().Length > 0) { Debug.LogError("Trying to Invoke method: " + i.Owner.GetType().Name + "." + i.Method + " couldn't be called."); i.Dead = true; continue; }
                Send(i.Owner, i.Method);
            }
            Invokes.RemoveAll(i => i.Dead);
        }

        // ---- destruction ----
        internal static void QueueDestroy(Object o)
        {
            if (o is null || o.destroyed || PendingDestroy.Contains(o)) return;
            PendingDestroy.Add(o);
        }

        internal static void FlushDestroys()
        {
            while (PendingDestroy.Count > 0)
            {
                var list = PendingDestroy.ToArray();
                PendingDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            Objects.RemoveAll(g => g.destroyed);
            Behaviours.RemoveAll(b => b.destroyed);
        }

        /// <summary>
        /// No OnDestroy message is sent on destruction here, unlike Unity, which calls OnDestroy on
        /// each destroyed script that was awakened.
        /// </summary>
        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                if (go.activeCached) Deactivate(go);
                go.transform.parentT?.children.Remove(go.transform);
                Kill(go);
            }
            else if (o is Transform) Debug.LogError("Can't destroy Transform component of '" + o.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
            else if (o is Component c)
            {
                if (c is Behaviour b) { StopOwned(b); Disable(b); }
                c.go?.components.Remove(c);
                c.destroyed = true;
                if (c is MonoBehaviour m) Invokes.ForEach(i => { if (ReferenceEquals(i.Owner, m)) i.Dead = true; });
            }
            else o.destroyed = true;
        }

        // Marks a tree destroyed without messages (used after OnDisable was sent, and by Runtime.Reset).
        internal static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour m)
                {
                    StopOwned(m);
                    Invokes.ForEach(i => { if (ReferenceEquals(i.Owner, m)) i.Dead = true; });
                }
            }
            foreach (var ch in go.transform.children) Kill(ch.gameObject);
        }

        internal static void ResetAll()
        {
            foreach (var go in Objects) Kill(go);
            Objects.Clear(); Behaviours.Clear(); PendingStart.Clear(); PendingDestroy.Clear(); Invokes.Clear();
            Scheduler.All.Clear();
            InFrame = InEndOfFrame = false;
            Frame = 0; Now = 0; Building = null;
        }
    }
}
