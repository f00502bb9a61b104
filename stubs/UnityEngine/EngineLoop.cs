// Stands in for the Unity player loop. This is the one host-facing entry of the engine stand-in:
//
//   EngineLoop.Reset()            clears all engine state (scene, time, invokes, coroutines, input,
//                                 caches, PlayerPrefs cache) so a process can boot a game again.
//   EngineLoop.Tick(float dt)     advances one frame of dt seconds (unscaled):
//                                 Time -> Input edges -> pending Starts -> Update -> Invokes ->
//                                 coroutines -> OnFrame hooks -> animations/particles -> triggers ->
//                                 LateUpdate -> WaitForEndOfFrame coroutines -> deferred Destroys.
//   EngineLoop.RootObjects        the scene's root GameObjects, in order (for the host's `show`).
//   EngineLoop.OnFrame            per-frame hook (argument: Time.deltaTime) for other stand-ins; it runs
//                                 after coroutines and survives Reset (stand-ins register it once).
//   EngineLoop.ResourcesRoot      folder Resources.Load reads (default AppContext.BaseDirectory/Resources).
//   Input.SetKey / SetMouseButton / SetMousePosition / SetTouches: input state set by the host.
//   Application.persistentDataPath is settable (PlayerPrefs are kept there).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineLoop
    {
        struct PendingDestroy
        {
            public Object obj;
            public float time;
        }

        static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        static string s_ResourcesRoot;

        public static event Action<float> OnFrame;

        public static string ResourcesRoot
        {
            get { return s_ResourcesRoot ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
            set { s_ResourcesRoot = value; Resources.ClearCache(); }
        }

        public static IReadOnlyList<GameObject> RootObjects
        {
            get
            {
                List<GameObject> r = new List<GameObject>();
                foreach (GameObject go in Scene.s_Roots) if (!go.m_Destroyed) r.Add(go);
                return r;
            }
        }

        public static void Reset()
        {
            // Every object of the old scene reads as destroyed, so the game's cached singletons
            // are made again on the next boot.
            foreach (GameObject go in Scene.s_Roots.ToArray()) MarkDestroyed(go);
            Scene.Reset();
            Coroutines.Reset();
            Invoker.Reset();
            Messages.Reset();
            s_Destroys.Clear();
            Time.Reset();
            Input.Reset();
            Resources.ClearCache();
            PlayerPrefs.ClearCache();
            Animation.s_All.Clear();
            ParticleSystem.s_All.Clear();
            Triggers.Reset();
            Screen.Reset();
            SystemInfo.Reset();
            Application.ResetQuit();
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
            foreach (Transform child in go.transform.m_Children) MarkDestroyed(child.gameObject);
            go.m_Destroyed = true;
        }

        public static void Tick(float dt)
        {
            Time.Advance(dt);
            Input.BeginFrame();

            List<MonoBehaviour> live = CollectLiveBehaviours();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.m_Started || !IsLive(mb)) continue;
                mb.m_Started = true;
                Messages.Call(mb, "Start");
            }
            foreach (MonoBehaviour mb in live)
                if (mb.m_Started && IsLive(mb)) Messages.Call(mb, "Update");

            Invoker.Run();
            Coroutines.Run(false);
            if (OnFrame != null)
                foreach (Action<float> hook in OnFrame.GetInvocationList())
                {
                    try { hook(Time.deltaTime); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            Animation.AdvanceAll(Time.deltaTime);
            ParticleSystem.AdvanceAll(Time.deltaTime);
            Triggers.Run();

            foreach (MonoBehaviour mb in live)
                if (mb.m_Started && IsLive(mb)) Messages.Call(mb, "LateUpdate");

            Coroutines.Run(true);
            RunDestroys();
        }

        static bool IsLive(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_Enabled && mb.m_Live && mb.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> CollectLiveBehaviours()
        {
            List<MonoBehaviour> r = new List<MonoBehaviour>();
            foreach (GameObject go in Scene.AllActiveObjects())
                foreach (Component c in go.m_Components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && IsLive(mb)) r.Add(mb);
                }
            return r;
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (obj.m_DestroyQueued && delay <= 0f)
            {
                // an earlier delayed request: make it due now
                for (int i = 0; i < s_Destroys.Count; i++)
                    if (ReferenceEquals(s_Destroys[i].obj, obj)) s_Destroys[i] = new PendingDestroy { obj = obj, time = Time.time };
                return;
            }
            if (obj.m_DestroyQueued) return;
            obj.m_DestroyQueued = true;
            s_Destroys.Add(new PendingDestroy { obj = obj, time = Time.time + delay });
        }

        static void RunDestroys()
        {
            for (int guard = 0; guard < 8; guard++)
            {
                List<PendingDestroy> due = s_Destroys.FindAll(p => p.time <= Time.time);
                if (due.Count == 0) return;
                s_Destroys.RemoveAll(p => p.time <= Time.time);
                foreach (PendingDestroy p in due)
                    if (!p.obj.m_Destroyed) Scene.DestroyNow(p.obj);
            }
        }
    }
}
