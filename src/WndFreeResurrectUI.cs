/*
 * Plays the free-revive popup, which appears at the player's on-screen position, grows in, holds,
 * shrinks out, then returns control to the run and reports the fight as won. The steps chain
 * through iTween oncomplete callbacks, from FreeResurrectAnimation to FadeInFinsh to FadeOutFinsh,
 * taking about two seconds in all.
 */
using UnityEngine;

public class WndFreeResurrectUI : MonoBehaviour {

    public GameObject mFreeResurrectObj;

    public void OpenWndFreeResurrectUI()
    {
        gameObject.SetActive(true);
        FreeResurrectAnimation();

        IngameUIMgr.Instance.ClearGuidTipDate();
        IngameUIMgr.Instance.OpenGuidTipUI(7001, "备用饮料", "使用自备的超级药剂,立即补充50%的体力!");
    }

    public void CloseWndFreeResurrectUI()
    {
		gameObject.SetActive(false);
    }

    public bool GetIsActive()
    {
        return gameObject.active;
    }

    private void FreeResurrectAnimation()
    {
		// Maps the player's Bip01 bone from world space through the game camera to the screen,
		// then through the UI camera into UI world space; z is zeroed to keep the popup on the UI
		// plane.
		Transform player = AssetMgr.Instance.GetTransObj("Bip01", GamePlayer.SharedInstance.CachedTransform, false); 
		Vector3 posWorld = player.position;
		Vector3 posScreen = GameCamera.SharedInstance.mMainCamera.WorldToScreenPoint(posWorld);
		Vector3 posUI = UIDialogMgr.Instance.mUICamer.ScreenToWorldPoint(posScreen);
		posUI.z = 0;
        mFreeResurrectObj.transform.position = posUI;
        mFreeResurrectObj.transform.localScale = Vector3.one * 0.0001f;

        iTween.ScaleTo(mFreeResurrectObj, iTween.Hash(
              "scale", Vector3.one,
              "time", 0.5f,
              "easetype", iTween.EaseType.easeOutBack,
              "oncomplete", "FadeInFinsh",
              "oncompletetarget", gameObject));
    }

    private void FadeInFinsh()
    {
        iTween.ScaleTo(mFreeResurrectObj, iTween.Hash(
          "scale", Vector3.one * 0.0001f,
          "delay", 1f,
          "time", 0.5f,
          "easetype", iTween.EaseType.easeInBack,
          "oncomplete", "FadeOutFinsh",
          "oncompletetarget", gameObject));
    }

    private void FadeOutFinsh()
    {
        // The success effect uses the popup's position, read before the window is closed.
        IngameUIMgr.Instance.OpenIngameMainUI(false);
        IngameUIMgr.Instance.ControlCollider(true);
        IngameUIMgr.Instance.ShowReurrectSuccessEffect(mFreeResurrectObj.transform.position, false);
        CloseWndFreeResurrectUI();
        GamePlayer.SharedInstance.FightSuccess();
    }
}
