// Stand-in for NGUI's TweenTransform: moves, turns and scales the object from the "from"
// transform's place to the "to" transform's (from its own place at the first step when "from"
// is empty).
using UnityEngine;

public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    bool mHasStart;
    Vector3 mStartPos;
    Quaternion mStartRot;
    Vector3 mStartScale;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        Vector3 pos, scale;
        Quaternion rot;
        if (from != null)
        {
            pos = from.position;
            rot = from.rotation;
            scale = from.localScale;
        }
        else
        {
            if (!mHasStart)
            {
                mHasStart = true;
                mStartPos = transform.position;
                mStartRot = transform.rotation;
                mStartScale = transform.localScale;
            }
            pos = mStartPos;
            rot = mStartRot;
            scale = mStartScale;
        }
        transform.position = pos * (1f - factor) + to.position * factor;
        transform.rotation = Quaternion.Slerp(rot, to.rotation, factor);
        transform.localScale = scale * (1f - factor) + to.localScale * factor;
    }
}
