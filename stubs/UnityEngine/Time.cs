// Stand-in for the Unity engine (UnityEngine.Time): the simulated clock advanced by StandIn.Runtime's frame loop.
namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Engine.Now;
        public static float deltaTime => StandIn.Runtime.FrameTime;
    }
}
