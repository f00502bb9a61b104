// Stand-in for the SkyNet billing and operator SDK. There is no store here: PurchaseProduct
// answers "not paid" on the next frame through SkyNetSDKController.PurchaseFailedEvent. Only a
// test may make a purchase succeed, by calling SetNextPurchaseResultForTest(true) before it; the
// host never does. Operator and channel queries answer as a build without an operator would.
using System.Collections;
using UnityEngine;

public static class SkyNet
{
    static bool mNextPurchasePaid = false;

    /// <summary>
    /// For tests only: the next PurchaseProduct answers paid (true) or not paid (false). Applies
    /// to one purchase; later ones answer not paid again.
    /// </summary>
    public static void SetNextPurchaseResultForTest(bool paid)
    {
        mNextPurchasePaid = paid;
    }

    public static void PurchaseProduct(string productId)
    {
        bool paid = mNextPurchasePaid;
        mNextPurchasePaid = false;
        Debug.Log("SkyNet.PurchaseProduct " + productId + (paid ? " (paid by the test)" : " (no store: not paid)"));
        SkyNetSDKController.Instance.AnswerNextFrame(productId, paid);
    }

    public static bool IsOperatorVersion()
    {
        return false;
    }

    /// <summary>
    /// The SDK's exit dialog; nothing to show here.
    /// </summary>
    public static void ShowExit()
    {
        Debug.Log("SkyNet.ShowExit");
    }

    public static void SkyNetDebugLog(string message)
    {
        Debug.Log("SkyNet: " + message);
    }

    /// <summary>
    /// The distribution channel; "0" for a build outside any channel.
    /// </summary>
    public static string getChannelId()
    {
        return "0";
    }

    /// <summary>
    /// The operator's "key:value,key:value" settings; none here.
    /// </summary>
    public static string getGameGlobalConfig()
    {
        return "";
    }

    /// <summary>
    /// The SIM card's operator type; 0 here (3 and -1 are the values the game treats specially).
    /// </summary>
    public static int getSimCardType()
    {
        return 0;
    }
}
