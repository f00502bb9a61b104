/*
 * Each time the object is enabled, restarts its TweenPosition from the beginning so the movement
 * replays. Without a TweenPosition, it does nothing.
 */
using UnityEngine;

public class EffectAdjust : MonoBehaviour {

    private TweenPosition mTween;

    void OnEnable()
    {
        if (mTween == null)
        {
            mTween = GetComponent<TweenPosition>();
        }

        if (mTween != null)
        {
            mTween.ResetToBeginning();
            mTween.PlayForward();
        }
    }
}
