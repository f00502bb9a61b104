/*
 * Fetches the shop rows' first-buy gift list, converts each row to FirstBuyAwardData and caches it
 * in mAwardDataList before handing it to the callback. OnSuccess reads only that cached list, so a
 * purchase is credited only after ReqGiftState has answered. Both requests carry the fields built
 * by NewRequest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// First-buy gifts of the shop rows: asks the server which were bought and reports a purchase.
/// The gift list is {prize_id, is_bought, items: [{goodstype, goodsid, goodsnum}]}, the coin rows'
/// gifts first, then the diamond rows'. OnSuccess credits the gift's goods and tells the server.
/// </summary>
public class FirstBuyManager
{
    public const string MSG_GIFT_STATE = "activity/firstBuyGifts";
    public const string MSG_GIFT_BOUGHT = "activity/firstBuyGiftBought";

    public static FirstBuyManager s_Instance = new FirstBuyManager();

    private List<FirstBuyAwardData> mAwardDataList;

    public void ReqGiftState(System.Action<List<FirstBuyAwardData>> callBack)
    {
        LoadingNetDataMgr.shareInstance().PostMessage(GlobalConfig.SERVER_URL + MSG_GIFT_STATE, ht =>
        {
            // A null answer, a nonzero error_code or non-list data leaves the earlier list in
            // place and skips the callback.
            if (ht == null || JSONTools.ReadInt(ht["error_code"]) != 0 || !(ht["data"] is ArrayList))
            {
                Debug.LogError("first-buy gifts: no answer from the server");
                return;
            }
            // A fresh list replaces the old one, so a repeated request never adds duplicate rows.
            mAwardDataList = new List<FirstBuyAwardData>();
            foreach (object row in (ArrayList)ht["data"])
            {
                Hashtable gift = (Hashtable)row;
                FirstBuyAwardData data = new FirstBuyAwardData();
                data.prizeId = JSONTools.ReadInt(gift["prize_id"]);
                data.isBought = JSONTools.ReadInt(gift["is_bought"]) != 0;
                data.items = (List<FirstBuyAwardItem>)JSONReader.ConvertValue(gift["items"], typeof(List<FirstBuyAwardItem>), null);
                mAwardDataList.Add(data);
            }
            if (callBack != null)
            {
                callBack(mAwardDataList);
            }
        }, NewRequest());
    }

    public void OnSuccess(int prizeId)
    {
        // A null list, an unknown prize id or an already bought gift returns without crediting
        // anything.
        FirstBuyAwardData data = mAwardDataList == null ? null : mAwardDataList.Find(gift => gift.prizeId == prizeId);
        if (data == null || data.isBought)
        {
            return;
        }
        // Marking the gift first makes a repeated call with the same id return at the check above,
        // so its goods are credited once per loaded list.
        data.isBought = true;
        foreach (FirstBuyAwardItem item in data.items)
        {
            GameProfile.SharedInstance.Player.CommonAddAwardItem((PrizeGoodsType)item.goodstype, item.goodsid, item.goodsnum, string.Empty);
        }
        Hashtable ht = NewRequest();
        ht.Add("prize_id", prizeId);
        // With a null callback the server's reply is not read; the gift is already marked and
        // credited locally.
        LoadingNetDataMgr.shareInstance().PostMessage(GlobalConfig.SERVER_URL + MSG_GIFT_BOUGHT, null, ht);
    }

    private Hashtable NewRequest()
    {
        Hashtable ht = new Hashtable();
        ht.Add("uid", SystemInfo.deviceUniqueIdentifier);
        ht.Add("channel_id", SkyNet.getChannelId());
        ht.Add("plat_id", GlobalConfig.PlatformID);
        ht.Add("version", GlobalConfig.GetVersion());
        return ht;
    }
}
