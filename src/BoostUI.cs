/*
 * Shows a timed two-part banner. OpenBoostUI activates the object and Show sets the role sprite,
 * slides leftGo in from x -600 and rightGo in from x 600 to the centre, then schedules Out two
 * seconds later. Out slides both parts back out and schedules CloseBoostUI, which deactivates the
 * object. isShow stops a second Show while the banner is up and a second Out after it has left.
 */
using UnityEngine;

public class BoostUI : MonoBehaviour {

    public UISprite roleSprite;
    public UnityEngine.GameObject leftGo;
    public UnityEngine.GameObject rightGo;

    private bool isShow = false;

    /// <summary>
    /// Length of each slide in seconds. Out waits this long before deactivating, so the object
    /// hides just as the slide-out ends.
    /// </summary>
    private float moveTime = 0.6f;

    private void Show(string roleSpriteName)
    {
        if (isShow)
        {
            return;
        }
        isShow = true;
        // A close still pending from the last slide-out would hide this show.
        CancelInvoke("CloseBoostUI");

        roleSprite.spriteName = roleSpriteName;
        roleSprite.MakePixelPerfect();
       
        leftGo.transform.localPosition = new Vector3(-600,0,0);
        iTween.MoveTo(leftGo, iTween.Hash("islocal", true, "x", 0, "time", moveTime));

        rightGo.transform.localPosition = new Vector3(600, 0, 0);
        iTween.MoveTo(rightGo, iTween.Hash("islocal", true, "x", 0, "time", moveTime));

        // Invoke looks the method up by its name string, so renaming Out would stop this call
        // without a compile error.
        Invoke("Out", 2f);
    }

    private void Out()
    {
        if (!isShow)
        {
            return;
        }

        isShow = false;

        // Both parts snap back to the centre first, so the slide-out starts from x 0 even if the
        // slide-in was still running.
        leftGo.transform.localPosition = new Vector3(0, 0, 0);
        iTween.MoveTo(leftGo, iTween.Hash("islocal", true, "x", -600, "time", moveTime));

        rightGo.transform.localPosition = new Vector3(0, 0, 0);
        iTween.MoveTo(rightGo, iTween.Hash("islocal", true, "x", 600, "time", moveTime));

        Invoke("CloseBoostUI", moveTime);
    }

    public void OpenBoostUI(string roleSpriteName)
    {
        gameObject.SetActive(true);

        Show(roleSpriteName);
    }

    public void CloseBoostUI()
    {
        gameObject.SetActive(false);
    }
}
