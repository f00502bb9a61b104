using System.Collections.Generic;

/// <summary>
/// First-buy gifts of the shop rows: asks the server which were bought and reports a purchase.
/// </summary>
public class FirstBuyManager
{
    public static FirstBuyManager s_Instance = new FirstBuyManager();

    public void ReqGiftState(System.Action<List<FirstBuyAwardData>> callBack)
    {
        throw new System.NotImplementedException();
    }

    public void OnSuccess(int prizeId)
    {
        throw new System.NotImplementedException();
    }
}
