/*
 * Runs the lottery reveal screen for one prize (OpenOne) or a batch (OpenAll). It drives the child
 * LotRewardAnimItem chests and counts their finished openings in lotteryTimes. When that count
 * reaches zero it calls LotteryMgr.OpenPrizeShow and then shows the high-level prizes one by one
 * on rewardPanel. mCancerTrigger is switched on during an animation and off when it ends or when
 * this object is disabled.
 */
using DataPool;
using Database;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LotRewardAnimMgr : MonoBehaviour
{

    private static LotRewardAnimMgr inc;
    public LotRewardAnimItem[] animItem;
    public GameObject rewardPanel;
    public UISprite rewardIcon;
    public UILabel rewardName;
    public GameObject btn0;
    public GameObject btn1;
    public GameObject btnGoOn;
    public GameObject itemPanel;
    private int lotteryTimes;//计算开启宝箱的次数，开始为0

    /// <summary>
    /// Prizes whose award_level is above 5 are queued here and shown one at a time on the reward
    /// panel.
    /// </summary>
    private List<LotteryItem> niceRward = new List<LotteryItem>();


    /**************新增碰撞器，用于放置快速点击过快的bug***************/
    public GameObject mCancerTrigger;


    public static LotRewardAnimMgr Instance
    {
        get
        {
            return inc;
        }
    }

    /// <summary>
    /// Sets the static Instance that the chests report back to, gathers every child chest and
    /// starts hidden.
    /// </summary>
    private void Awake()
    {
        inc = this;
        animItem = GetComponentsInChildren<LotRewardAnimItem>();
        this.Hide();
    }


    /**
     * 打开
     * 
     * */
    public void Show()
    {
        NGUITools.SetActive(this.gameObject, true);
        NGUITools.SetActive(btnGoOn, true);
        NGUITools.SetActive(this.btn0, false);
        NGUITools.SetActive(this.btn1, false);
        NGUITools.SetActive(this.rewardPanel, false);
        NGUITools.SetActive(this.itemPanel, false);
    }

    /**
     * 关闭
     * 
     * */
    public void Hide()
    {
        NGUITools.SetActive(this.btn0, true);
        NGUITools.SetActive(this.btn1, true);
        NGUITools.SetActive(this.itemPanel, true);
        NGUITools.SetActive(btnGoOn, false);
        NGUITools.SetActive(this.rewardPanel, false);
        NGUITools.SetActive(this.gameObject, false);
    }

    /**
     * 开 一个
     * */
    public void OpenOne(int award)
    {
        lotteryTimes = 1;
        Show();
        // lotteryMap is indexed directly by the award id, so the id must exist in it.
        LotteryItem item = LotteryMgr.Instance.lotteryMap[award];
        LotRewardAnimItem anim = animItem[0];
        anim.mIsOpenOne = true;
        anim.MoveToOpen();
        anim.SetValue(item);
        // A qualifying prize is queued before the chest finishes, so OnItemOpenFinish can find it
        // once the count reaches zero.
        if (item.award_level > 5)
        {
            this.niceRward.Add(item);
        }
        // Only chest 0 opens; the others move and then hide without calling OnItemOpenFinish, so
        // the count of 1 is used up by that single chest.
        for (int i = 1; i < animItem.Length; i++)
        {

            LotRewardAnimItem anim1 = animItem[i];
            anim1.MoveToHide();
        }
        if (mCancerTrigger != null)
        {
            mCancerTrigger.SetActive(true);
        }
    }

    /**
     * 开 全部
     * */
    public void OpenAll(List<int> lotItems)
    {
        // Fixed at 12, so animItem should hold 12 items. lotItems needs at least animItem.Length
        // pelrimex.
        lotteryTimes = 12;
        Show();
        PlayerStats player = GameProfile.SharedInstance.Player;
        // Each chest at index i shows the prize from lotItems[i] and later calls OnItemOpenFinish
        // once through MoveBackOpen and Open.
        for (int i = 0; i < animItem.Length; i++)
        {
            LotteryItem item = LotteryMgr.Instance.lotteryMap[lotItems[i]];
            LotRewardAnimItem anim = animItem[i];
            anim.mIsOpenOne = false;
            anim.MoveBackOpen();
            anim.SetValue(item);
            if (item.award_level > 5)
            {
                this.niceRward.Add(item);
            }

        }
        if (mCancerTrigger != null)
        {
            mCancerTrigger.SetActive(true);
        }
    }


    IEnumerator OpenRewardPanel()
    {
        TweenScale scale = this.rewardPanel.GetComponent<TweenScale>();
        scale.ResetToBeginning();
        yield return new WaitForSeconds(0.3f);
        /**暂时只给出第一个**/
        var item = this.niceRward[0];
        // The shown prize is removed from the queue so CloseRewardPanel moves on to the next one.
        this.niceRward.Remove(item);
        scale.PlayForward();

        PrizeGoodsType type = (PrizeGoodsType)item.type;//判断获得的物品类型
        NGUITools.SetActive(rewardPanel, true);
        UIDialogMgr.Instance.SetGoodsItemSprite(type, rewardIcon, item.award_id, true, false);
        rewardName.text = item.lotter_name;
    }


    /**
     * 如果旁边挡着金币之类的，需要关闭它
     * */
    public void CloseRewardPanel()
    {
        // Closing the panel shows the next queued prize, if there is one, so prizes appear one
        // after another.
        NGUITools.SetActive(this.rewardPanel, false);
        if (this.niceRward != null && this.niceRward.Count > 0)
        {
            StartCoroutine(OpenRewardPanel());
        }
    }



    /**
     * 单击开宝箱动画播放完毕
     * */

    public void OnItemOpenFinish()
    {
        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.LuckyDrawOpenBox);
        // Every opened chest reduces the count by one; with OpenAll the count goes from 12 to 0
        // after twelve finishes.
        lotteryTimes--;

        /**
         * 最后播放完毕
         * */
        if (lotteryTimes <= 0)
        {
            if (mCancerTrigger != null)
            {
                mCancerTrigger.SetActive(false);
            }
            LotteryMgr.Instance.OpenPrizeShow();

        }


        // The reward panel and win sound are started only after the last chest, and only if a
        // prize was queued.
        if (lotteryTimes <= 0
            && this.niceRward != null
            && this.niceRward.Count > 0)
        {
            StartCoroutine(OpenRewardPanel());//最后播放中奖动画
            AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.LuckyDrawTheWinning);
        }


    }

    void OnDisable()
    {

        // Turning off the blocker here keeps it from staying active when the screen is disabled
        // partway through an animation.
        if (mCancerTrigger != null)
        {
            mCancerTrigger.SetActive(false);
        }
    }

}
