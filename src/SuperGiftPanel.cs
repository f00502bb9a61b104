/*
 * Derived panels call Show with an award id and callbacks, and the buy and reward steps read that
 * id again later. The buy button looks up the gift's store product in the item config and waits on
 * SkyNet's success and failure events. On success, each prize is credited, and every super gift
 * row with that award id gets its bought count raised. The purchase is then uploaded and saved,
 * the money display is refreshed, the panel is hidden and onBought runs. Both handlers unhook
 * themselves on either reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the gift panels: shows one super gift (its name, goods and buy button) and buys it
/// through SkyNet. A paid gift credits its goods (Config/PrizeShowData under the gift's award id),
/// counts as bought, is reported to the server and saved.
/// </summary>
public class SuperGiftPanel : MonoBehaviour
{
    public UILabel mTitleLabel;
    public UILabel mGoodsLabel;
    public UILabel mBuyLabel;
    public GameObject mBuyBtn;
    public GameObject mCloseBtn;

    /// <summary>
    /// Set by Show; the buy handlers read it when the SkyNet reply arrives, so it names the gift on
    /// screen at that moment.
    /// </summary>
    private int mAwardId;
    private Action mOnClose;
    private Action mOnBought;

    void Awake()
    {
        UIEventListener.Get(mBuyBtn).onClick += OnClickBuyBtn;
        UIEventListener.Get(mCloseBtn).onClick += OnClickCloseBtn;
    }

    /// <summary>
    /// onClose runs when the player closes the panel, onBought after a paid purchase.
    /// </summary>
    protected void Show(int awardId, Action onClose, Action onBought)
    {
        mAwardId = awardId;
        mOnClose = onClose;
        mOnBought = onBought;
        mTitleLabel.text = UIDialogMgr.Instance.GetGoodItemNameByTypeAndId(PrizeGoodsType.PrizeGoods_Item, awardId);
        List<string> goods = new List<string>();
        List<PrizeShowData> prizes = PrizeDataMgrMgr.Instance.GetPrizeInfo(awardId);
        if (prizes != null)
        {
            foreach (PrizeShowData prize in prizes)
            {
                // Each prize shows as its name, "x" and its count, so 50 of an item reads
                // "Namex50"; the prizes are then joined by spaces.
                goods.Add(UIDialogMgr.Instance.GetGoodItemNameByTypeAndId(prize.eGoodsType, prize.nGoodsId) + "x" + prize.nGoodsNum);
            }
        }
        mGoodsLabel.text = string.Join(" ", goods.ToArray());
        mBuyLabel.text = PushGiftManager.Instance.GetBuyButtonTitle(awardId);
        NGUITools.SetActive(gameObject, true);
    }

    void OnClickBuyBtn(GameObject go)
    {
        ItemData data;
        // An award id missing from the item config has no store product, so nothing is bought and
        // only the error is logged.
        if (!LoadConfigMgr.Instance.mDicItemData.TryGetValue(mAwardId, out data))
        {
            Debug.LogError("no item for gift " + mAwardId);
            return;
        }
        // Hooked just before the purchase starts, so the reply reaches this panel.
        SkyNetSDKController.PurchaseSuccessEvent += OnBuySuccess;
        SkyNetSDKController.PurchaseFailedEvent += OnBuyFailed;
        SkyNet.PurchaseProduct(data.sSDKShopItemID);
    }

    void OnBuySuccess(string productsId)
    {
        SkyNetSDKController.PurchaseSuccessEvent -= OnBuySuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnBuyFailed;
        PlayerStats player = GameProfile.SharedInstance.Player;
        List<PrizeShowData> prizes = PrizeDataMgrMgr.Instance.GetPrizeInfo(mAwardId);
        if (prizes != null)
        {
            foreach (PrizeShowData prize in prizes)
            {
                // The product id is passed along with each credited item.
                player.CommonAddAwardItem(prize.eGoodsType, prize.nGoodsId, prize.nGoodsNum, productsId);
            }
        }
        // Every super gift row whose award id matches counts the purchase, so two rows that share
        // an id both go up.
        foreach (KeyValuePair<int, SuperGiftConfigData> gift in LoadConfigMgr.Instance.mDicSuperGiftData)
        {
            if (gift.Value.nAwardID == mAwardId)
            {
                GameProfile.SharedInstance.AddSuperGiftBoughtTime(gift.Key);
            }
        }
        GiveGiftsManager.UpLoadGiftData(mAwardId);
        // Saving comes after the crediting and the bought counts, so the save holds both.
        GameProfile.SharedInstance.Serialize();
        WndCharacterSelectUIMgr.Instance.UpdataCharMoney();
        NGUITools.SetActive(gameObject, false);
        if (mOnBought != null)
        {
            mOnBought();
        }
    }

    void OnBuyFailed(string productsId)
    {
        // A failed purchase only unhooks the handlers: the panel stays open and no callback runs.
        SkyNetSDKController.PurchaseSuccessEvent -= OnBuySuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnBuyFailed;
    }

    void OnClickCloseBtn(GameObject go)
    {
        NGUITools.SetActive(gameObject, false);
        if (mOnClose != null)
        {
            mOnClose();
        }
    }
}
