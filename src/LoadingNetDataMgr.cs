using UnityEngine;
using System.Collections;

/// <summary>
/// Posts the data requests made while loading (gifts, character list); they go through the same
/// data controller as every other message.
/// </summary>
public class LoadingNetDataMgr
{
    private static LoadingNetDataMgr mInstance = null;

    public static LoadingNetDataMgr shareInstance()
    {
        if (mInstance == null)
        {
            mInstance = new LoadingNetDataMgr();
        }
        return mInstance;
    }

    public void PostMessage(string url, DelegatePesponse callback, Hashtable para)
    {
        DatacontrollerMgr.shareInstance().PostMessage(url, callback, para);
    }
}
