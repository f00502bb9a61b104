/*
 * Posts channel, platform, user id and version to the announcement endpoint. The reply callback
 * checks the answer and opens the text window with its title and content. The window is loaded on
 * the first good reply and reused after that.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the game's announcement: asks the server for it and opens the text window with its title
/// and content. Without a reply nothing opens.
/// </summary>
public class AnnouncementManager : ISingleton<AnnouncementManager>
{
    /// <summary>
    /// Built once per instance from GlobalConfig.SERVER_URL.
    /// </summary>
    private string Announcement_Url = GlobalConfig.SERVER_URL + "common/announcement";

    private AnnouncementTextWindow mTextWindow;

    public void showAnnouncementWindow()
    {
        Hashtable ht = new Hashtable();
        ht.Add("channel_id", SkyNet.getChannelId());
        ht.Add("plat_id", GlobalConfig.PlatformID);
        ht.Add("uid", PlayerInfoDataMgr.g_Udid);
        ht.Add("version", GlobalConfig.GetVersion());
        LoadingNetDataMgr.shareInstance().PostMessage(Announcement_Url, DelegateAnnouncementData, ht);
    }

    void DelegateAnnouncementData(Hashtable ht)
    {
        // A null reply, a nonzero error_code or a data field that is not a Hashtable only logs, so
        // no window opens.
        if (ht == null || JSONTools.ReadInt(ht["error_code"]) != 0 || !(ht["data"] is Hashtable))
        {
            Debug.LogError("got no announcement from server");
            return;
        }
        Hashtable data = (Hashtable)ht["data"];
        if (mTextWindow == null)
        {
            mTextWindow = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_AnnouncementTextWindow).GetComponent<AnnouncementTextWindow>();
        }
        mTextWindow.Open(JSONTools.ReadString(data["title"]), JSONTools.ReadString(data["content"]));
    }
}
