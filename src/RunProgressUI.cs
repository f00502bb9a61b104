/*
 * Shows a level's run progress. OpenLevelRunProgressUI sets the destination distance and enables
 * per-frame updates, Update fills the bar and moves the tag by distance traveled over destination,
 * and CloseRunProgressBar stops updates and hides the object.
 */
using UnityEngine;
using LitJson;

public class RunProgressUI : MonoBehaviour
{
    #region data

    //起始x坐标 -178
    private const int x_Start_Pos = -178;

    //奔跑进度UI是否开启
    private bool bActiveRunProgress = false;
    //奔跑进度(目的地距离)
    private float mDestination = 0;

    //奔跑进度条前景
    [SerializeField]
    private UISprite mForeGroundBg;
    [SerializeField]
    private UISprite mTagSpr;
    [SerializeField]
    private UILabel mTipLabel;

    //前景距前后的偏移值
    private Vector3 mTagPos = new Vector3(-170, 14, 0);

    #endregion

    #region UI Mono

    void Update()
    {
        //奔跑进度状态更新
        if (bActiveRunProgress)
        {
            float changeValue = GameController.SharedInstance.DistanceTraveled / mDestination;

            // Updates stop once the ratio passes 1, leaving the bar at its last value; a zero
            // destination yields Infinity or NaN, which also fails this test.
            if (changeValue <= 1)
            {
                SetProgressBar(changeValue);
                mTipLabel.text = mDestination - (int)(GameController.SharedInstance.DistanceTraveled) + "m";
            }
        }
    }

    #endregion

    #region 关卡奔跑进度

    public void OpenLevelRunProgressUI(int nRunDestination)
    {
        gameObject.SetActive(true);
        mDestination = nRunDestination;
        bActiveRunProgress = true;
    }

    private void SetProgressBar(float ratio)
    {
        mForeGroundBg.fillAmount = ratio;
        // The tag x follows the fill from -178: width 356 at ratio 0.5 gives x 0, while y and z
        // stay 14 and 0.
        mTagPos.x = x_Start_Pos + mForeGroundBg.width * ratio;
        mTagSpr.transform.localPosition = mTagPos;
    }

    #endregion

    #region 奔跑进度UI关闭状态

    public void CloseRunProgressBar()
    {
        bActiveRunProgress = false;
        gameObject.SetActive(false);
    } 
    #endregion

}
