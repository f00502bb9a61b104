/*
 * Each enable restarts a two-second timer at full scale and stops any running iTween; the object
 * then shrinks over half a second and deactivates itself.
 */
using UnityEngine;

public class IngameTipAnimation : MonoBehaviour 
{
    void OnEnable()
    {
        // Cancelling first stops a re-enable within two seconds from firing early.
        if (IsInvoking("FadeOut"))
        {
            CancelInvoke("FadeOut");
        }
        Invoke("FadeOut", 2.0f);

        transform.localScale = Vector3.one;
        iTween.Stop(gameObject);
    }

    void FadeOut()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 0.0001f,
            "looptype", iTween.LoopType.none,
            "time", 0.5f,
            "easetype", iTween.EaseType.easeInOutBack,
            "oncomplete", "Close",
            "oncompletetarget", gameObject));
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
}
