using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Slides a carousel of transforms: a move sends the shown one out to one side while the next
/// comes in from the other, then reports the new page.
/// </summary>
public class UIMoveControl : MonoBehaviour
{
    public delegate void MoveFinshed(int page);
    public delegate void StartMove(int page, bool isNext);

    public MoveFinshed mCallbackMoveFinshed;
    public StartMove mCallbackStartMove;

    public List<Transform> mMoveTrans = new List<Transform>();

    /// <summary>
    /// How far a slide carries a transform, and how long it takes in seconds.
    /// </summary>
    public float mMoveDistance = 800f;
    public float mMoveTime = 0.3f;

    private int mShowIndex = 0;
    private int mPage = 0;
    private bool mIsMoving = false;
    private bool mIsNext = true;
    private float mElapsed = 0f;
    private Transform mOutTrans;
    private Transform mInTrans;

    public void MoveNextTrans()
    {
        BeginMove(true);
    }

    public void MovePreTrans()
    {
        BeginMove(false);
    }

    private void BeginMove(bool isNext)
    {
        if (mIsMoving || mMoveTrans.Count < 2)
        {
            return;
        }

        mIsNext = isNext;
        mPage += isNext ? 1 : -1;
        if (mCallbackStartMove != null)
        {
            mCallbackStartMove(mPage, isNext);
        }

        mOutTrans = mMoveTrans[mShowIndex];
        mShowIndex = (mShowIndex + 1) % mMoveTrans.Count;
        mInTrans = mMoveTrans[mShowIndex];
        mElapsed = 0f;
        mIsMoving = true;
        SetPositions(0f);
    }

    void Update()
    {
        if (!mIsMoving)
        {
            return;
        }

        mElapsed += Time.deltaTime;
        float t = mMoveTime > 0f ? Mathf.Clamp01(mElapsed / mMoveTime) : 1f;
        SetPositions(t);
        if (t >= 1f)
        {
            mIsMoving = false;
            if (mCallbackMoveFinshed != null)
            {
                mCallbackMoveFinshed(mPage);
            }
        }
    }

    /// <summary>
    /// Next moves right to left, previous left to right.
    /// </summary>
    private void SetPositions(float t)
    {
        float dir = mIsNext ? 1f : -1f;
        mOutTrans.localPosition = new Vector3(-dir * mMoveDistance * t, 0f, 0f);
        mInTrans.localPosition = new Vector3(dir * mMoveDistance * (1f - t), 0f, 0f);
    }
}
