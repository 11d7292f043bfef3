// Stand-in for the Unity engine's coroutines (UnityEngine.Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame,
// AsyncOperation): iterators resumed by the frame loop in simulated time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>
    /// In this stub, AsyncOperation has only allowSceneActivation and isDone, with no progress or
    /// priority as Unity's has.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool allowSceneActivation { get; set; } = true;
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;      // set when started by name
        internal bool done;          // finished or stopped
        internal Wait wait;
        internal int frame;          // earliest frame to resume in
        internal double time;        // WaitForSeconds: resume when Time.time reaches it
        internal object target;      // what was yielded
        internal List<Coroutine> waiters;
        internal Coroutine() { }
    }

    internal enum Wait { NextFrame, Seconds, EndOfFrame, Coroutine, Poll }

    internal static class Scheduler
    {
        internal static readonly List<Coroutine> All = new List<Coroutine>();   // start order

        internal static bool CanStart(MonoBehaviour b)
        {
            if (!b.destroyed && !(b.go is null) && b.go.activeInHierarchy) return true;
            Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
            return false;
        }

        // Runs the iterator synchronously up to its first yield.
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (!CanStart(owner)) return null;
            var c = new Coroutine { owner = owner, routine = routine, method = method };
            All.Add(c);
            Resume(c);
            return c;
        }

        internal static void Stop(Predicate<Coroutine> which)
        {
            foreach (var c in All) if (!c.done && which(c)) c.done = true;
        }

        static void Resume(Coroutine c)
        {
            if (c.done) return;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (c.done) return;   // stopped itself, or its object went inactive, while running
            if (!more) { Finish(c); return; }
            Schedule(c, c.routine.Current);
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            if (c.waiters == null) return;
            foreach (var w in c.waiters)
                if (!w.done && w.wait == Wait.Coroutine && ReferenceEquals(w.target, c)) Resume(w);
        }

        static int NextFrame => Engine.InFrame ? Engine.Frame + 1 : Engine.Frame;

        static void Schedule(Coroutine c, object yielded)
        {
            c.target = yielded;
            c.frame = NextFrame;
            switch (yielded)
            {
                case WaitForSeconds w: c.wait = Wait.Seconds; c.time = Engine.Now + w.seconds; break;
                case WaitForEndOfFrame _:
                    c.wait = Wait.EndOfFrame;
                    c.frame = Engine.InFrame && !Engine.InEndOfFrame ? Engine.Frame : NextFrame;
                    break;
                case Coroutine child when !child.done: c.wait = Wait.Coroutine; (child.waiters ??= new List<Coroutine>()).Add(c); break;
                case AsyncOperation _: case WWW _: c.wait = Wait.Poll; break;
                default: c.wait = Wait.NextFrame; break;   // null, a finished coroutine, anything else
            }
        }

        // One pass: the regular pass after Update, or the end-of-frame pass after LateUpdate/OnGUI.
        internal static void Run(bool endOfFrame)
        {
            int f = Engine.Frame;
            foreach (var c in All.ToArray())
            {
                if (c.done || c.frame > f) continue;
                bool due = endOfFrame ? c.wait == Wait.EndOfFrame : c.wait switch
                {
                    Wait.NextFrame => true,
                    Wait.Seconds => Engine.Now + 1e-6 >= c.time,
                    Wait.Poll => c.target is AsyncOperation a ? a.isDone : ((WWW)c.target).isDone,
                    _ => false
                };
                if (due) Resume(c);
            }
            All.RemoveAll(c => c.done);
        }
    }
}
