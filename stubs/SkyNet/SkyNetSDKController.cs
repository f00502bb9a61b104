// Stand-in for the SkyNet SDK's SkyNetSDKController: the object the SDK reports purchase results
// to. The game subscribes to its events; the results come one frame after SkyNet.PurchaseProduct.
using System.Collections;
using UnityEngine;

public class SkyNetSDKController : MonoBehaviour
{
    public static event System.Action<string> PurchaseSuccessEvent;
    public static event System.Action<string> PurchaseFailedEvent;

    static SkyNetSDKController mInstance;

    internal static SkyNetSDKController Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameObject("SkyNetSDKController").AddComponent<SkyNetSDKController>();
            }
            return mInstance;
        }
    }

    internal void AnswerNextFrame(string productId, bool paid)
    {
        StartCoroutine(Answer(productId, paid));
    }

    IEnumerator Answer(string productId, bool paid)
    {
        yield return null;
        if (paid)
        {
            if (PurchaseSuccessEvent != null) PurchaseSuccessEvent(productId);
        }
        else
        {
            if (PurchaseFailedEvent != null) PurchaseFailedEvent(productId);
        }
    }
}
