/*
 * Fades a set of UISprites in and out repeatedly. On enable, every sprite becomes transparent.
 * After mDelyTime, the sprites fade up to their original alpha over mFadeTime. After a further
 * delay they fade back down, and the cycle alternates from there.
 */
using UnityEngine;
using System.Collections.Generic;

public class FadeApha : MonoBehaviour {

    public List<UISprite> mSprites;

    public float mDelyTime;

    private float mRunningDelyTime;

    private float mRuningFadeTime;

    private bool mIsInit;

    public float mFadeTime = 2f;

    /// <summary>
    /// The original alphas are captured once by Init on first enable. Later enables reuse them even
    /// though OnEnable zeroes each alpha.
    /// </summary>
    private List<float> mSrcAphas = new List<float>();

    private float mFadeDir = 1f;

    void Init()
    {
        if (!mIsInit)
        {
            for (int i = 0; i < mSprites.Count; i++)
            {
                mSrcAphas.Add(mSprites[i].color.a);
            }
            mIsInit = true;
        }
    }

    void OnEnable()
    {
        Init();

        Color color = Color.blue;
        for (int i = 0; i < mSprites.Count; i++)
        {
            color = mSprites[i].color;
            color.a = 0f;
            mSprites[i].color = color;
        }

        mRunningDelyTime = 0f;
        mRuningFadeTime = 0f;
        // -1 makes the next fade an increase in alpha, and +1 a decrease.
        mFadeDir = -1f;
    }

    // Update is called once per frame
    void Update()
    {
        mRunningDelyTime += Time.deltaTime;
        if (mRunningDelyTime >= mDelyTime)
        {
            mRuningFadeTime += Time.deltaTime;
            if (mRuningFadeTime <= mFadeTime)
            {
                Color color = Color.blue;
                for (int i = 0; i < mSprites.Count; i++)
                {
                    color = mSprites[i].color;
                    if (mFadeDir > 0f)
                    {
                        color.a = mSrcAphas[i] * (1f - mRuningFadeTime / mFadeTime);
                    }
                    else
                    {
                        // For example, with mFadeTime 2 and 0.5 seconds elapsed, an original alpha
                        // of 0.8 gives 0.2 while fading in, or 0.6 while fading out.
                        color.a = mRuningFadeTime / mFadeTime * mSrcAphas[i];
                    }
                    mSprites[i].color = color;
                }
            }
            else
            {
                // At the end of a fade, the direction flips and both timers restart, so the next
                // fade waits another mDelyTime.
                mFadeDir = -mFadeDir;
                mRunningDelyTime = 0f;
                mRuningFadeTime = 0f;
            }
        }
    }
}
