/*
 * A prize item that shows its config name and can fly along a curve. startFlying stores the start,
 * offset and duration. Update then moves, scales and spins the item each frame until the duration
 * has elapsed, resets its rotation and invokes FlyCallBack.
 */
using UnityEngine;

public class LotteryPrizeItemUI : MonoBehaviour
{
    private LotteryConfigData mData;

    [SerializeField]
    private UILabel mPrizeName;

    [SerializeField]
    private int dAllRotation;

    [SerializeField]
    private AnimationCurve _scaleCurve;

    [SerializeField]
    private AnimationCurve _flyPathCurve;

    public delegate void OnFlyEnd(LotteryPrizeItemUI kItem);

    public OnFlyEnd FlyCallBack;
    bool flying = false;
    Vector3 _startPos;
    Vector3 _pathVector;
    float dAddUpTime;
    float dFlyDuration;

    public LotteryConfigData data
    {
        get
        {
            return mData;
        }
    }
    public void init(LotteryConfigData data)
    {
        mData = data;
        mPrizeName.text = data.lottery_name;
    }
    public void startFlying(Vector3 posStart,Vector3 posEnd,float duration)
    {
        flying = true;
        _startPos = posStart;
        _pathVector = posEnd - posStart;
        dAddUpTime = 0;
        dFlyDuration = duration;
    }

    void Update()
    {
        if(flying)
        {
            // Progress is elapsed time over duration; the path curve scales the whole offset, so a
            // curve value of 1 lands on the end point.
            Vector3 pos = _startPos + _flyPathCurve.Evaluate(dAddUpTime / dFlyDuration) * _pathVector;
            float deltaTime = Time.deltaTime;

            transform.localPosition = pos;
            // Scale follows _scaleCurve over the same progress.
            transform.localScale = _scaleCurve.Evaluate(dAddUpTime / dFlyDuration) * Vector3.one;
            dAddUpTime += deltaTime;
            // Spin per frame is proportional to that frame's share of the duration, so the total
            // is about dAllRotation degrees; e.g. 360 over 3 seconds at 0.02 s frames gives 2.4
            // degrees per frame.
            transform.Rotate(0, 0, deltaTime / dFlyDuration * dAllRotation);
            if (dAddUpTime >= dFlyDuration)
            {
                flying = false;
                transform.localRotation = Quaternion.identity;
                if(FlyCallBack != null)
                {
                    FlyCallBack(this);
                }
            }
        }
    }
}
