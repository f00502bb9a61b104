/*
 * Owns the boss-fight UI root. It loads its dialog the first time it is used, passes health
 * updates on to BossGamingUI, and runs the pre-fight tips panel. OpenBossStartTips pauses play,
 * slides the tips in and, after half a second, pulses the go label and sets IsWaitBossStart.
 * CloseBossStartTips slides the tips back, reopens the in-game main UI, resumes running and clears
 * the flag. Open and Close show or hide the gaming HUD.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossGamingUIMgr : MonoBehaviour
{
	private static BossGamingUIMgr instance;
	
	[SerializeField]
	private BossGamingUI mGamingUI;
	
	[SerializeField]
	private Transform BossTipsStartPos;
	
	[SerializeField]
	private GameObject mBossStartTips;
	
	[SerializeField]
	private UILabel mBossLabelGo;
	
	/// <summary>
	/// On first access the dialog is loaded through UIDialogMgr and its component is cached. Later
	/// accesses return the cached instance.
	/// </summary>
	public static BossGamingUIMgr Instance
	{
		get
		{
			if ( instance == null )
			{
				GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_BossGamingUIMgr);
				instance = obj.GetComponent<BossGamingUIMgr>();
			}
			return instance;
		}
	}
	
	public void UpdateBossBlood()
	{
		mGamingUI.UpdateBossBlood();
	}
	
	#region BossKillAll
	
	public void OpenBossStartTips()
	{
		NGUITools.SetActive(mBossStartTips,true);
		pauseGame();
		tweenUI();
	}
	
	private void tweenUI()
    {
        mBossStartTips.transform.localPosition = BossTipsStartPos.transform.localPosition;
        // Slides from the start marker to local x 0 in 0.5 seconds, the same time tweenTips waits
        // before it starts the pulse.
        iTween.MoveTo(mBossStartTips, iTween.Hash ("x", 0.0f, "time", 0.5f, "islocal", true));
        StartCoroutine(tweenTips());

    }

    IEnumerator tweenTips()
    {
        yield return new WaitForSeconds(0.5f);
        // The ping-pong loop keeps the label pulsing between its own scale and 1.2 times that
        // scale until another tween replaces it.
        iTween.ScaleTo(mBossLabelGo.gameObject, iTween.Hash("scale", Vector3.one * 1.2f, "looptype", iTween.LoopType.pingPong, "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine));
        GameController.SharedInstance.IsWaitBossStart = true;
    }

    void pauseGame()
    {
        GameController.SharedInstance.IsPaused = true;
        GamePlayer.SharedInstance.doPlayAnimation(GamePlayer.AnimType.kMyIdle, false, true, 0.1f);
        
    }

    void unDoPauseGame()
    {
        GameController.SharedInstance.IsPaused = false;
        GamePlayer.SharedInstance.doPlayAnimation(GamePlayer.AnimType.kMyRun, false, true, 0.1f);
        
    }

    public void CloseBossStartTips()
    {
        // The coroutine is started by method name, so this string must match CloseStartTips.
        StartCoroutine("CloseStartTips");
        
    }

    IEnumerator CloseStartTips()
    {
        iTween.MoveTo(mBossStartTips, iTween.Hash("x", BossTipsStartPos.transform.localPosition.x, "time", 0.2f, "islocal", true));

        // Waits for the 0.2 second slide-out before restoring the in-game UI and resuming play.
        yield return new WaitForSeconds(0.2f);

        IngameUIMgr.Instance.OpenIngameMainUI(true);

        unDoPauseGame();

        GameController.SharedInstance.IsWaitBossStart = false;
        NGUITools.SetActive(mBossStartTips,false);
    }

	#endregion
	
	public void Open(bool onlyOpenBlood = false)
	{
		NGUITools.SetActive(mGamingUI.gameObject,true);
		mGamingUI.ResetBlood();
		// With onlyOpenBlood true the corner panels stay hidden, leaving only the health bar.
		mGamingUI.SetTopActive(!onlyOpenBlood);
	}
	
	public void Close()
	{
		NGUITools.SetActive(mGamingUI.gameObject,false);
	}
}
