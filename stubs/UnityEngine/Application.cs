// Stand-in for the Unity engine (UnityEngine.Application, Debug): the data folder, legacy additive level loading and the
// log (kept in StandIn.Runtime.Log, raised through Application.logMessageReceived, on stderr only when UNITY_STUB_LOG is set).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        static string dataPath;

        // From Runtime.Reset's argument, else UNITY_PERSISTENT_DATA_PATH, else LocalApplicationData/PhoneGame.
        public static string persistentDataPath => dataPath ??= SetDataPath(null);

        internal static string SetDataPath(string path)
        {
            path ??= Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PhoneGame");
            Directory.CreateDirectory(path);
            return dataPath = path;
        }

        public static void LoadLevelAdditive(string name) => SceneManager.LoadScene(name, LoadSceneMode.Additive);

        internal static readonly List<string> Lines = new List<string>();

        internal static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            string line = "[" + (type == LogType.Log ? "Log" : type.ToString()) + "] " + text;
            Lines.Add(line);
            if (Lines.Count > 5000) Lines.RemoveAt(0);
            if (Environment.GetEnvironmentVariable("UNITY_STUB_LOG") != null) Console.Error.WriteLine(line);
            try { logMessageReceived?.Invoke(text, "", type); } catch (Exception) { }   // a failing listener must not stop the game
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Write(LogType.Log, message);
        public static void LogWarning(object message) => Application.Write(LogType.Warning, message);
        public static void LogError(object message) => Application.Write(LogType.Error, message);
    }
}
