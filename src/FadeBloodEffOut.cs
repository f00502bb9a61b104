/*
 * Hides its object 2 seconds after each enable. Re-enabling cancels any pending close, so the
 * timer starts over.
 */
using UnityEngine;

public class FadeBloodEffOut : MonoBehaviour {

    void OnEnable()
    {
        if (IsInvoking("Close"))
        {
            CancelInvoke("Close");
        }
        Invoke("Close", 2f);
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
}
