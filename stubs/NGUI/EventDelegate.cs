// Stand-in for NGUI's EventDelegate: a call to a method, given as a target behaviour, a method
// name and its parameters (each an object; a GameObject given for a component parameter passes
// that component), run by Execute.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [System.Serializable]
    public class Parameter
    {
        /// <summary>
        /// Unlike NGUI's Parameter, which can also name a field or property of obj whose value is
        /// passed, this stub passes only obj itself.
        /// </summary>
        public Object obj;
    }

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [SerializeField] Parameter[] mParameters = new Parameter[0];

    public bool oneShot = false;

    /// <summary>
    /// Nothing here sets this, so each Execute finds the method by reflection. NGUI caches a
    /// delegate for methods without parameters.
    /// </summary>
    Callback mCachedCallback;

    public EventDelegate() { }

    public bool Execute()
    {
        if (mCachedCallback != null)
        {
            mCachedCallback();
            return true;
        }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
        MethodInfo method = null;
        for (System.Type t = mTarget.GetType(); t != null && method == null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (m.Name == mMethodName && m.GetParameters().Length == mParameters.Length) method = m;
            }
        }
        if (method == null)
        {
            Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName + " with " + mParameters.Length + " parameters");
            return false;
        }
        ParameterInfo[] infos = method.GetParameters();
        object[] args = new object[infos.Length];
        for (int i = 0; i < args.Length; i++)
        {
            GameObject go = mParameters[i].obj as GameObject;
            bool isComponent = typeof(Component).IsAssignableFrom(infos[i].ParameterType);
            args[i] = isComponent && go != null ? go.GetComponent(infos[i].ParameterType) : (object)mParameters[i].obj;
        }
        method.Invoke(mTarget, args);
        return true;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del != null)
            {
                del.Execute();
                if (i >= list.Count) break;
                if (list[i] != del) continue;
                if (del.oneShot)
                {
                    list.RemoveAt(i);
                    continue;
                }
            }
            ++i;
        }
    }
}
