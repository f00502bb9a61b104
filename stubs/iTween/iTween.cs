// Stand-in for the iTween animation library: each call adds an iTween component to the target
// object that runs over "time" seconds (after "delay") in Update, with the given ease and loop
// type, and calls "onupdate" (ValueTo only, with the current value) and "oncomplete" by name with
// SendMessage on "onupdatetarget"/"oncompletetarget" (the tweened object by default). Hash keys
// are read case-insensitively; ints and doubles count as floats, as iTween's CleanArgs makes them.
// A new tween of the same kind on an object replaces the running one; Stop removes them all.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInOutSine,
        easeOutExpo,
        easeInOutExpo,
        linear,
        spring,
        easeOutBounce,
        easeInOutBounce,
        easeInBack,
        easeOutBack,
        easeInOutBack,
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong,
    }

    enum Kind
    {
        Move,
        Scale,
        Value,
        ShakePosition,
        ShakeRotation,
    }

    Kind mKind;
    Hashtable mArgs;
    float mTime;
    float mDelay;
    EaseType mEase;
    LoopType mLoop;
    bool mIsLocal;

    Vector3 mFromVec;
    Vector3 mToVec;
    Quaternion mStartRot;
    bool mValueIsFloat;

    bool mRunning;
    bool mReverse;
    float mRunningTime;
    int mShakeFrame;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            Debug.LogError("Tween Error: Hash requires an even number of arguments!");
            return null;
        }
        for (int i = 0; i < args.Length - 1; i += 2)
        {
            table.Add(args[i], args[i + 1]);
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Launch(target, Hash("scale", scale, "time", time), Kind.Scale);
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Value);
    }

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        Launch(target, Hash("amount", amount, "time", time), Kind.ShakePosition);
    }

    public static void ShakeRotation(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.ShakeRotation);
    }

    /// <summary>
    /// Removes every tween running on target.
    /// </summary>
    public static void Stop(GameObject target)
    {
        if (target == null) return;
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.Dispose();
        }
    }

    static void Launch(GameObject target, Hashtable args, Kind kind)
    {
        if (target == null || args == null) return;
        Hashtable clean = new Hashtable();
        foreach (DictionaryEntry e in args)
        {
            object v = e.Value;
            if (v is int) v = (float)(int)v;
            else if (v is double) v = (float)(double)v;
            else if (v is long) v = (float)(long)v;
            clean[e.Key.ToString().ToLowerInvariant()] = v;
        }
        foreach (iTween old in target.GetComponents<iTween>())
        {
            if (old.mKind == kind) old.Dispose();
        }
        iTween tween = target.AddComponent<iTween>();
        tween.mKind = kind;
        tween.mArgs = clean;
        // The duration comes only from the time key. iTween's speed key, from which iTween derives
        // the duration, is not read here, so such a tween runs for the 1 second default.
        tween.mTime = clean.Contains("time") ? (float)clean["time"] : 1f;
        tween.mDelay = clean.Contains("delay") ? (float)clean["delay"] : 0f;
        tween.mEase = EaseType.easeOutExpo;
        if (clean["easetype"] is EaseType) tween.mEase = (EaseType)clean["easetype"];
        else if (clean["easetype"] is string) tween.mEase = (EaseType)System.Enum.Parse(typeof(EaseType), (string)clean["easetype"], true);
        tween.mLoop = LoopType.none;
        if (clean["looptype"] is LoopType) tween.mLoop = (LoopType)clean["looptype"];
        else if (clean["looptype"] is string) tween.mLoop = (LoopType)System.Enum.Parse(typeof(LoopType), (string)clean["looptype"], true);
        tween.mIsLocal = clean["islocal"] is bool && (bool)clean["islocal"];
        tween.StartCoroutine(tween.Run());
    }

    IEnumerator Run()
    {
        if (mDelay > 0f) yield return new WaitForSeconds(mDelay);
        SetTargets();
        mRunningTime = 0f;
        // The onstart key is never read, unlike iTween, which sends that message when the tween
        // begins; only onupdate and oncomplete are sent here.
        mRunning = true;
        Apply(0f);
    }

    void SetTargets()
    {
        Transform t = transform;
        switch (mKind)
        {
            case Kind.Move:
                mFromVec = mIsLocal ? t.localPosition : t.position;
                mToVec = mFromVec;
                if (mArgs["position"] is Transform) mToVec = mIsLocal ? ((Transform)mArgs["position"]).localPosition : ((Transform)mArgs["position"]).position;
                else if (mArgs["position"] is Vector3) mToVec = (Vector3)mArgs["position"];
                ReadAxes(ref mToVec);
                break;
            case Kind.Scale:
                mFromVec = t.localScale;
                mToVec = mFromVec;
                if (mArgs["scale"] is Transform) mToVec = ((Transform)mArgs["scale"]).localScale;
                else if (mArgs["scale"] is Vector3) mToVec = (Vector3)mArgs["scale"];
                ReadAxes(ref mToVec);
                break;
            case Kind.Value:
                object from = mArgs["from"];
                object to = mArgs["to"];
                mValueIsFloat = from is float;
                if (mValueIsFloat)
                {
                    mFromVec = new Vector3((float)from, 0f, 0f);
                    mToVec = new Vector3(to is float ? (float)to : 0f, 0f, 0f);
                }
                else if (from is Vector3)
                {
                    mFromVec = (Vector3)from;
                    mToVec = to is Vector3 ? (Vector3)to : Vector3.zero;
                }
                else
                {
                    // Unlike iTween, whose ValueTo also takes Color, Vector2 and Rect, only float
                    // and Vector3 are handled here. Any other 'from' logs this error, and on a new
                    // component the tween then sends Vector3.zero to onupdate every frame, since
                    // both end points stay at their default of zero.
                    Debug.LogError("iTween Error: ValueTo() 'from' and 'to' must be numbers or Vector3.");
                }
                break;
            case Kind.ShakePosition:
                mFromVec = mIsLocal ? t.localPosition : t.position;
                mToVec = mArgs["amount"] is Vector3 ? (Vector3)mArgs["amount"] : Vector3.zero;
                ReadAxes(ref mToVec);
                break;
            case Kind.ShakeRotation:
                mStartRot = t.localRotation;
                mToVec = mArgs["amount"] is Vector3 ? (Vector3)mArgs["amount"] : Vector3.zero;
                ReadAxes(ref mToVec);
                break;
        }
    }

    void ReadAxes(ref Vector3 v)
    {
        if (mArgs["x"] is float) v.x = (float)mArgs["x"];
        if (mArgs["y"] is float) v.y = (float)mArgs["y"];
        if (mArgs["z"] is float) v.z = (float)mArgs["z"];
    }

    void Update()
    {
        if (!mRunning) return;
        // Always scaled by Time.timeScale. iTween's ignoretimescale key is not read, so a tween
        // with it set still stops advancing while timeScale is 0.
        mRunningTime += Time.deltaTime;
        if (mRunningTime < mTime)
        {
            Apply(mRunningTime / mTime);
            return;
        }
        if (mLoop == LoopType.none)
        {
            Apply(1f);
            mRunning = false;
            Callback("oncomplete", null);
            Dispose();
            return;
        }
        Apply(1f);
        Callback("oncomplete", null);
        mRunningTime = 0f;
        if (mLoop == LoopType.pingPong) mReverse = !mReverse;
    }

    void Apply(float percentage)
    {
        Transform t = transform;
        float p = mReverse ? 1f - percentage : percentage;
        // As iTween "dials in" the end values: at 1 the target is exactly reached.
        bool atEnd = p == 1f;
        switch (mKind)
        {
            case Kind.Move:
            {
                Vector3 v = atEnd ? mToVec : new Vector3(Ease(mEase, mFromVec.x, mToVec.x, p), Ease(mEase, mFromVec.y, mToVec.y, p), Ease(mEase, mFromVec.z, mToVec.z, p));
                if (mIsLocal) t.localPosition = v;
                else t.position = v;
                break;
            }
            case Kind.Scale:
                t.localScale = atEnd ? mToVec : new Vector3(Ease(mEase, mFromVec.x, mToVec.x, p), Ease(mEase, mFromVec.y, mToVec.y, p), Ease(mEase, mFromVec.z, mToVec.z, p));
                break;
            case Kind.Value:
            {
                Vector3 v = atEnd ? mToVec : new Vector3(Ease(mEase, mFromVec.x, mToVec.x, p), Ease(mEase, mFromVec.y, mToVec.y, p), Ease(mEase, mFromVec.z, mToVec.z, p));
                if (mValueIsFloat) Callback("onupdate", v.x);
                else Callback("onupdate", v);
                break;
            }
            case Kind.ShakePosition:
            {
                Vector3 v = mFromVec + ShakeOffset(percentage);
                if (mIsLocal) t.localPosition = v;
                else t.position = v;
                break;
            }
            case Kind.ShakeRotation:
                t.localRotation = mStartRot * Quaternion.Euler(ShakeOffset(percentage));
                break;
        }
    }

    /// <summary>
    /// A shake that fades out over the run and is back at rest at its end; the direction flips
    /// each frame (iTween picks random offsets).
    /// </summary>
    Vector3 ShakeOffset(float percentage)
    {
        if (percentage >= 1f) return Vector3.zero;
        mShakeFrame++;
        float s = (1f - percentage) * ((mShakeFrame % 2 == 0) ? 1f : -1f);
        return mToVec * s;
    }

    void Callback(string key, object value)
    {
        string method = mArgs[key] as string;
        if (string.IsNullOrEmpty(method)) return;
        GameObject receiver = mArgs[key + "target"] as GameObject;
        if (receiver == null) receiver = gameObject;
        if (value == null && mArgs.Contains(key + "params")) value = mArgs[key + "params"];
        if (value == null) receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        else receiver.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
    }

    void Dispose()
    {
        mRunning = false;
        Destroy(this);
    }

    static float Ease(EaseType ease, float start, float end, float value)
    {
        switch (ease)
        {
            case EaseType.linear:
                return Mathf.Lerp(start, end, value);
            case EaseType.easeInOutSine:
                end -= start;
                return -end * 0.5f * (Mathf.Cos(Mathf.PI * value) - 1f) + start;
            case EaseType.easeOutExpo:
                end -= start;
                return end * (-Mathf.Pow(2f, -10f * value) + 1f) + start;
            case EaseType.easeInOutExpo:
                value /= 0.5f;
                end -= start;
                if (value < 1f) return end * 0.5f * Mathf.Pow(2f, 10f * (value - 1f)) + start;
                value--;
                return end * 0.5f * (-Mathf.Pow(2f, -10f * value) + 2f) + start;
            case EaseType.spring:
                value = Mathf.Clamp01(value);
                value = (Mathf.Sin(value * Mathf.PI * (0.2f + 2.5f * value * value * value)) * Mathf.Pow(1f - value, 2.2f) + value) * (1f + (1.2f * (1f - value)));
                return start + (end - start) * value;
            case EaseType.easeOutBounce:
                return BounceOut(start, end, value);
            case EaseType.easeInOutBounce:
            {
                end -= start;
                float d = 1f;
                if (value < d * 0.5f) return (end - BounceOut(0f, end, d - value * 2f)) * 0.5f + start;
                return BounceOut(0f, end, value * 2f - d) * 0.5f + end * 0.5f + start;
            }
            case EaseType.easeInBack:
            {
                end -= start;
                value /= 1f;
                float s = 1.70158f;
                return end * value * value * ((s + 1f) * value - s) + start;
            }
            case EaseType.easeOutBack:
            {
                float s = 1.70158f;
                end -= start;
                value = value - 1f;
                return end * (value * value * ((s + 1f) * value + s) + 1f) + start;
            }
            case EaseType.easeInOutBack:
            {
                float s = 1.70158f;
                end -= start;
                value /= 0.5f;
                if (value < 1f)
                {
                    s *= 1.525f;
                    return end * 0.5f * (value * value * (((s) + 1f) * value - s)) + start;
                }
                value -= 2f;
                s *= 1.525f;
                return end * 0.5f * ((value) * value * (((s) + 1f) * value + s) + 2f) + start;
            }
        }
        return Mathf.Lerp(start, end, value);
    }

    static float BounceOut(float start, float end, float value)
    {
        value /= 1f;
        end -= start;
        if (value < (1f / 2.75f))
        {
            return end * (7.5625f * value * value) + start;
        }
        else if (value < (2f / 2.75f))
        {
            value -= (1.5f / 2.75f);
            return end * (7.5625f * (value) * value + .75f) + start;
        }
        else if (value < (2.5 / 2.75))
        {
            value -= (2.25f / 2.75f);
            return end * (7.5625f * (value) * value + .9375f) + start;
        }
        else
        {
            value -= (2.625f / 2.75f);
            return end * (7.5625f * (value) * value + .984375f) + start;
        }
    }
}
