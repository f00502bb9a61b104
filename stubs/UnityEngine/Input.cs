// Stands in for Unity's engine API (UnityEngine.Input, Touch): input state that the host sets.
// Keys and mouse buttons are held until the host releases them; GetKeyDown and the
// mouse-button edges are true in the one frame after a change. Touches last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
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
        public static void SetTouches(params Touch[] touches) { s_PendingTouches = touches ?? new Touch[0]; }

        internal static void BeginFrame()
        {
            s_Prev = s_Now;
            s_Now = new HashSet<KeyCode>(s_Held);
            s_Touches = s_PendingTouches;
            s_PendingTouches = new Touch[0];
        }
        internal static void Reset()
        {
            s_Held.Clear();
            s_Prev = new HashSet<KeyCode>();
            s_Now = new HashSet<KeyCode>();
            s_PendingTouches = new Touch[0];
            s_Touches = new Touch[0];
            s_MousePosition = Vector3.zero;
        }

        public static bool GetKeyDown(KeyCode key) { return s_Now.Contains(key) && !s_Prev.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }
    }
}
