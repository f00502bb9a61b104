// Stands in for Unity's engine API (UnityEngine.Application): paths (persistentDataPath is set by the
// host), platform, isPlaying, Quit (sets isQuitting and raises Quitting for the host), OpenURL (no-op).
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
            set { s_PersistentDataPath = value; PlayerPrefs.ClearCache(); }
        }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string temporaryCachePath { get { return Path.GetTempPath(); } }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isQuitting { get; private set; }
        public static string version { get; set; } = "1.0";
        public static string identifier { get; set; } = "com.game.runner";
        public static string bundleIdentifier { get { return identifier; } }
        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "";
        public static string unityVersion { get { return "5.6.0f3"; } }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.Chinese;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = 30;
        public static bool runInBackground { get; set; }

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
        public static void OpenURL(string url) { }
        public static void LoadLevel(string name) { }
        public static void LoadLevel(int index) { }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
        }
        internal static void ResetQuit() { isQuitting = false; }
    }

    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
}
