/*
 * Challenge menu offering a boss mode and a PK mode. Each button checks whether the mode's unlock
 * level from PELRIMEXLevelOpenActionDataMgr has been passed and otherwise offers a route to the
 * world map. It then checks that the current character is owned and offers a purchase first if it
 * is not. Boss shows a wait indicator and requests boss cost and config, and opens the pre-battle
 * props screen only on success. PK opens the PK page at once. Both routes set shop back-navigation
 * callbacks, close this menu and clear the mode's first-open flag.
 */
using UnityEngine;
using System;

public class PELRIMEXChallengeChooseUI : MonoBehaviour {

    public GameObject closeBtn;
    public GameObject bossBtn;
    public GameObject pkBtn;

    // Use this for initialization
    void Start () {
        // Handlers are added in Start, so they attach once for the object's life even when the
        // menu is opened many times.
        UIEventListener.Get(closeBtn).onClick += OnClickCloseBtn;
        UIEventListener.Get(bossBtn).onClick += OnClickBossBtn;
        UIEventListener.Get(pkBtn).onClick += OnClickPKBtn;
	}

    void OnClickCloseBtn(GameObject go) {
        ClosePELRIMEXChallengeChooseUI();
    }

    void OnClickBossBtn(GameObject go) {
        LevelDataMgr tLevelDataMgr = GameProfile.SharedInstance.Player.mLevelDataMgr;

        LevelOpenActionData tLevelOpenActionData = PELRIMEXLevelOpenActionDataMgr.Instance.GetOpenFuctionValue(eFuctionAction.eFuctionAction_Boss);


        if(tLevelOpenActionData == null) {
            Debug.LogError("goto boss is error");
            return;
        }

        int levelId = tLevelOpenActionData.configData.openFuctionValue;
        LevelStats tLevelStats = tLevelDataMgr.GetLevelStatsByLevelId(levelId);

        // bIsFirstPass being true is treated as the level not yet cleared. A message naming the
        // level is shown, and confirming it leads to the world map.
        if(tLevelStats.bIsFirstPass) {
            string content = "通关第"+tLevelDataMgr.GetLevelNameByLevelID(levelId)+"关后解锁！";
            PELRIMEXGuideCommonDilalogMgr.Instance.OpenGuideCommonDilalog(content,GotoWorldMap);
        }
        else {
            var charStas = WndCharacterSelectUIMgr.Instance.getCurrentCharacterStas();
            // A null character, or one that is unlocked or limited, goes straight on.
            if(charStas == null || charStas.unlocked || charStas.limited)
                SureToBoss();
            else
                ShowDialogToBuyCharacter(charStas,SureToBoss);
        }
    }

    /// <summary>
    /// Shows a purchase dialog with the character's face sprite. callBack is one dialog action, and
    /// the other tries unlockCharacter. On success, the bought character becomes active, the list
    /// is reordered for name tags and the profile is saved before callBack runs. callBack is also
    /// passed as unlockCharacter's two other callbacks.
    /// </summary>
    void ShowDialogToBuyCharacter(CharacterStats charStas,Action callBack) {
        string fName = "Face"+charStas.profileImageId;
        ImageCommonDialog.Instance.Open("未购买的角色!","一起跑吧!","购买"+charStas.displayName+"来开始游戏?",fName,
            callBack,
            ()=> {
                RolePurchaseUtil.Instance.unlockCharacter(charStas,()=> {
                    GameProfile.SharedInstance.Player.activePlayerCharacter = charStas.characterId;
                    CharacterListNetWork.Instance.UpdateCharacterListWithNameTag();
                    GameProfile.SharedInstance.Serialize();
                    callBack();
                },callBack,callBack);
            });
    }

    void SureToBoss() {
        // AskBossInfoSuccess hides this indicator whichever way the request ends.
        CommonDialogMgr.Instance.WaitUI(true);
        BossNetWork.Instance.AskBossPlayTimeCost();
        BossNetWork.Instance.AskBossConfig(AskBossInfoSuccess);
        // The first-open flag is cleared as soon as the requests are sent, before their outcome is
        // known.
        PELRIMEXLevelOpenActionDataMgr.Instance.ChangeFristOpen(eFuctionAction.eFuctionAction_Boss,false);
    }

    void OnClickPKBtn(GameObject go) {
        // Counts the PK button press for statistics before any check.
        DLStatisticsBtn.Instance.AddDLStatisticsBtnCount(DLSatisticsState.eDLSatisticsState_PkBtn);

        var player = GameProfile.SharedInstance.Player;
        LevelDataMgr tLevelDataMgr = player.mLevelDataMgr;
        LevelOpenActionData tLevelOpenActionData = PELRIMEXLevelOpenActionDataMgr.Instance.
            GetOpenFuctionValue(eFuctionAction.eFuctionAction_Pk);

        if(tLevelOpenActionData == null) {
            Debug.LogError("goto boss is error");
            return;
        }

        int levelId = tLevelOpenActionData.configData.openFuctionValue;
        LevelStats tLevelStats = tLevelDataMgr.GetLevelStatsByLevelId(levelId);

        if(tLevelStats.bIsFirstPass) {
            string content = "通关第"+tLevelDataMgr.GetLevelNameByLevelID(levelId)+"关后解锁！";
            PELRIMEXGuideCommonDilalogMgr.Instance.OpenGuideCommonDilalog(content,GotoWorldMap);
        }
        else {
            var charStas = WndCharacterSelectUIMgr.Instance.getCurrentCharacterStas();
            if(charStas == null || charStas.unlocked || charStas.limited)
                SureToPK();
            else
                ShowDialogToBuyCharacter(charStas,SureToPK);
        }
    }

    void SureToPK() {
        PkPage.Instance.Open();
        // Leaving the shop reopens the PK page.
        PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = PkPage.Instance.Open;
        ClosePELRIMEXChallengeChooseUI();
        PELRIMEXLevelOpenActionDataMgr.Instance.ChangeFristOpen(eFuctionAction.eFuctionAction_Pk,false);
    }

    void AskBossInfoSuccess(bool isSuccess) {
        CommonDialogMgr.Instance.WaitUI(false);
        // On failure the menu stays open, and only the wait indicator is removed.
        if(isSuccess) {
            WndCharacterSelectUIMgr.Instance.OpenBg(true);
            PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXBoosPrewarPropsManiUI();
            // Chains back navigation: the shop returns to the props screen, and the props screen
            // returns to character select.
            PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXBoosPrewarPropsManiUI;
            PELRIMEXPrewarPropsMgr.Instance.mPELRIMEXPrewarPropsMainUI.PreWindowCallBack = WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI;
            ClosePELRIMEXChallengeChooseUI();
        }
    }

    public void OpenPELRIMEXChallengeChooseUI() {
        gameObject.SetActive(true);
        UpdateCircle();
    }

    public void ClosePELRIMEXChallengeChooseUI() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Used as the guide dialog's callback. A false argument does nothing.
    /// </summary>
    void GotoWorldMap(bool isOpen = true) {
        if(isOpen) {
            GameLevelMgr.SharedInstance.UpdateLevelState();
            WorldMapUIMgr.Instance.OpenBackGroundUI();
            PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = WorldMapUIMgr.Instance.OpenBackGroundUI;
            ClosePELRIMEXChallengeChooseUI();
        }
    }

    public GameObject bossCircle;
    public GameObject pkCircle;

    /// <summary>
    /// Shows or hides each circle from its own guide state every time the menu opens.
    /// </summary>
    void UpdateCircle() {
        var isAppear = PELRIMEXLevelOpenActionDataMgr.Instance.IsAppearCricle(eGuideCircleState.eGuideCircleState_PlayBoss);
        bossCircle.SetActive(isAppear);
        isAppear = PELRIMEXLevelOpenActionDataMgr.Instance.IsAppearCricle(eGuideCircleState.eGuideCircleState_PlayPk);
        pkCircle.SetActive(isAppear);
    }


}
