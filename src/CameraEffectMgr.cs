/*
 * Shows one effect object from mEffects at a time. Every mShowEffectTime seconds it switches to a
 * different, randomly chosen one, starting afresh on each enable.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraEffectMgr : MonoBehaviour {

    public List<GameObject> mEffects;

    private float mRunningTime = 0f;

    private int mCurrentIndex = -1;

    public float mShowEffectTime = 0.5f;

    void OnEnable()
    {
        // Reset to -1 so that the first pick after enabling may be any index.
        mCurrentIndex = -1;
        RandomShow();
    }


    void RandomShow()
    {
        mRunningTime = 0f;

        // Every effect is hidden and the current index is left out of the candidates. For example,
        // with 3 effects and current index 1, the next pick is 0 or 2.
        int effectCount = mEffects.Count;
        List<int> indexs = new List<int>();
        for (int i = 0; i < effectCount; i++)
        {
            if (mCurrentIndex != i)
            {
                indexs.Add(i);
            }
            mEffects[i].SetActive(false);
        }
        mCurrentIndex = indexs[Random.Range(0, indexs.Count)];
        mEffects[mCurrentIndex].SetActive(true);
    }
	// Update is called once per frame
	void Update () {
        mRunningTime += Time.deltaTime;
        if (mRunningTime >= mShowEffectTime)
        {
            RandomShow();
        }
	}
}
