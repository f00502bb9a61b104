// Stands in for Unity's engine API (UnityEngine.Application): persistentDataPath (set by the host;
// PlayerPrefs live there), platform (Android unless the host sets another), log messages for the host,
// and Quit, which sends OnApplicationQuit and raises Quitting for the host.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string s_PersistentDataPath;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event Action Quitting;

        public static string persistentDataPath
        {
            get { return s_PersistentDataPath ?? Path.Combine(AppContext.BaseDirectory, "PersistentData"); }
            set { s_PersistentDataPath = value; PlayerPrefs.ClearCache(); SystemInfo.Reset(); }
        }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static bool isQuitting { get; private set; }

        public static void Quit()
        {
            isQuitting = true;
            foreach (GameObject go in Scene.AllObjects())
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && !mb.m_Destroyed && mb.m_Awakened) Messages.Call(mb, "OnApplicationQuit");
                }
            if (Quitting != null) Quitting();
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
        }
        internal static void ResetQuit() { isQuitting = false; }
    }
}
