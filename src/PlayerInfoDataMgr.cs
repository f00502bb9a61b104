using UnityEngine;

/// <summary>
/// The player's identity as sent to the server: device id, channel and the nickname from the save.
/// </summary>
public class PlayerInfoDataMgr
{
    public static string g_Udid = SystemInfo.deviceUniqueIdentifier;
    public static string g_ChannelId = SkyNet.getChannelId();

    public static string g_Player_name
    {
        get
        {
            return GameProfile.SharedInstance.Player.nickName;
        }
    }
}
