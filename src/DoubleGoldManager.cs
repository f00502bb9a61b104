using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The double gold event: while openRate is above 1, run coins are multiplied by it. The server
/// sends a GoldDoubleItem: open_rate and the hours it holds in open_time_slot ("start-end" hours,
/// ';' between slots); outside those hours openRate is 1.
/// </summary>
public class DoubleGoldManager : ISingleton<DoubleGoldManager>
{
    public const string MSG_GOLD_DOUBLE = "activity/getGoldDouble";

    private GoldDoubleItem mGoldDouble;

    public float openRate
    {
        get { return IsInTimeSlot(DateTime.Now.Hour) ? mGoldDouble.open_rate : 1f; }
    }

    public bool IsDoubleGoldState()
    {
        return openRate > 1f;
    }

    public void DownloadNow()
    {
        Hashtable ht = new Hashtable();
        ht.Add("uid", SystemInfo.deviceUniqueIdentifier);
        ht.Add("channel_id", SkyNet.getChannelId());
        ht.Add("plat_id", GlobalConfig.PlatformID);
        ht.Add("version", GlobalConfig.GetVersion());
        LoadingNetDataMgr.shareInstance().PostMessage(GlobalConfig.SERVER_URL + MSG_GOLD_DOUBLE, GoldDoubleReturn, ht);
    }

    public void GoldDoubleReturn(Hashtable ht)
    {
        if (ht == null || JSONTools.ReadInt(ht["error_code"]) != 0 || !(ht["data"] is Hashtable))
        {
            Debug.LogError("gold double: no answer from the server");
            return;
        }
        mGoldDouble = new JSONReader().GetObjectFromHashtableWithType((Hashtable)ht["data"], typeof(GoldDoubleItem)) as GoldDoubleItem;
    }

    private bool IsInTimeSlot(int hour)
    {
        if (mGoldDouble == null || string.IsNullOrEmpty(mGoldDouble.open_time_slot))
        {
            return false;
        }
        foreach (string slot in mGoldDouble.open_time_slot.Split(';'))
        {
            string[] hours = slot.Split('-');
            if (hours.Length == 2 && hour >= JSONTools.ReadInt(hours[0]) && hour < JSONTools.ReadInt(hours[1]))
            {
                return true;
            }
        }
        return false;
    }
}
