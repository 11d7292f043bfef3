// Stand-in for the Unity engine's device APIs (UnityEngine.Screen, Handheld, Input, Touch, TouchScreenKeyboard, GUI, GUIStyle):
// a fixed 1080x1920 phone screen with no touches; movies are recorded in Handheld.PlayedMovies instead of being played.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class Handheld
    {
        public static readonly List<string> PlayedMovies = new List<string>();   // stand-in only: what was "played"

        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            PlayedMovies.Add(path);
            Debug.Log("PlayFullScreenMovie " + path);
            return true;
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        public static int touchCount => 0;
        public static bool multiTouchEnabled { get; set; }
        /// <summary>
        /// Gives an all-default touch for any index, where Unity throws for an index outside the
        /// current touches.
        /// </summary>
        public static Touch GetTouch(int index) => default;
    }

    public static class TouchScreenKeyboard
    {
        public static bool hideInput { get; set; }
    }

    public class GUIStyleState { public Color textColor { get; set; } }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the text in the rectangle during OnGUI.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
