using System.Collections;

/// <summary>
/// A way of posting a message (path plus fields) to the game server.
/// </summary>
public interface IMyNetwork
{
    void PostMessage(string path, DelegatePesponse callback, Hashtable para);
}
