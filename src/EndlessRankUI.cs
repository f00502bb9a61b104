/*
 * Panel that shows either the endless-score board or the drop-collection board. OpenEndlessRankUI
 * activates the panel, records the RankType and asks EndlessRankNetwork for data, passing
 * UpdateEndlessRankUI as the callback. That callback repositions the panel for the board type,
 * rebuilds the row items through UIUpdateItemUtility, resets the scroll view and fills the
 * player's own row from MyRankData or MyDropRankData. Every later step reads rankType, so it is
 * set before the request is sent.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndlessRankUI : MonoBehaviour
{
    public GameObject CloseBtn = null;
    public GameObject TipsBtn = null;
    public GameObject CloseTips = null;
    public DropAwardRoot DrapAwardRoot = null;
    public Transform root = null;
    public GameObject SoureceItemRankGo = null;
    public GameObject StaticTipsLab = null;
    public UILabel mMyRankLab = null;
    public UILabel mMyScoreLab = null;
    public UILabel mScoreStaticLabel = null;
    public UISprite RSprite = null;

    public UILabel title = null;
    public UISprite BlackBackgroud = null;
    private UIScrollView scrollView;

    /// <summary>
    /// Each open sets this value, and the callback, the own-rank row and the tips button all read
    /// it.
    /// </summary>
    private RankType rankType = RankType.eEndlessRank;

    /// <summary>
    /// Row items reused across refreshes by UIUpdateItemUtility.
    /// </summary>
    private List<EndlessRankItem> rankItemLst = new List<EndlessRankItem>();      //列表排名Item

    public EndlessTipPanel mEndLessTipPanel = null;
    public EndlessTipPanel mDropTipPanel = null;
    public UIGrid mGrid = null;
    const int g_Start_pos = 260;
    // Use this for initialization
    void Start()
    {
        // Listeners are attached once, when the component starts.
        UIEventListener.Get(CloseBtn).onClick += OnClickCloseBtn;
        UIEventListener.Get(TipsBtn).onClick += OnClickTipsBtn;
    }
    /// <summary>
    /// 调整排行榜UI位置
    /// </summary>
    /// <param name="type">排行榜类型</param>
    private void AdjustRankUIByType(RankType type)
    {
        title.text = type == RankType.eEndlessRank ? "无尽模式排行榜" : "收集排行";
        switch (type)
        {
            case RankType.eEndlessRank:
                this.transform.localPosition = Vector3.zero;
                // The endless board sits at the origin with an 830 backdrop and hides the
                // drop-award panel.
                BlackBackgroud.height = 830;
                DrapAwardRoot.CloseThisPanel();
                break;
            case RankType.eDropRank:
                this.transform.localPosition = new Vector3(0, 120, 0);
                BlackBackgroud.height = 1100;

                // Used as the rank when MyDropRankData is null, so GetCurentRankAward still
                // receives a value.
                int nMyRank = 200000;
                if (ISingleton<EndlessRankNetwork>.Instance.MyDropRankData != null)
                {
                    nMyRank = ISingleton<EndlessRankNetwork>.Instance.MyDropRankData.rank;
                }
                RankRangeAwardData award_data = RankRangeAwardMgr.s_Instance.GetCurentRankAward(nMyRank);
                DrapAwardRoot.OpenDropAwardPanel(award_data);
                break;
            default:
                break;
        }
    }
    public void OpenEndlessRankUI(RankType type)
    {
        rankType = type;
        this.gameObject.SetActive(true);

        if (type == RankType.eDropRank)
        {
            // Award ranges are fetched only when a drop switch is on, while the rank list request
            // is always sent.
            if (TrackPiece.ENDLESS_SWITCH || TrackPiece.LEVEL_SWITCH)
            {
                ISingleton<EndlessRankNetwork>.Instance.ReqDropRankAwardConfig();
            }
            ISingleton<EndlessRankNetwork>.Instance.ReqDropRank(UpdateEndlessRankUI);
        }
        else
        {
            ISingleton<EndlessRankNetwork>.Instance.ReqEndlessRank(UpdateEndlessRankUI);
        }
    }
    //更新排行榜
    public void UpdateEndlessRankUI(List<EndlessRankData> rankDataList)
    {
        // The layout is adjusted even when the panel has been closed before the reply arrived. The
        // active check only stops the list refresh.
        AdjustRankUIByType(rankType);
        if (!this.gameObject.activeSelf) { return; }

        // Because && binds tighter than ||, the tip shows for an empty list or a null list.
        if (null != rankDataList && rankDataList.Count == 0 || rankDataList == null)
        {
            StaticTipsLab.SetActive(true);
        }
        else
        {
            StaticTipsLab.SetActive(false);
        }
        UIUpdateItemUtility.UpdateItem<EndlessRankData, EndlessRankItem>(rankDataList, rankItemLst, SoureceItemRankGo, root, mGrid);

        // The scroll view is looked up once and then cached.
        if (scrollView == null)
        {
            scrollView = GetComponentInChildren<UIScrollView>();
        }
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }

        updateMyRankInfo(rankType);
    }

    /// <summary>
    /// 更新自己的排名信息
    /// </summary>
    /// <param name="rankType"></param>
    private void updateMyRankInfo(RankType rankType)
    {
        EndlessRankData myRankData = rankType == RankType.eEndlessRank ? ISingleton<EndlessRankNetwork>.Instance.MyRankData : ISingleton<EndlessRankNetwork>.Instance.MyDropRankData;
        Vector3 l_position = mMyScoreLab.transform.localPosition;

        //处理排行榜UI左下角的图标
        RSprite.gameObject.SetActive(rankType == RankType.eDropRank);
        if (RSprite.gameObject.activeSelf)
        {
            bool isSpecialTime = ISingleton<EndlessRankNetwork>.Instance.IsSpecialDay;
            RSprite.spriteName = isSpecialTime ? "ZongZi" : "BlueCoin";
        }

        // The font is reset on every refresh because the drop branch may shrink it to 25.
        mMyRankLab.fontSize = 40;

        //如果没有数据的话，就是没上榜
        if (myRankData == null)
        {
            if (rankType == RankType.eEndlessRank)
            {
                mScoreStaticLabel.text = "当前分数";
                // The score label sits at x 62 for the endless board and at x 120 for the drop
                // board.
                l_position.x = 62;
            }
            else
            {
                mScoreStaticLabel.text = "当前收集";
                l_position.x = 120;
            }
            mMyRankLab.text = "未上榜";
            mMyScoreLab.text = "0";
            mMyScoreLab.transform.localPosition = l_position;
            return;
        }
        // A rank of 0 or above 10000, for example 10001, shows the not-ranked text.
        if (myRankData.rank == 0 || myRankData.rank > 10000)
        {
            mMyRankLab.text = "未上榜";
        }
        else
        {
            mMyRankLab.text = myRankData.rank + string.Empty;
        }
        if (rankType == RankType.eEndlessRank)
        {
            l_position.x = 62;
            mScoreStaticLabel.text = "当前分数";
            mMyScoreLab.text = (string.Empty + myRankData.score);
        }
        else
        {
            //获取当前区间数据
            RankRangeAwardData RankAwardData = RankRangeAwardMgr.s_Instance.GetLastRankRangeAward();
            // For example, if the last range ends at rank 100 and the player's rank is 150, the
            // label names 100 at font size 25.
            if (RankAwardData != null && myRankData.rank > RankAwardData.nEndRank)
            {
                mMyRankLab.fontSize = 25;
                mMyRankLab.text = "未进入前" + RankAwardData.nEndRank + "名";
            }

            l_position.x = 120;
            mScoreStaticLabel.text = "当前收集";
            mMyScoreLab.text = (string.Empty + myRankData.drops);
        }
        mMyScoreLab.transform.localPosition = l_position;

    }

    public void CloseEndlessRankUI()
    {
        this.gameObject.SetActive(false);
    }

    private void OnClickCloseBtn(GameObject go)
    {
        CloseEndlessRankUI();
    }

    private void OnClickTipsBtn(GameObject go)
    {
        // Opens the tip panel that matches the current board.
        if (rankType == RankType.eEndlessRank)
        {
            mEndLessTipPanel.OpenTipPanel();
        }
        else if (rankType == RankType.eDropRank)
        {
            mDropTipPanel.OpenTipPanel();
        }
    }
}
