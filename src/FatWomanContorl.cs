/*
 * Maps the three eFatWomanState values to the legacy clips "Wait", "BearUp" and "BearDown" on
 * mAnimControl. It can play those clips, read their length, or set their playback speed. Any other
 * state plays nothing, reports a length of 0, and changes no speed.
 */
using UnityEngine;

public class FatWomanContorl : MonoBehaviour {

    public Animation mAnimControl;

    /// <summary>
    /// The state is recorded by SetFatWomanState before the matching clip is played.
    /// </summary>
    private eFatWomanState mCurrentState = eFatWomanState.eFatWomanState_Wait;

    public void SetFatWomanState(eFatWomanState state)
    {
        mCurrentState = state;
        if (mCurrentState == eFatWomanState.eFatWomanState_Wait)
        {
            mAnimControl.Play("Wait");
        }
        else if (mCurrentState == eFatWomanState.eFatWomanState_BearUp)
        {
            mAnimControl.Play("BearUp");
        }
        else if (mCurrentState == eFatWomanState.eFatWomanState_BearDown)
        {
            mAnimControl.Play("BearDown");
        }
    }

    public float GetFatWomanAnimtionTime(eFatWomanState state)
    {
        float time = 0f;
        if (state == eFatWomanState.eFatWomanState_Wait)
        {
            // The length is the clip's duration in seconds and does not depend on the speed set
            // below.
            time = mAnimControl["Wait"].length;
        }
        else if (state == eFatWomanState.eFatWomanState_BearUp)
        {
            time = mAnimControl["BearUp"].length;
        }
        else if (state == eFatWomanState.eFatWomanState_BearDown)
        {
            time = mAnimControl["BearDown"].length;
        }
        return time;
    }

    /// <summary>
    /// The speed stays on that clip's AnimationState until it is set again. A speed of 2 plays the
    /// clip in half its length.
    /// </summary>
    public void SetFatWomanAnimtionSpeed(eFatWomanState state, float speed)
    {
        if (state == eFatWomanState.eFatWomanState_Wait)
        {
            mAnimControl["Wait"].speed = speed;
        }
        else if (state == eFatWomanState.eFatWomanState_BearUp)
        {
            mAnimControl["BearUp"].speed = speed;
        }
        else if (state == eFatWomanState.eFatWomanState_BearDown)
        {
            mAnimControl["BearDown"].speed = speed;
        }
    }
}
