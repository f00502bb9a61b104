// Stands in for Unity's engine API (Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame,
// AsyncOperation) and the scheduler that resumes coroutines each frame: null waits a frame,
// WaitForSeconds scaled time, WaitForEndOfFrame the frame's end, WWW until done, a nested
// IEnumerator runs inside, a Coroutine until it ends.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, Seconds, EndOfFrame, Until }

        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Root;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal Wait m_Wait;
        internal float m_ResumeAt;
        internal Func<bool> m_Until;
        internal int m_LastStepFrame;

        internal Coroutine() { }
    }

    internal static class Coroutines
    {
        static readonly List<Coroutine> s_All = new List<Coroutine>();

        internal static void Reset() { s_All.Clear(); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine();
            c.m_Owner = owner;
            c.m_Root = routine;
            c.m_MethodName = methodName;
            c.m_Stack.Push(routine);
            s_All.Add(c);
            Step(c);
            return c;
        }

        static void Finish(Coroutine c)
        {
            c.m_Done = true;
            c.m_Stack.Clear();
            s_All.Remove(c);
        }

        static void Step(Coroutine c)
        {
            c.m_LastStepFrame = Time.frameCount;
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (c.m_Done) return; // stopped from inside
                if (!moved)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object cur = top.Current;
                if (cur == null) { c.m_Wait = Coroutine.Wait.Frame; return; }
                WaitForSeconds ws = cur as WaitForSeconds;
                if (ws != null) { c.m_Wait = Coroutine.Wait.Seconds; c.m_ResumeAt = Time.time + ws.m_Seconds; return; }
                if (cur is WaitForEndOfFrame) { c.m_Wait = Coroutine.Wait.EndOfFrame; return; }
                WWW www = cur as WWW;
                if (www != null) { c.m_Wait = Coroutine.Wait.Until; c.m_Until = () => www.isDone; return; }
                Coroutine other = cur as Coroutine;
                if (other != null) { c.m_Wait = Coroutine.Wait.Until; c.m_Until = () => other.m_Done; return; }
                AsyncOperation op = cur as AsyncOperation;
                if (op != null) { c.m_Wait = Coroutine.Wait.Until; c.m_Until = () => op.isDone; return; }
                IEnumerator nested = cur as IEnumerator;
                if (nested != null) { c.m_Stack.Push(nested); continue; }
                c.m_Wait = Coroutine.Wait.Frame;
                return;
            }
        }

        static bool OwnerGone(Coroutine c)
        {
            MonoBehaviour o = c.m_Owner;
            return o.m_Destroyed || (object)o.gameObject == null || !o.gameObject.activeInHierarchy;
        }

        // after Update (endOfFrame false) or at the frame's end (true)
        internal static void Run(bool endOfFrame)
        {
            foreach (Coroutine c in s_All.ToArray())
            {
                if (c.m_Done) continue;
                if (OwnerGone(c)) { Finish(c); continue; }
                bool ready;
                switch (c.m_Wait)
                {
                    case Coroutine.Wait.EndOfFrame: ready = endOfFrame; break;
                    case Coroutine.Wait.Frame: ready = !endOfFrame && c.m_LastStepFrame < Time.frameCount; break;
                    case Coroutine.Wait.Seconds: ready = !endOfFrame && c.m_LastStepFrame < Time.frameCount && Time.time >= c.m_ResumeAt; break;
                    default: ready = !endOfFrame && c.m_Until(); break;
                }
                if (ready) Step(c);
            }
        }

        internal static void StopByName(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in s_All.ToArray())
                if (ReferenceEquals(c.m_Owner, owner) && c.m_MethodName == methodName) Finish(c);
        }
        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_All.ToArray())
                if (ReferenceEquals(c.m_Owner, owner)) Finish(c);
        }
    }

    internal static class Invoker
    {
        class Entry
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float repeat;
        }

        static readonly List<Entry> s_Entries = new List<Entry>();

        internal static void Reset() { s_Entries.Clear(); }

        internal static void Add(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Entries.Add(new Entry { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            s_Entries.RemoveAll(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Entries.Exists(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
        }

        internal static void Run()
        {
            foreach (Entry e in s_Entries.ToArray())
            {
                if (!s_Entries.Contains(e)) continue;
                if (e.owner.m_Destroyed) { s_Entries.Remove(e); continue; }
                if (Time.time < e.due) continue;
                // A repeat of zero or less gives a single call here. Unity's InvokeRepeating
                // throws for a repeat rate that small.
                if (e.repeat > 0f) e.due += e.repeat;
                else s_Entries.Remove(e);
                Messages.CallRaw(e.owner, e.method);
            }
        }
    }
}
