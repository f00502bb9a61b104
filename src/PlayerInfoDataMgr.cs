using UnityEngine;

/// <summary>
/// The player's identity as sent to the server: device id, channel and name.
/// </summary>
public class PlayerInfoDataMgr
{
    public static string g_Udid = SystemInfo.deviceUniqueIdentifier;
    public static string g_ChannelId = SkyNet.getChannelId().ToString();
    public static string g_Player_name = string.Empty;
}
