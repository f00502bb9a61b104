/*
 * Shows the level's start briefing. Open pauses the game and records the panel's local x. It fills
 * up to targetItems.Length task lines and the title from config, slides the panel to local x 0
 * and, after half a second, pulses the tip label and raises GameController.IsWaitLevelStart. Close
 * clears tutorial guide state and reverses this: it slides back to the recorded x, then opens the
 * main HUD and target progress, resumes running and deactivates the panel.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LitJson;

public class LevelStartTipUI : MonoBehaviour {

    public GameObject TipsLabelGo;

    public UILabel TitleLabel;

    public UILabel[] targetItems;

    private float originalx = 0;

    int nLevelId;

    public void Open()
    {
        if (!gameObject.activeSelf)
            NGUITools.SetActive(gameObject, true);

        originalx = transform.localPosition.x;       
        pauseGame();
        updateUI();
    }

    public void Close()
    {     
        IngameUIMgr.Instance.mTurorialUI.ClearGuidStats();

        // A held touch must not close the tip again on the next frames.
        GameController.SharedInstance.IsWaitLevelStart = false;
        // tweenTips, started by Open, sets IsWaitLevelStart true after 0.5 s; if Close comes
        // sooner, fadeOutUI finishes later and clears the flag again at its end.
        StartCoroutine(fadeOutUI());
    }

    private void updateUI()
    {
        nLevelId = GameLevelMgr.SharedInstance.LevelToPlay;        

        int nLevelItemIndex = 0;
        // Indexing the task dictionary by level throws KeyNotFoundException when the level has no
        // entry; tasks beyond the label count are still iterated but not shown.
        foreach (KeyValuePair<int, LevelTaskConfigData> pkt in LoadConfigMgr.Instance.mDicLevelTaskConfigData[nLevelId])
        {
            if (nLevelItemIndex < targetItems.Length) //最多显示3行目标文字
            {
                if (pkt.Value.taskType == (int)eMainTaskType.kFBTaskType_GainLetter)
                {
                    //找出字母字符
                    int letterIndex = int.Parse(pkt.Value.completeCondition);
                    LetterNameConfigData config = null;

                    // For letter tasks, completeCondition must be an integer letter id or
                    // int.Parse throws. A missing letter config logs and returns from updateUI,
                    // which skips the label hiding, the title, the slide-in and tweenTips, so
                    // IsWaitLevelStart is not raised.
                    if (!LoadConfigMgr.Instance.mDicLetterNameConfigData.TryGetValue(letterIndex, out config))
                    {
                        Debug.LogError("not find fubenTaskTypeID = " + letterIndex);
                        return;
                    }

                    string letterName = config.strLetterName;
                    // Wraps the letter name in NGUI colour tags so it renders yellow; Replace
                    // highlights every occurrence in lastWord.
                    string temp = pkt.Value.lastWord.Replace(letterName, "[ffff00] " + letterName + " [-]");

                    targetItems[nLevelItemIndex].text = "·" + temp;
                }
                else
                {                 
                    // The same highlighting is applied to the raw condition text: lastWord "Run
                    // 500m" with condition "500" becomes "·Run [ffff00] 500 [-]m" once the bullet
                    // is added.
                    string temp = pkt.Value.lastWord.Replace(pkt.Value.completeCondition, "[ffff00] " + pkt.Value.completeCondition + " [-]");
                    targetItems[nLevelItemIndex].text = "·" + temp;

                    if (pkt.Value.taskType == (int)eMainTaskType.kFBTaskType_StayTime) //奔跑时间
                    {                       
                        GameController.SharedInstance.LevelLimitedTime = 0;                       
                    }
                }

                 if (!targetItems[nLevelItemIndex].gameObject.activeSelf)
                    {
                        targetItems[nLevelItemIndex].gameObject.SetActive(true);
                    }

                nLevelItemIndex++;
            }
        }

        //隐藏不需要显示的目标text
        for (int i = nLevelItemIndex; i < targetItems.Length; i++)
        {
            targetItems[i].gameObject.SetActive(false);
        }

        FubenConfigData outConfig = null;
        LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(nLevelId, out outConfig);
        if (outConfig != null)
        {
            TitleLabel.text = outConfig.strFbName;
        }
        
        // gui tween move in
        iTween.MoveTo(gameObject, iTween.Hash("x", 0f, "time", .5f, "islocal", true));

        StartCoroutine(tweenTips());
    }

    private IEnumerator tweenTips()
    {
        yield return new WaitForSeconds(0.5f);

        // this tween-ing lie tips things
        iTween.ScaleTo(TipsLabelGo, iTween.Hash("scale", Vector3.one * 1.2f, "looptype", iTween.LoopType.pingPong, "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine));

        GameController.SharedInstance.IsWaitLevelStart = true;
    }

    private IEnumerator fadeOutUI()
    {
        // gui tween move out
        iTween.MoveTo(gameObject, iTween.Hash("x", originalx, "time", 0.5f, "islocal", true));

        yield return new WaitForSeconds(0.5f);

        // The HUD and target progress open only after the 0.5 s exit slide, and OpenIngameMainUI
        // runs with its default of resetting skill button data.
        IngameUIMgr.Instance.OpenIngameMainUI();

        IngameUIMgr.Instance.OpenTargetProgressUI(nLevelId);

        unDoPauseGame();

        GameController.SharedInstance.IsWaitLevelStart = false;

        // Deactivating the panel also stops any coroutine still running on this object, including
        // a pending tweenTips.
        NGUITools.SetActive(gameObject, false);
    }

    private void pauseGame()
    {
        GameController.SharedInstance.IsPaused = true;
        GamePlayer.SharedInstance.doPlayAnimation(GamePlayer.AnimType.kMyIdle, false, true, 0.1f);
    }

    private void unDoPauseGame()
    {
        GameController.SharedInstance.IsPaused = false;
        GamePlayer.SharedInstance.doPlayAnimation(GamePlayer.AnimType.kMyRun, false, true, 0.1f);
    }


}
