// Stands in for Unity's engine API (UnityEngine.MonoBehaviour): Unity's messages by reflection
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), Invoke by name and coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        internal override void EngineAwake() { Messages.Call(this, "Awake"); }
        internal override void EngineEnable() { Messages.Call(this, "OnEnable"); }
        internal override void EngineDisable() { Messages.Call(this, "OnDisable"); }
        internal override void EngineDestroy() { Messages.Call(this, "OnDestroy"); }

        // ---- Invoke ----
        public void Invoke(string methodName, float time) { Invoker.Add(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Invoker.Add(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Invoker.Cancel(this, methodName); }
        public bool IsInvoking(string methodName) { return Invoker.IsInvoking(this, methodName); }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(this, routine, null);
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r = value == null ? Messages.CallRaw(this, methodName) : Messages.CallRaw(this, methodName, value);
            IEnumerator e = r as IEnumerator;
            if (e == null) return null;
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(this, e, methodName);
        }
        public void StopCoroutine(string methodName) { Coroutines.StopByName(this, methodName); }
        public void StopAllCoroutines() { Coroutines.StopAll(this); }

    }
}
