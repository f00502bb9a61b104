using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The super gift tab of the shop ("UI/SuperGiftMainUI"): one row per super gift that can still be
/// bought; a row opens the gift's panel.
/// </summary>
public class SuperGiftMainUI : MonoBehaviour
{
    public UIGrid mGrid;
    public GameObject mGiftItem;

    private List<GameObject> mItems = new List<GameObject>();

    public void Open()
    {
        gameObject.SetActive(true);
        foreach (GameObject old in mItems)
        {
            Destroy(old);
        }
        mItems.Clear();
        foreach (KeyValuePair<int, SuperGiftConfigData> gift in LoadConfigMgr.Instance.mDicSuperGiftData)
        {
            if (GameProfile.SharedInstance.BoughtEnoughSuperGiftTimes(gift.Key))
            {
                continue;
            }
            int awardId = gift.Value.nAwardID;
            GameObject item = NGUITools.AddChild(mGrid.gameObject, mGiftItem);
            item.name = "Gift" + awardId;
            item.SetActive(true);
            item.GetComponent<UILabel>().text = UIDialogMgr.Instance.GetGoodItemNameByTypeAndId(PrizeGoodsType.PrizeGoods_Item, awardId);
            UIEventListener.Get(item).onClick = go => PushGiftManager.Instance.canShowCurrentGiftId(awardId, false);
            mItems.Add(item);
        }
        mGrid.Reposition();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
