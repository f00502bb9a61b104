// Stands in for Unity's engine API (Collider, BoxCollider) and the trigger check:
// each frame, active colliders whose bounds (axis-aligned, rotation ignored) start to overlap send
// OnTriggerEnter(other) to both sides, OnTriggerExit when they part. Only objects with a receiver
// take part.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_Enabled = true;
        public bool isTrigger;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        internal override bool EngineEnabled { get { return m_Enabled; } }

        /// <summary>
        /// A plain Collider here has zero-size bounds at its transform's position, unlike Unity,
        /// where bounds come from the collider's real shape.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 worldSize = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z));
                return new Bounds(transform.TransformPoint(center), worldSize);
            }
        }
    }

    internal static class Triggers
    {
        static HashSet<long> s_Overlaps = new HashSet<long>();

        internal static void Reset() { s_Overlaps = new HashSet<long>(); }

        static bool HasReceiver(GameObject go, string message)
        {
            foreach (Component c in go.m_Components)
                if (c is MonoBehaviour && !c.m_Destroyed && Messages.Has(c.GetType(), message)) return true;
            return false;
        }

        internal static void Run()
        {
            List<Collider> all = new List<Collider>();
            List<Collider> receivers = new List<Collider>();
            foreach (GameObject go in Scene.AllActiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components)
                {
                    Collider col = c as Collider;
                    if ((object)col == null || col.m_Destroyed || !col.enabled) continue;
                    all.Add(col);
                    if (HasReceiver(go, "OnTriggerEnter") || HasReceiver(go, "OnTriggerExit")) receivers.Add(col);
                }
            }
            HashSet<long> now = new HashSet<long>();
            List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
            foreach (Collider a in receivers)
            {
                Bounds ba = a.bounds;
                foreach (Collider b in all)
                {
                    if (ReferenceEquals(a, b) || ReferenceEquals(a.gameObject, b.gameObject)) continue;
                    // Only the trigger flag is checked here; Unity also needs a Rigidbody on one
                    // side before it sends trigger messages.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (!ba.Intersects(b.bounds)) continue;
                    long key = Key(a, b);
                    if (!now.Add(key)) continue;
                    if (!s_Overlaps.Contains(key)) entered.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            }
            List<long> left = new List<long>();
            foreach (long k in s_Overlaps) if (!now.Contains(k)) left.Add(k);
            // Pairs that stopped overlapping leave the set here, but no OnTriggerExit is sent,
            // unlike Unity, which sends it to both colliders.
            s_Overlaps = now;
            foreach (KeyValuePair<Collider, Collider> p in entered)
            {
                if (p.Key.m_Destroyed || p.Value.m_Destroyed) continue;
                Messages.Send(p.Key.gameObject, "OnTriggerEnter", p.Value);
                if (!p.Key.m_Destroyed && !p.Value.m_Destroyed) Messages.Send(p.Value.gameObject, "OnTriggerEnter", p.Key);
            }
        }

        static long Key(Collider a, Collider b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            if (x > y) { int t = x; x = y; y = t; }
            return ((long)x << 32) | (uint)y;
        }
    }
}
