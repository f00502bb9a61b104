/*
 * Sends a gift claim to the giveGifts activity endpoint on SERVER_URL, posting the device
 * identifier, game version, channel id, platform id and the given prize id as one form table.
 */
using System;
using System.Collections;
using UnityEngine;
public class GiveGiftsManager
{
	private static string PushGift_Url = GlobalConfig.SERVER_URL + "activity/giveGifts";
	public static void UpLoadGiftData(int giftId)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("uid", SystemInfo.deviceUniqueIdentifier);
		hashtable.Add("version", GlobalConfig.GetVersion());
		hashtable.Add("channel_id", SkyNet.getChannelId());
		hashtable.Add("plat_id", GlobalConfig.PlatformID);
		hashtable.Add("prize_id", giftId);
		LoadingNetDataMgr.shareInstance().PostMessage(GiveGiftsManager.PushGift_Url, null, hashtable);
	}
}
