using UnityEngine;

/// <summary>
/// The mystery box of the prewar screen; PlayOpenBox opens it on the reward stored for the bought
/// box: the reward is shown and credited, and the box closes after g_ShowTime.
/// </summary>
public class PELRIMEXPrewarBoxHandle : MonoBehaviour
{
    private const float g_ShowTime = 2f;

    public UILabel mRewardLabel;

    public void PlayOpenBox()
    {
        CelebrationReward reward = RewardManager.getDataByIndex(0, Mystery_Box_Prop.MYSTERY_BOX_TYPE.bought_box);
        mRewardLabel.text = string.Empty;
        if (reward != null && reward.id > 0 && reward.amount > 0)
        {
            mRewardLabel.text = reward.infos + " x" + reward.amount;
            GameProfile.SharedInstance.Player.CommonAddAwardItem((PrizeGoodsType)reward.itemtype, reward.id, reward.amount, string.Empty);
            GameProfile.SharedInstance.Serialize();
            WndCharacterSelectUIMgr.Instance.UpdataCharMoney();
        }
        RewardManager.ClearReward(Mystery_Box_Prop.MYSTERY_BOX_TYPE.bought_box);
        CancelInvoke("CloseBox");
        Invoke("CloseBox", g_ShowTime);
    }

    private void CloseBox()
    {
        NGUITools.SetActive(gameObject, false);
    }
}
