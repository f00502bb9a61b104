using System.Collections;

/// <summary>
/// Posts messages to the server at the url given at construction; the message path is appended to
/// it and the reply comes back through the shared data controller.
/// </summary>
public class RealNetwork : IMyNetwork
{
    private string mUrl;

    public RealNetwork(string url)
    {
        mUrl = url;
    }

    public void PostMessage(string path, DelegatePesponse callback, Hashtable para)
    {
        DatacontrollerMgr.shareInstance().PostMessage(mUrl + path, callback, para);
    }
}
