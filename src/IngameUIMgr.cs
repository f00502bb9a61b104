/*
 * Acts as the single entry point that gameplay code uses to drive the in-run HUD. Instance loads
 * the in-game dialog once and keeps its IngameUIMgr component, and the other members forward to
 * the serialized child UIs. Most forwarders check their child reference first, so an unassigned
 * child turns the call into a no-op rather than an exception. OpenIngameMainUI and
 * CloseIngameMainUI are the composite steps that bring up or tear down the main HUD together with
 * the PVP, boss, progress, skill-button and drop-coin pieces; the rest mostly touch one or two
 * children each.
 */
using UnityEngine;

public class IngameUIMgr : MonoBehaviour
{

    /// <summary>
    /// Cached component found on the loaded in-game dialog; it stays null until Instance is first
    /// read.
    /// </summary>
    private static IngameUIMgr instance;
    public static IngameUIMgr Instance
    {
        get
        {
            // Unity's overloaded == also reports a destroyed object as null, so if the dialog was
            // destroyed, the next read loads it again and rebinds.
            if (instance == null)
            {
                // The loaded dialog root must carry an IngameUIMgr component; otherwise
                // GetComponent returns null, instance stays null, and each later read tries to
                // load again.
                GameObject gui = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndIngameMgr);
                instance = gui.GetComponent<IngameUIMgr>();
            }  
            return instance;
        }
    }

    /// <summary>
    /// ChildUI
    /// </summary>
    /// 
    public IngameMainUI mIngameMainUI;

    /// <summary>
    /// 目标总进度UI
    /// </summary>
    public TargetProgressUI mTargetProgressUI;

    /// <summary>
    /// 连击UI
    /// </summary>
    public ComboMainUI mComboMainUI;

    /// <summary>
    /// 教程提示UI
    /// </summary>
    public TutorialUI mTurorialUI;

    /// <summary>
    /// new 关卡开始时的说明
    /// </summary>
    public LevelStartTipUI mLevelStartTipUI;

    /// <summary>
    /// new UI提示（这货可主动显示和隐藏）
    /// </summary>
    public GuidTipUI mGuidTipUI;

    public BoostUI mBoostUI;

    public void OpenTutorialUI(TouchDirection dir)
    {
        if (mTurorialUI != null)
        {
            mTurorialUI.OpenTutorialUI(dir);
        }
    }
    public void CloseTutorialUI()
    {
        if (mTurorialUI != null)
        {
            mTurorialUI.CommCloseUI();
        }
    }
    public void UpdateComboMainUI(string str = "")
    {
        // The implicit bool test fails for both unassigned and destroyed components, and
        // activeInHierarchy skips the update while the combo panel or any parent is hidden, so
        // text pushed while hidden is dropped rather than queued.
        if (mComboMainUI && mComboMainUI.gameObject.activeInHierarchy)
        {
            mComboMainUI.UpdateComboMainUI(str);
        }            
    }
    public void CloseComboMainUI()
    {
        if (mComboMainUI)
        {
            mComboMainUI.CloseComboUI();
        }
    }
    public void OpenTargetProgressUI(int nLevelId)
    {
        if (mTargetProgressUI != null)
        {
            // Both bars are opened for the same level: first the target summary, then the level's
            // run-distance bar.
            mTargetProgressUI.OpenTargetProgressUI(nLevelId);
            mTargetProgressUI.OpenLevelRunProgressUI(nLevelId);
        }
    }
    public void OpenEndlessProgressUI()
    {
        if (mTargetProgressUI != null)
        {
            mTargetProgressUI.OpenEndlessDistanceAwardUI();
        }
    }    
    public void CloseTargetProgressUI()
    {
        if (mTargetProgressUI != null)
        {
            mTargetProgressUI.CloseTargetProgressUI();
        }
    }
    public void CloseLevelRunProgressBar()
    {
        if (mTargetProgressUI != null)
        {
            mTargetProgressUI.CloseLevelRunProgressUI();
        }
    }
    public void OpenLevelStartTipUI()
    {
        if (mLevelStartTipUI != null)
        {
            mLevelStartTipUI.Open();
        }
    } 
    public void CloseLevelStartTipUI()
    {
        if (mLevelStartTipUI != null)
        {
            mLevelStartTipUI.Close();
        }
    }
    /// <summary>
    /// isResetSkillBtnDate goes straight to SkillBtnMgr.OpenIngameBtnMainUI; it defaults to true,
    /// which is what LevelStartTipUI relies on when it calls this without arguments.
    /// </summary>
    public void OpenIngameMainUI(bool isResetSkillBtnDate = true)
    {

        if (mIngameMainUI != null)
        {
            mIngameMainUI.OpenIngameMainUI ();
        }

        // The PVP and boss overlays are opened only when the player or game mode calls for them,
        // whereas the closing path shuts the boss UI in every mode.
        if (GamePlayer.SharedInstance.mIsPVP)
            PVPPlayUI.Instance.Open();

        if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss)
            BossGamingUIMgr.Instance.Open(false);

        // Called on every open regardless of mode, so the endless distance-award display is always
        // requested along with the main HUD.
        OpenEndlessProgressUI();

        SkillBtnMgr.Instance.OpenIngameBtnMainUI(isResetSkillBtnDate);        
    }
    public void OpenAwardSceneUI()
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.OpenAwardSceneUI();
        }
    }
    /// <summary>
    /// Tears down what OpenIngameMainUI brought up, plus the level run bar, the blood warning and
    /// the drop-coin counter; it has no PVP step, so PVPPlayUI is not closed here.
    /// </summary>
    public void CloseIngameMainUI()
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.CloseIngameMainUI();
        }

        BossGamingUIMgr.Instance.Close ();

        // These go through this class's own guarded close methods, so missing progress or main UI
        // children are skipped.
        CloseTargetProgressUI();
        CloseLevelRunProgressBar();
        CloseBloodTipEffect();

        SkillBtnMgr.Instance.CloseIngameBtnMainUI();
        CloseDropInGameUI();
    }

    public void ShowPropEffectsUI(ePropFuctionType funcType, PrizeGoodsType goodsType, int goodsID, float countDownTime)
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.ShowPropEffectsUI(funcType, goodsType, goodsID, countDownTime);
        }
    }
    public void HidePropEffectsUI()
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.HidePropEffectsUI();
        }
    }
    public void SetWaitGameCountDown(int number)
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.SetWaitGameCountDown(number);
        }
    }
    public void SetUIPauseGameState(bool isPause)
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.SetUIPauseGameState(isPause);
        }
    }  

    public void SetCoin(int coin)
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.SetCoin(coin);
        }
    }
    public void SetScore(int score)
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.SetScore(score);
        }
    }
    public void UpdataPlayerBlood()
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.UpdataPlayerBlood();
        }
    }
    /// <summary>
    /// Raises the low-blood warning in two places, each guarded separately: the main HUD effect and
    /// the guide tip's run-out message; CloseBloodTipEffect undoes both.
    /// </summary>
    public void ShowBloodTipEffect()
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.ShowBloodTipEff();
        }

        if (mGuidTipUI != null)
            mGuidTipUI.BloodRunOutTip();
    }
    public void CloseBloodTipEffect()
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.CloseBloodTipEff();
        }

        if (mGuidTipUI != null)
            mGuidTipUI.CloseBloodRunOutTip();
    }
    public void UpdataPickDropItemNum()
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.UpdataPickDropItemNum();
        }
    }
    public void UpdataCatchEnemyUI()
    {
    }
    public void PauseGame()
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.PauseGame();
        }
    }
    public void UnPauseGame()
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.UnPauseGame();
        }
    }
    public void SetTipTrack(eAppearObject apearObj)
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.SetTipTrack(apearObj);
        }
    }
    public void FadeOutTipTrack()
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.FadeOutTipTrack();
        }
    }    
    /// <summary>
    /// 清理检测UI，主要是为了监听boost用
    /// </summary>
    public void ResetData()
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.ResetData();
        }
    }

    public void UpdateSkillSlotsProcess(float progressValue)
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.UpdateSkillSlotsProcess(progressValue);
        }
    }

    public void UpdateSpellsBtnUI(bool isCanTrigger)
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.UpdateSpellsBtnUI(isCanTrigger);
        }
    }
    //刷新特定道具的对应数值
    public void ResetSpellsData(BonusItemType specificType)
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.ResetSpellsData(specificType);
        }
    }

    public void PVP_SetEnemyScore(int nScore)
    {
        if (mIngameMainUI != null)
            mIngameMainUI.PVP_SetEnemyScore(nScore);
    }

    public void PVP_SetEnemyIcon(int nEnemy)
    {
        if (mIngameMainUI != null)
            mIngameMainUI.PVP_SetEnemyIcon(nEnemy);
    }

    public void ControlCollider(bool isCanCollider)
    {
        if (mIngameMainUI != null)
        {
            mIngameMainUI.ControlCollider(isCanCollider);
        }
    }


    public void ShowReurrectSuccessEffect(Vector3 pos,bool isCalculate = true)
    {
        if (mIngameMainUI != null)
        {
            Instance.mIngameMainUI.OnShowShoeEffect(pos, isCalculate);
        }
    }

    public void OpenGuidTipUI(int itemID,string strName,string strTip)
    {
        // Guide tips take an item id, a display name and tip text; when mGuidTipUI is unassigned,
        // the guide-tip parts of the methods here do nothing.
        if (mGuidTipUI != null)
            mGuidTipUI.OpenGuidTipUI(itemID, strName, strTip);
    }

    public void OpenSpecialTipUI(eSpecialTip state)
    {
        if (mGuidTipUI != null)
            mGuidTipUI.OpenSpecialTipUI(state);
    }    

    /// <summary>
    /// PVP模式下,暂时不显示玩家技能按钮.
    /// </summary>
    /// <param name="bIsShow"></param>
    public void IsShowSkillBtn(bool bIsShow)
    {
        if (mIngameMainUI != null)
        {
            // Forwards to IsShowSpellsBtn on the main HUD; the SkillBtnMgr used by the open and
            // close paths is not involved.
            mIngameMainUI.IsShowSpellsBtn(bIsShow);
        }        
    }
    public void CloseTipsUI()
    {
        if(mGuidTipUI != null)  
        mGuidTipUI.CloseTipUI();
    }
    public void ClearGuidTipDate()
    {
        if (mGuidTipUI != null)
            mGuidTipUI.ClearDate();
    }
    public void SetDropInGameUI(int num)
    {
        if (mIngameMainUI != null)
        {
            // The drop-coin counter is reached through the main HUD's DropCoinMgr, so it is only
            // touched when the main HUD is assigned; the count is passed unchanged.
            mIngameMainUI.DropCoinMgr.SetDropCoinNum (num);
        }
    }

    public void CloseDropInGameUI()
    {
        if (mIngameMainUI != null)
        {
            // Runs as the last step of CloseIngameMainUI, after the skill buttons are closed.
            mIngameMainUI.DropCoinMgr.Close();
        }
    }
}
