// Stands in for Unity's engine API (UnityEngine.ParticleSystem): play state only. Plays on enable when
// playOnAwake; a non-looping system stops after its duration. No particles are simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        internal static readonly List<ParticleSystem> s_All = new List<ParticleSystem>();

        public bool playOnAwake = true;
        public bool loop = true;
        public float duration = 5f;
        public float startDelay;
        public float playbackSpeed = 1f;

        [System.NonSerialized] bool m_Playing;
        [System.NonSerialized] bool m_Paused;
        [System.NonSerialized] float m_Time;

        public ParticleSystem() { s_All.Add(this); }

        public bool isPlaying { get { return m_Playing && !m_Paused; } }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            m_Playing = true;
            m_Paused = false;
            if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            m_Playing = false;
            m_Paused = false;
            m_Time = 0f;
            if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false);
        }
        /// <summary>
        /// Clear does nothing in this stub, unlike Unity, which removes the system's live
        /// particles.
        /// </summary>
        public void Clear(bool withChildren) { }

        IEnumerable<ParticleSystem> Children()
        {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
                if (!ReferenceEquals(p, this)) yield return p;
        }

        internal override void EngineEnable() { if (playOnAwake) Play(false); }

        internal static void AdvanceAll(float dt)
        {
            s_All.RemoveAll(p => p.m_Destroyed);
            foreach (ParticleSystem p in s_All.ToArray())
            {
                if (!p.m_Playing || p.m_Paused || !p.m_Live || !p.gameObject.activeInHierarchy) continue;
                p.m_Time += dt * p.playbackSpeed;
                // A non-looping system stops here as soon as its delay plus duration has passed,
                // while in Unity isPlaying stays true until its last particles die.
                if (!p.loop && p.m_Time >= p.startDelay + p.duration) { p.m_Playing = false; p.m_Time = 0f; }
            }
        }
    }
}
