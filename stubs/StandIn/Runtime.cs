// Stand-in for the Unity player itself (no Unity counterpart): the API the start and the tests call to run the frame loop,
// click objects, pause, quit and reset the engine stand-in.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public static class Runtime
    {
        public static float FrameTime = 1f / 30f;
        public static bool RealTime;   // when true, Step sleeps so simulated time never runs ahead of real time

        static Stopwatch clock = Stopwatch.StartNew();

        public static IReadOnlyList<string> Log => Application.Lines;

        // Destroys every object and scene (no messages), clears the scene registry, time 0, reloads PlayerPrefs,
        // clears LeanTween, LocalNotification, Handheld and achievement state, orientation Portrait.
        public static void Reset(string persistentDataPath = null, int randomSeed = 1)
        {
            Engine.ResetAll();
            SceneManager.ResetAll();
            AudioSource.Sounding.Clear();
            UnityEngine.Random.Seed(randomSeed);
            Application.SetDataPath(persistentDataPath);
            PlayerPrefs.Load();
            LeanTween.Clear();
            LocalNotification.Scheduled.Clear();
            Handheld.PlayedMovies.Clear();
            PlayGamesPlatform.Reported.Clear();
            Screen.orientation = ScreenOrientation.Portrait;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Application.Lines.Clear();
            clock = Stopwatch.StartNew();
            QuitRequested = false;
        }

        // One frame: pending scene loads, pending Starts, Update, Invokes, coroutines (null/time/async), LeanTween tweens,
        // audio clocks, LateUpdate, OnGUI, end-of-frame coroutines, deferred destroys, then time += FrameTime.
        static void Step()
        {
            Engine.InFrame = true;
            try
            {
                SceneManager.ProcessLoads();
                Engine.RunStarts();
                Engine.Each("Update");
                Engine.RunInvokes();
                Scheduler.Run(false);
                LeanTween.Advance(FrameTime);
                AudioSource.Advance(FrameTime);
                Engine.Each("LateUpdate");
                Engine.Each("OnGUI");
                Engine.InEndOfFrame = true;
                Scheduler.Run(true);
                Engine.FlushDestroys();
            }
            finally { Engine.InFrame = Engine.InEndOfFrame = false; }
            Engine.Frame++;
            Engine.Now += FrameTime;
            if (RealTime)
            {
                double ahead = (Engine.Now - paceFrom) - (clock.Elapsed.TotalSeconds - paceReal);
                if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
            }
        }

        // With RealTime, simulated time keeps pace with real time from here on (not across the pauses between commands).
        static double paceFrom, paceReal;
        static void Pace()
        {
            paceFrom = Engine.Now;
            paceReal = clock.Elapsed.TotalSeconds;
        }

        // Frames until that much simulated time has passed.
        public static void Run(float seconds)
        {
            Pace();
            double end = Engine.Now + seconds - 1e-6;
            while (Engine.Now < end) Step();
        }

        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            Pace();
            double end = Engine.Now + maxSeconds - 1e-6;
            while (!done())
            {
                if (Engine.Now >= end) return false;
                Step();
            }
            return true;
        }

        // A tap on the object (only when active in the hierarchy): OnMouseDown, OnMouseUpAsButton, OnMouseUp to its enabled
        // behaviours, unless all its Collider2Ds are disabled; then the onClick of its enabled Button.
        // Destroys requested meanwhile happen when the click ends. Returns true if anything received the click.
        public static bool Click(GameObject go) => Press(go, false);

        // A press on the object that moves before it is released, as a finger scrolling a list: after OnMouseDown the move
        // scrolls the enabled ScrollRect the object lies in (its onValueChanged); the content moves with the finger, so the
        // release is still over the object (OnMouseUpAsButton, OnMouseUp). A drag that scrolls is no click: no Button.onClick.
        public static bool Drag(GameObject go) => Press(go, true);

        static bool Press(GameObject go, bool drag)
        {
            if (go == null || !go.activeInHierarchy) return false;
            bool received = false, scrolled = false;
            var colliders = go.components.OfType<Collider2D>().ToList();
            // Unlike Unity, which sends mouse messages only to objects with a collider, an object
            // with no Collider2D gets them here too.
            if (colliders.Count == 0 || colliders.Any(c => c.enabled))
                foreach (var message in new[] { "OnMouseDown", "OnMouseUpAsButton", "OnMouseUp" })
                {
                    if (drag && message == "OnMouseUpAsButton") received |= scrolled = Scroll(go);
                    // Like SendMessage: not sent to an inactive object, but every behaviour gets it once it is sent.
                    if (!go.activeInHierarchy) break;
                    foreach (var b in go.components.OfType<Behaviour>().ToArray())
                        if (b.enabled && !b.destroyed) received |= Engine.Send(b, message);
                }
            var button = go.GetComponent<UnityEngine.UI.Button>();
            // Only enabled and active are checked, so onClick fires even where Unity's Button,
            // which also needs interactable, would not.
            if (!scrolled && button != null && button.enabled && go.activeInHierarchy)
            {
                button.onClick.Invoke();
                received = true;
            }
            if (!Engine.InFrame) Engine.FlushDestroys();
            return received;
        }

        // The drag's move: the first enabled ScrollRect from the object up scrolls.
        static bool Scroll(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var scroll = t.gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
                if (scroll != null && scroll.enabled)
                {
                    scroll.onValueChanged.Invoke();
                    return true;
                }
            }
            return false;
        }

        // OnApplicationPause(paused) (or the parameterless form) to every behaviour that has had its Awake.
        static void Pause(bool paused)
        {
            foreach (var b in Engine.Behaviours.ToArray())
                if (b.awoken && !b.destroyed) Engine.Send(b, "OnApplicationPause", paused);
            if (!Engine.InFrame) Engine.FlushDestroys();
        }

        // Set by Quit (also when the game asks to close): the start stops reading commands.
        public static bool QuitRequested;

        // The app goes to the background first, as a phone does before it closes an app: OnApplicationPause(true)
        // (the chats save their progress there); then OnApplicationQuit to every behaviour that has had its Awake,
        // then PlayerPrefs.Save.
        public static void Quit()
        {
            QuitRequested = true;
            Pause(true);
            foreach (var b in Engine.Behaviours.ToArray())
                if (b.awoken && !b.destroyed) Engine.Send(b, "OnApplicationQuit");
            PlayerPrefs.Save();
            if (!Engine.InFrame) Engine.FlushDestroys();
        }

        // Root objects of the loaded scenes, in creation order.
        public static IEnumerable<GameObject> Roots
            => Engine.Objects.Where(g => !g.destroyed && g.transform.parent is null && g.InLoadedScene).ToList();

        // Turns a built object tree into a prefab asset: outside every scene, never found, updated or started;
        // Instantiate copies of it live in the active scene. Meant to be called during a scene build.
        public static void MakeAsset(GameObject prefabRoot)
        {
            prefabRoot.transform.SetParent(null, false);
            prefabRoot.isAsset = true;
            Engine.Refresh(prefabRoot);
        }
    }
}
