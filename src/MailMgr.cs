/// <summary>
/// Mail requests to the game server; ReqUID asks the account id for a device id.
/// </summary>
public class MailMgr : ISingleton<MailMgr>
{
    public void ReqUID(string udid, System.Action<string> onRecvUID)
    {
        throw new System.NotImplementedException();
    }
}
