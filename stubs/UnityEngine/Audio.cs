// Stand-in for the Unity engine's audio (UnityEngine.AudioSource, AudioClip): no sound; a source "plays" its clip for the
// clip's length in simulated time (forever with loop), paused time not counted.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name, float length) { _name = name; this.length = length; }
        public float length { get; }
    }

    public class AudioSource : Behaviour
    {
        [NonSerialized] internal static readonly List<AudioSource> Sounding = new List<AudioSource>();
        AudioClip m_Clip;
        [NonSerialized] bool playing, paused;
        [NonSerialized] float played;

        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public float time => played;
        public bool isPlaying => playing && !paused && enabledField && !destroyed && go.activeInHierarchy;

        // Assigning a different clip stops playback; the same clip changes nothing.
        public AudioClip clip
        {
            get => m_Clip;
            set { if (ReferenceEquals(value, m_Clip)) return; Stop(); m_Clip = value; }
        }

        public void Play()
        {
            if (!enabledField || go is null || !go.activeInHierarchy) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            if (m_Clip is null) return;
            playing = true; paused = false; played = 0;
            if (!Sounding.Contains(this)) Sounding.Add(this);
        }

        public void Stop() { playing = paused = false; played = 0; }
        public void Pause() { if (playing) paused = true; }
        public void UnPause() => paused = false;

        // Frame loop: advance the clocks; a disabled or inactive source stops.
        internal static void Advance(float dt)
        {
            foreach (var a in Sounding.ToArray())
            {
                if (!a.playing || a.destroyed) { Sounding.Remove(a); continue; }
                if (!a.enabledField || !a.go.activeInHierarchy) { a.Stop(); Sounding.Remove(a); continue; }
                if (a.paused) continue;
                a.played += dt;
                float len = a.m_Clip?.length ?? 0;
                if (a.played < len) continue;
                if (a.loop && len > 0) a.played %= len;
                else { a.Stop(); Sounding.Remove(a); }
            }
        }
    }
}
