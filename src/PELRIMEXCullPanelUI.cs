// IDS剔除界面

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs a timed three-state panel. OpenCullPanelUI resets it to Show, and Update advances it
/// through Show, Wait and Out by elapsed time. Update calls the wait callback on entering Wait and
/// the into-out callback on entering Out, and hides the panel when Out runs out. The state is cast
/// to int to index the three-entry duration arrays, so Show, Wait and Out must have the values 0, 1
/// and 2 in that order.
/// </summary>
public class PELRIMEXCullPanelUI : MonoBehaviour
{
    public delegate void IntoOutFunction();             /**< 进出父界面回调函数委托 */
    public delegate void WaitFunction();                /**< 等待界面回调函数委托 */

    public UISprite mHeidiSprite;                       /**< HeiDi人物Sprite */
    public Transform mLogoTrans;                        /**< Logo显示框的Transform */
    public GameObject Tips;                             /**< Tips总脚本 */
    public UILabel TipContent;                          /**< tips文字标签控件 */
    public Transform mCommonLogoTrans;                  /**< 普通模式Logo */
    public Transform mBossExplainTrans;                 /**< Boss模式Logo */
    public List<TweenPosition> mTweenPosList;           /**< TweenPosition位置插值列表 */
    private eCullPanelUIState mCullPanelUIState;        /**< 剔除界面状态; 有三种状态；显示，等待，退出; 根据不同的状态，Logo执行不同的效果 */
    private float mRunningTime;                         /**< 每一个状态逝去的时间; 当超过for each每一个状态中时间设置之后，改变状态 */
    /// <summary>
    /// The logo slides in from x -717 to the centre and out to x 717.
    /// </summary>
    private Vector3 mStartPos = new Vector3(-717f, 0f, 0f);    /**< 起始位置 */
    private Vector3 mEndPos = new Vector3(717f, 0f, 0f);        /**< 结束位置 */
    private float mMoveSpeed = 5f;                              /**< 运行速度 */
    private float[] mDurTime = new float[] { 3f, 0.5f, 3f };    /**< 每一个状态的运行总时间; 显示，等待，退出- 3秒钟，0.5秒钟，3秒钟 */
    private float[] mDurBossTime = new float[] { 0.8f, 3f, 3f };    /**< Boss模式下每一个状态所显示的经过的时间; 显示，等待，退出- 0.8秒钟，3秒钟，3秒钟 */
    public IntoOutFunction mIntoOutFunction;                        /**< 进出父界面回调函数 */
    public WaitFunction mWaitFunction;                              /**< 等待界面回调函数 */
    public TweenPosition mBossTransTweenPosition;                   /**< Boss模式下的tween平移播放表现; 在Boss形式下开启剔除界面发生改变 */
    public GameObject mBossHeiDi;     /**< Boss形式下的遮罩层 */

    //打开IDS剔除界面
    public void OpenCullPanelUI(IntoOutFunction intoOut, WaitFunction waitFunction)
    {
        //PELRIMEXCullPanelUI激活，设置Logo初始位置，设置Heidi透明度为0，设置IDS剔除界面状态为显示状态，设置运行时间、进出回调函数，等待回调函数
        base.gameObject.SetActive(true);
        // The logo starts off to the left and the sprite fully transparent, so Show slides and
        // fades them in.
        mLogoTrans.localPosition = mStartPos;
        Color color = mHeidiSprite.color;
        color.a = 0;
        mHeidiSprite.color = color;
        mCullPanelUIState = eCullPanelUIState.eCullPanelUIState_Show;
        mRunningTime = 0f;
        mIntoOutFunction = intoOut;
        mWaitFunction = waitFunction;
        mHeidiSprite.gameObject.SetActive(true);
        mBossHeiDi.SetActive(false);
        //判断游戏模式
        if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss//游戏模式是Boss模式
            && !GamePlayer.SharedInstance.mIsPVP)//当前游戏是Boss跑酷游戏
        {
            //关闭普通模式Logo，开启Boss模式Logo；是Boss模式的初始化剔除界面状态; 需要设置延迟，并且持续播放来自于TweenPosition的表现效果
            mCommonLogoTrans.gameObject.SetActive(false);
            mBossExplainTrans.gameObject.SetActive(true);
            // The delay is Show plus Wait plus 0.1, that is 0.8 + 3 + 0.1 = 3.9 seconds, so the
            // boss tween starts 0.1 seconds after Out begins.
            mBossTransTweenPosition.delay = mDurBossTime[(int)eCullPanelUIState.eCullPanelUIState_Show] + mDurBossTime[(int)eCullPanelUIState.eCullPanelUIState_Wait] + 0.1f;
            mBossTransTweenPosition.ResetToBeginning();
            mBossTransTweenPosition.PlayForward();
            // The listed tweens stay hidden until entering Wait re-enables and replays them.
            for (int i = 0; i < mTweenPosList.Count; i++)
            {
                mTweenPosList[i].gameObject.SetActive(false);
            }
        }
        else
        {
            //关闭Boss模式Logo，开启普通模式Logo
            mCommonLogoTrans.gameObject.SetActive(true);
            mBossExplainTrans.gameObject.SetActive(false);
            // Tips are picked only in this branch, which also covers PVP boss runs.
            ShowTips();
        }
    }

    //关闭IDSCullPanelUI
    public void CloseCullPanelUI()
    {
        base.gameObject.SetActive(false);
    }

    //更新IDS剔除界面状态
    private void UpdateCullPanelState()
    {
        //计算IDS剔除界面状态
        float tolTime = GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss ? mDurBossTime[(int)mCullPanelUIState] : mDurTime[(int)mCullPanelUIState];
        // This is the fraction of the current state's duration that has elapsed; in normal mode,
        // 1.5 seconds into Show gives 1.5 / 3 = 0.5. It is 0 on the frame a state begins, because
        // Update resets the timer first.
        float process = mRunningTime / tolTime;
        //为每一个状态设置不同的效果
        if (mCullPanelUIState == eCullPanelUIState.eCullPanelUIState_Show)//为显示状态下IDSCullPanelUI设置Logo平移至middle，并且使得heidi显示出来
        {
            // Lerping from the current position rather than the start gives an ease-out that
            // reaches the centre once process hits 1.
            mLogoTrans.localPosition = Vector3.Lerp(mLogoTrans.localPosition, Vector3.zero, process);
            Color color = mHeidiSprite.color;
            color.a = 1;
            mHeidiSprite.color = Color.Lerp(mHeidiSprite.color, color, process);
        }
        else if (mCullPanelUIState == eCullPanelUIState.eCullPanelUIState_Wait)//IDS剔除界面
        {
        }
        else if (mCullPanelUIState == eCullPanelUIState.eCullPanelUIState_Out && GameController.SharedInstance.mPlayGameMode != ePlayGameMode.ePlayGameMode_Boss)//IDS剔除界面退出期间，logo从middle平移至结束位置; 并且使heidi变透明 
        {
            // Runs only outside boss mode; in boss mode the Out state leaves the logo and sprite
            // where Show put them.
            mLogoTrans.localPosition = Vector3.Lerp(mLogoTrans.localPosition, mEndPos, process);
            Color color = mHeidiSprite.color;
            color.a = 0;
            mHeidiSprite.color = Color.Lerp(mHeidiSprite.color, color, process);
        }
    }

    //每一帧更新IDS剔除界面状态
	void Update ()
    {
        // Time accumulates per state and resets to 0 on each transition.
        mRunningTime += Time.deltaTime;
        float tolTime = GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss ? mDurBossTime[(int)mCullPanelUIState] : mDurTime[(int)mCullPanelUIState];
	    if(mRunningTime >= tolTime)
        {
            // Show and Wait advance to the next state; an expired Out closes the panel instead.
            if(mCullPanelUIState != eCullPanelUIState.eCullPanelUIState_Out)//IDS剔除界面没有达到退出状态
            {
                mCullPanelUIState++;
                mRunningTime = 0;
                if(mCullPanelUIState == eCullPanelUIState.eCullPanelUIState_Wait)//达到IDS剔除界面的等待状态，执行完父界面的等待函数回调，然后激活TweenPosition
                {
                    if (null != mWaitFunction)
                    {
                        mWaitFunction();
                    }
					// ClearCache runs on entering Wait, after the wait callback.
					GameController.SharedInstance.ClearCache();
                    if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss)
                    {
                        // In boss mode, the tweens hidden by OpenCullPanelUI are shown and
                        // replayed from the start.
                        for (int i = 0; i < mTweenPosList.Count; i++)
                        {
                            mTweenPosList[i].gameObject.SetActive(true);
                            mTweenPosList[i].ResetToBeginning();
                            mTweenPosList[i].PlayForward();
                        }
                    }
                }
                if (mCullPanelUIState == eCullPanelUIState.eCullPanelUIState_Out)//IDS剔除界面离开显示之前，激活父界面的IntoOut回调函数
                {
                    if (null != mIntoOutFunction)
                    {
                        mIntoOutFunction();
                    }
                    if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss)
                    {
                        // In boss mode the sprite is swapped for the boss mask layer during Out.
                        mHeidiSprite.gameObject.SetActive(false);
                        mBossHeiDi.SetActive(true);
                    }
                }
            }
            else
            {
                //关闭IDS剔除界面
                CloseCullPanelUI();
                // Returning here skips the state refresh once the panel is hidden.
                return;
            }
        }
        //刷新IDS剔除界面显示
        UpdateCullPanelState();
	}

    //Tips内容显示
    void ShowTips()
    {
        // Tip types by mode: Endless uses 0, Fuben 1 and Boss 2; other modes collect none.
        List<string> tipsDescCache = new List<string>();
        tipsDescCache.Clear();
        Dictionary<int, TipsConfigData> cacheDataDic = new Dictionary<int, TipsConfigData>();
        cacheDataDic.Clear();

        // The tips config is loaded on every open before its dictionary is read.
        LoadConfigMgr.Instance.LoadTipsConfigData();
        cacheDataDic = LoadConfigMgr.Instance.mTipsConfigData;

        if (cacheDataDic != null && cacheDataDic.Count > 0)
        {
            foreach (var id in cacheDataDic.Keys)
            {
                TipsConfigData data = cacheDataDic[id];
                if (data != null)
                {
                    if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Fuben && data.nGameType == 1)
                    {
                        tipsDescCache.Add(data.nTipContent);
                    }
                    else if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless && data.nGameType == 0)
                    {
                        tipsDescCache.Add(data.nTipContent);
                    }
                    else if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss && data.nGameType == 2)
                    {
                        tipsDescCache.Add(data.nTipContent);
                    }
                }
            }
        }
        else
        {
            Debug.LogError("error=======================TipsConfigData配置表错误");
        }

        if (tipsDescCache.Count > 0)
        {
            SetShow(Tips, true);
            // Random.Range with int arguments excludes the upper bound, so the index always falls
            // within the list.
            int radomTipIndex = Random.Range(0, tipsDescCache.Count);
            if (TipContent != null)
                TipContent.text = tipsDescCache[radomTipIndex];
        }
        else
        {
            // With no matching tips, the tips object is hidden.
            SetShow(Tips, false);
        }
    }

    /// <summary>
    /// Null-safe toggle; isShow defaults to false.
    /// </summary>
    void SetShow(GameObject go, bool isShow = false)
    {
        if (go != null)
        {
            go.SetActive(isShow);
        }
    }
}
