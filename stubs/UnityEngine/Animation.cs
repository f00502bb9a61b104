// Stands in for Unity's engine API (legacy Animation, AnimationState, AnimationClip, AnimationEvent):
// clips by name with lengths (from the view), no poses. Playing states advance their time each frame;
// a clip that reaches its end stops unless it loops (Loop/PingPong) or clamps (ClampForever);
// queued clips start when the others are done; events call methods by name on the object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public float time;
        public string functionName = "";
        public string stringParameter = "";
        public float floatParameter;
        public int intParameter;
        public Object objectReferenceParameter;
        public SendMessageOptions messageOptions = SendMessageOptions.RequireReceiver;
        public AnimationState animationState { get; internal set; }
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationEvent[] events
        {
            get { return m_Events.ToArray(); }
            set { m_Events.Clear(); if (value != null) m_Events.AddRange(value); }
        }
        public void AddEvent(AnimationEvent evt) { if (evt != null) m_Events.Add(evt); }
    }

    public sealed class AnimationState
    {
        internal Animation m_Animation;

        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        internal static readonly List<Animation> s_All = new List<Animation>();

        [SerializeField] List<string> m_ClipNames = new List<string>();
        [SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();
        [SerializeField] AnimationClip m_DefaultClip;
        [SerializeField] bool m_PlayAutomatically = true;
        [SerializeField] WrapMode m_WrapMode = WrapMode.Default;

        [NonSerialized] List<AnimationState> m_States;
        [NonSerialized] readonly List<AnimationState> m_Queue = new List<AnimationState>();

        public Animation() { s_All.Add(this); }

        public AnimationClip clip { get { return m_DefaultClip; } set { m_DefaultClip = value; } }
        public WrapMode wrapMode
        {
            get { return m_WrapMode; }
            set { m_WrapMode = value; foreach (AnimationState s in States) s.wrapMode = value; }
        }

        List<AnimationState> States
        {
            get
            {
                if (m_States != null) return m_States;
                m_States = new List<AnimationState>();
                for (int i = 0; i < m_Clips.Count; i++)
                    if (m_Clips[i] != null) m_States.Add(NewState(m_Clips[i], m_ClipNames[i]));
                return m_States;
            }
        }

        AnimationState NewState(AnimationClip c, string n)
        {
            return new AnimationState { m_Animation = this, clip = c, name = n, wrapMode = m_WrapMode };
        }

        AnimationState Find(string n)
        {
            foreach (AnimationState s in States) if (s.name == n) return s;
            return null;
        }

        public AnimationState this[string name] { get { return Find(name); } }

        public void AddClip(AnimationClip c, string newName)
        {
            if (c == null) return;
            RemoveClip(newName);
            m_ClipNames.Add(newName);
            m_Clips.Add(c);
            States.Add(NewState(c, newName));
        }
        public void RemoveClip(string clipName)
        {
            int i = m_ClipNames.IndexOf(clipName);
            if (i < 0) return;
            m_ClipNames.RemoveAt(i);
            m_Clips.RemoveAt(i);
            States.RemoveAll(s => s.name == clipName);
        }
        public AnimationClip GetClip(string name) { AnimationState s = Find(name); return s != null ? s.clip : null; }

        public bool isPlaying
        {
            get { foreach (AnimationState s in States) if (s.enabled) return true; return false; }
        }
        public bool IsPlaying(string name) { AnimationState s = Find(name); return s != null && s.enabled; }

        public bool Play() { return Play(PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return m_DefaultClip != null && Play(DefaultName(), mode); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = Find(animation);
            if (s == null) return false;
            m_Queue.Clear();
            foreach (AnimationState o in States)
                if (!ReferenceEquals(o, s) && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0f; }
            if (!s.enabled) s.time = 0f;
            s.enabled = true;
            s.weight = 1f;
            return true;
        }
        public bool Play(string animation, AnimationPlayMode mode)
        {
            if (mode == AnimationPlayMode.Queue) return PlayQueued(animation, QueueMode.CompleteOthers) != null;
            if (mode == AnimationPlayMode.Mix) { AnimationState s = Find(animation); if (s == null) return false; s.enabled = true; return true; }
            return Play(animation, PlayMode.StopSameLayer);
        }

        string DefaultName()
        {
            foreach (AnimationState s in States) if (ReferenceEquals(s.clip, m_DefaultClip)) return s.name;
            return m_DefaultClip.name;
        }

        /// <summary>
        /// The fade is ignored: the clip starts at full weight at once and the others in its layer
        /// stop, while Unity blends between them over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation, PlayMode.StopSameLayer); }

        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
        {
            AnimationState s = Find(animation);
            if (s == null) return null;
            if (queue == QueueMode.PlayNow || !isPlaying)
            {
                Play(animation, mode);
                return s;
            }
            // Queues the clip's own state and returns it, so the same state is reused. Unity
            // instead plays a queued copy of the state and returns that copy.
            m_Queue.Add(s);
            return s;
        }

        public void Stop()
        {
            m_Queue.Clear();
            foreach (AnimationState s in States) { s.enabled = false; s.time = 0f; }
        }
        /// <summary>
        /// Does nothing here, since there are no poses. In Unity it applies the current state times
        /// to the object at once.
        /// </summary>
        public void Sample() { }

        public IEnumerator GetEnumerator() { return States.ToArray().GetEnumerator(); }

        internal override void EngineEnable()
        {
            if (m_PlayAutomatically && m_DefaultClip != null && !isPlaying) Play();
        }

        // ---- per frame ----
        internal static void AdvanceAll(float dt)
        {
            s_All.RemoveAll(a => a.m_Destroyed);
            foreach (Animation a in s_All.ToArray())
                if (!a.m_Destroyed && a.m_Live && a.enabled && a.gameObject.activeInHierarchy) a.Advance(dt);
        }

        void Advance(float dt)
        {
            foreach (AnimationState s in States.ToArray())
            {
                if (!s.enabled || m_Destroyed) continue;
                float len = s.length;
                float prev = s.time;
                float now = prev + dt * s.speed;
                s.time = now;
                WrapMode wm = s.wrapMode != WrapMode.Default ? s.wrapMode : (s.clip.wrapMode != WrapMode.Default ? s.clip.wrapMode : m_WrapMode);
                bool ends = s.speed >= 0f ? now >= len : now <= 0f;
                if (!ends)
                {
                    FireEvents(s, prev, now, false);
                    continue;
                }
                FireEvents(s, prev, Math.Min(now, len), true);
                if (!s.enabled) continue;
                if (wm == WrapMode.Loop || wm == WrapMode.PingPong)
                {
                    // PingPong wraps back to the start like Loop, while Unity plays the clip
                    // backward. For example, length 2 and time 2.5 give 0.5 in both modes here.
                    s.time = len > 0f ? now % len : 0f;
                    if (len > 0f) FireEvents(s, 0f, s.time, false);
                }
                else if (wm == WrapMode.ClampForever) s.time = len;
                else { s.enabled = false; s.time = 0f; }
            }
            if (!m_Destroyed && m_Queue.Count > 0 && !isPlaying)
            {
                AnimationState next = m_Queue[0];
                m_Queue.RemoveAt(0);
                List<AnimationState> rest = new List<AnimationState>(m_Queue);
                Play(next.name);
                m_Queue.AddRange(rest);
            }
        }

        void FireEvents(AnimationState s, float from, float to, bool includeEnd)
        {
            foreach (AnimationEvent e in s.clip.events)
            {
                bool hit = e.time >= from && (e.time < to || (includeEnd && e.time <= to));
                if (!hit) continue;
                e.animationState = s;
                SendEvent(e);
                if (m_Destroyed) return;
            }
        }

        void SendEvent(AnimationEvent e)
        {
            bool any = false;
            foreach (Component c in gameObject.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.m_Destroyed) continue;
                foreach (MethodInfo m in Messages.Find(mb.GetType(), e.functionName))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    object arg = null;
                    if (ps.Length == 1)
                    {
                        Type pt = ps[0].ParameterType;
                        if (pt == typeof(string)) arg = e.stringParameter;
                        else if (pt == typeof(float)) arg = e.floatParameter;
                        else if (pt == typeof(int) || pt.IsEnum) arg = pt.IsEnum ? Enum.ToObject(pt, e.intParameter) : (object)e.intParameter;
                        else if (pt == typeof(AnimationEvent)) arg = e;
                        else if (typeof(Object).IsAssignableFrom(pt)) arg = e.objectReferenceParameter;
                        else continue;
                    }
                    Messages.Invoke(mb, m, arg);
                    any = true;
                    break;
                }
            }
            if (!any && e.messageOptions == SendMessageOptions.RequireReceiver)
                Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + e.animationState.name + "' has no receiver!");
        }
    }
}
