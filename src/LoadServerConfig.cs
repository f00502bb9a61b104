using System.Collections;
using UnityEngine;

/// <summary>
/// Loads the shop's item prices from the server once; bIsLoadServerItemPrice tells whether that
/// was done. The reply's data is a list of {item_id, price}: each price replaces the ItemData
/// price, and the shop rows are built again from it.
/// </summary>
public class LoadServerConfig : ISingleton<LoadServerConfig>
{
    public const string MSG_ITEM_PRICE_CONFIG = "common/itemPriceConfig";

    public static bool bIsLoadServerItemPrice = false;

    public void ReqServerItemPriceConfig()
    {
        Hashtable ht = new Hashtable();
        ht.Add("channel_id", SkyNet.getChannelId());
        ht.Add("plat_id", GlobalConfig.PlatformID);
        ht.Add("version", GlobalConfig.GetVersion());
        LoadingNetDataMgr.shareInstance().PostMessage(GlobalConfig.SERVER_URL + MSG_ITEM_PRICE_CONFIG, ItemPriceConfigReturn, ht);
    }

    private void ItemPriceConfigReturn(Hashtable ht)
    {
        if (ht == null || JSONTools.ReadInt(ht["error_code"]) != 0 || !(ht["data"] is ArrayList))
        {
            Debug.LogError("item price config: no answer from the server");
            return;
        }
        foreach (object row in (ArrayList)ht["data"])
        {
            Hashtable price = row as Hashtable;
            ItemData data;
            if (price != null && LoadConfigMgr.Instance.mDicItemData.TryGetValue(JSONTools.ReadInt(price["item_id"]), out data))
            {
                data.nPrice = System.Convert.ToSingle(price["price"], System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        bIsLoadServerItemPrice = true;
        PELRIMEXShopDataMgr.Instance.UpdateShopItemData();
        PELRIMEXShopMgr.Instance.UpdateShopMainUI();
    }
}
