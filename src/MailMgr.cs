using System.Collections;
using UnityEngine;

/// <summary>
/// Mail requests to the game server; ReqUID asks the account id for a device id. The id the server
/// hands out is kept in the profile (serverUID), so it is asked once per device.
/// </summary>
public class MailMgr : ISingleton<MailMgr>
{
    private const string MSG_REQ_UID = "user/getUid";

    private IMyNetwork net = new RealNetwork(GlobalConfig.SERVER_URL);
    private System.Action<string> mOnRecvUID;

    public void ReqUID(string udid, System.Action<string> onRecvUID)
    {
        mOnRecvUID = onRecvUID;
        Hashtable para = new Hashtable();
        para.Add("udid", udid);
        para.Add("channel_id", PlayerInfoDataMgr.g_ChannelId);
        para.Add("plat_id", GlobalConfig.PlatformID);
        net.PostMessage(MSG_REQ_UID, ReqUIDBack, para);
    }

    private void ReqUIDBack(Hashtable ht)
    {
        if (ht == null || JSONTools.ReadInt(ht["error_code"]) != 0 || !(ht["data"] is Hashtable))
        {
            Debug.LogError("ReqUID failed");
            return;
        }
        string serverUID = JSONTools.ReadString(((Hashtable)ht["data"])["uid"]);
        GameProfile.SharedInstance.serverUID = serverUID;
        GameProfile.SharedInstance.Serialize();
        if (mOnRecvUID != null)
        {
            mOnRecvUID(serverUID);
        }
    }
}
