// Stands in for Unity's engine API (UnityEngine.Input, Touch): input state that the host sets.
// Keys and mouse buttons are held until the host releases them; GetKeyDown/GetKeyUp and the
// mouse-button edges are true in the one frame after a change. Touches last one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_Prev = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_Now = new HashSet<KeyCode>();
        static Touch[] s_PendingTouches = new Touch[0];
        static Touch[] s_Touches = new Touch[0];
        static Vector3 s_MousePosition;

        // ---- host side ----
        public static void SetKey(KeyCode key, bool held) { if (held) s_Held.Add(key); else s_Held.Remove(key); }
        public static void SetMouseButton(int button, bool held) { SetKey(KeyCode.Mouse0 + button, held); }
        public static void SetMousePosition(Vector3 position) { s_MousePosition = position; }
        public static void SetTouches(params Touch[] touches) { s_PendingTouches = touches ?? new Touch[0]; }

        internal static void BeginFrame()
        {
            s_Prev = s_Now;
            s_Now = new HashSet<KeyCode>(s_Held);
            s_Touches = s_PendingTouches;
            s_PendingTouches = new Touch[0];
        }
        internal static void EndFrame() { }
        internal static void Reset()
        {
            s_Held.Clear();
            s_Prev = new HashSet<KeyCode>();
            s_Now = new HashSet<KeyCode>();
            s_PendingTouches = new Touch[0];
            s_Touches = new Touch[0];
            s_MousePosition = Vector3.zero;
            multiTouchEnabled = true;
        }

        // ---- game side ----
        public static bool GetKey(KeyCode key) { return s_Now.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Now.Contains(key) && !s_Prev.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !s_Now.Contains(key) && s_Prev.Contains(key); }
        public static bool GetKey(string name) { return GetKey(KeyByName(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyByName(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(KeyByName(name)); }
        static KeyCode KeyByName(string name)
        {
            KeyCode k;
            if (name != null && name.Length == 1 && char.IsLetterOrDigit(name[0]))
                return char.IsDigit(name[0]) ? KeyCode.Alpha0 + (name[0] - '0') : (KeyCode)char.ToLowerInvariant(name[0]);
            return Enum.TryParse(name ?? "", true, out k) ? k : KeyCode.None;
        }

        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        public static Vector3 mousePosition { get { return s_MousePosition; } }

        public static bool anyKey { get { return s_Now.Count > 0; } }
        public static bool anyKeyDown
        {
            get { foreach (KeyCode k in s_Now) if (!s_Prev.Contains(k)) return true; return false; }
        }

        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool touchSupported { get { return true; } }

        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
        public static void ResetInputAxes() { s_Held.Clear(); s_Now.Clear(); s_Prev.Clear(); }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static string inputString { get { return ""; } }
        public static string compositionString { get { return ""; } }
        public static IMECompositionMode imeCompositionMode { get; set; }
        public static Vector2 compositionCursorPos { get; set; }
    }

    public enum IMECompositionMode { Auto = 0, On = 1, Off = 2 }
}
