// Stands in for Unity's engine API (Screen, Resolution, SystemInfo, Handheld): a screen of a size the
// host may change, a device id, and vibration that does nothing.
using System;
using System.IO;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }

        internal static void Reset() { width = 1280; height = 720; }
    }

    public static class SystemInfo
    {
        static string s_DeviceId;

        // a stable id per data folder, kept in persistentDataPath/device_id
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_DeviceId != null) return s_DeviceId;
                string file = Path.Combine(Application.persistentDataPath, "device_id");
                if (File.Exists(file)) s_DeviceId = File.ReadAllText(file).Trim();
                else
                {
                    s_DeviceId = Guid.NewGuid().ToString("N");
                    Directory.CreateDirectory(Application.persistentDataPath);
                    File.WriteAllText(file, s_DeviceId);
                }
                return s_DeviceId;
            }
        }

        internal static void Reset() { s_DeviceId = null; }
    }

    public static class Handheld
    {
        public static void Vibrate() { }
    }
}
