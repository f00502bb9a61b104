/*
 * Each frame, copies the object's x scale into a mirrored y scale around 1. Widening therefore
 * flattens the object: x 1.2 gives y 0.8, and x 0.7 gives y 1.3.
 */
using UnityEngine;

public class ControlScale : MonoBehaviour {


    private Transform mCacthTrans;

    private float mSrcVaule = 1f;

    private Vector3 scale = Vector3.one;

    private float scaleX;
    private float scaleY;

	// Use this for initialization
	void Start () {
        if (mCacthTrans == null)
        {
            mCacthTrans = transform;
        }

        scale = mCacthTrans.localScale;
        scaleX = scale.x;
        scaleY = scale.y;
	}
	
	// Update is called once per frame
	void Update () {
        scale = mCacthTrans.localScale;
        scaleX = scale.x ;
        // The value is y = 1 - (x - 1), which means x + y always sums to 2 × mSrcVaule.
        scaleY = mSrcVaule - (scaleX - mSrcVaule);

        scale.x = scaleX;
        scale.y = scaleY;

        mCacthTrans.localScale = scale;
	}
}
