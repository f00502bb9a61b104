/*
 * Central UI manager, reachable through a static Instance that Awake sets. Each frame it routes
 * Escape to a pause or exit prompt, and a touch or left click to dismissing whichever start tip or
 * newbie guide is showing. After dismissing, it resets the game's input controller. LoadDialog
 * maps an eLoadDialog value to a Resources prefab path and instantiates the prefab under mUIRoot.
 * Dialogs register in a list so CloseAllDialog can close them together. DestroyAllUI clears the
 * root's children and unloads unused assets a frame later. The remaining helpers turn item or prop
 * IDs into an atlas and sprite name, a display name or a guide tip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// parameters:UI对话框管理.
/// </summary>

public class UIDialogMgr : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so it is null before this component wakes; if several instances exist,
    /// the last to wake wins.
    /// </summary>
    public static UIDialogMgr Instance = null;
    public Camera mUICamer;

    [SerializeField]
    NewStartingTemple mStartTemple;

    /// <summary>
    /// Escape opens the quit flow only while this is false; DeleteWaitQuitGameFunction sets it back
    /// to false.
    /// </summary>
    bool mIsWaitGame = false;
    public UIBaseDialog mCurrentDialog;
    public Transform mUIRoot;
    public bool bFirstLogin = true;

    /// <summary>
    /// 主要存在的对话框，方便当杀死客户端的时候判断
    /// </summary>
    List<UIBaseDialog> mUIDialogList = new List<UIBaseDialog>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Touch and mouse input go through two separate if/else chains, so each chain handles at most
    /// one UI per frame, and the order sets priority: the level start tip first, then the guides.
    /// Only the mouse chain also handles boss start tips and the boss guide state.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !mIsWaitGame)
        {
            OpenWaitQuitGameUI();
        }

        // 当游戏处于暂停状态时,将不能进行移动了.
        if (Input.touchCount > 0 && GameController.SharedInstance.IsWaitLevelStart)
        {
            IngameUIMgr.Instance.CloseLevelStartTipUI();
            GameController.SharedInstance.InputController.Reset();
        }
        else if (Input.touchCount > 0 && IngameMainUI.Instance != null
            && IngameMainUI.Instance.IsShowTiTongNewbieGuide)
        {
            IngameMainUI.Instance.FinishTiTongNewbieGuide();
            GameController.SharedInstance.InputController.Reset();
        }
        else if (Input.touchCount > 0 && IngameMainUI.Instance != null
            && IngameMainUI.Instance.IsShowFatWomanNewbieGuide)
        {
            IngameMainUI.Instance.FinishFatWomanNewbieGuide();
            GameController.SharedInstance.InputController.Reset();
        }
        else if (Input.touchCount > 0 && PELRIMEXNewbieGuideMgr.Instance != null && PELRIMEXNewbieGuideMgr.Instance.mPELRIMEXNewbieGuideUI != null
            && PELRIMEXNewbieGuideMgr.Instance.mPELRIMEXNewbieGuideUI.bShowingTearGuide)
        {
            PELRIMEXNewbieGuideMgr.Instance.ClosePELRIMEXNewbieGuideUI();
            GameController.SharedInstance.InputController.Reset();
        }
        else if (Input.touchCount > 0 && PELRIMEXNewbieGuideMgr.Instance != null && PELRIMEXNewbieGuideMgr.Instance.mPELRIMEXNewbieGuideUI != null
            && PELRIMEXNewbieGuideMgr.Instance.mPELRIMEXNewbieGuideUI.gameObject.activeSelf)
        {
            PELRIMEXNewbieGuideMgr.Instance.CloseBullGuide();
            GameController.SharedInstance.InputController.Reset();
        }

        if (Input.GetMouseButtonDown(0) && GameController.SharedInstance.IsWaitLevelStart)
        {
            IngameUIMgr.Instance.CloseLevelStartTipUI();
            GameController.SharedInstance.InputController.Reset();
        }
        else if (Input.GetMouseButtonDown(0) && GameController.SharedInstance.IsWaitBossStart)
        {
            BossGamingUIMgr.Instance.CloseBossStartTips();
            GameController.SharedInstance.InputController.Reset();
        }
        else if (Input.GetMouseButtonDown(0) && IngameMainUI.Instance != null
            && IngameMainUI.Instance.IsShowTiTongNewbieGuide)
        {
            IngameMainUI.Instance.FinishTiTongNewbieGuide();
            GameController.SharedInstance.InputController.Reset();
        }
        else if (Input.GetMouseButtonDown(0) && IngameMainUI.Instance != null
            && IngameMainUI.Instance.IsShowFatWomanNewbieGuide)
        {
            IngameMainUI.Instance.FinishFatWomanNewbieGuide();
            GameController.SharedInstance.InputController.Reset();
        }
        else if (Input.GetMouseButtonDown(0) && PELRIMEXNewbieGuideMgr.Instance != null && PELRIMEXNewbieGuideMgr.Instance.mPELRIMEXNewbieGuideUI != null
            && (PELRIMEXNewbieGuideMgr.Instance.mPELRIMEXNewbieGuideUI.bShowingTearGuide
            || PELRIMEXNewbieGuideMgr.Instance.mPELRIMEXNewbieGuideUI.bShowingBoss))
        {
            PELRIMEXNewbieGuideMgr.Instance.ClosePELRIMEXNewbieGuideUI();
            GameController.SharedInstance.InputController.Reset();
        }
        else if (Input.GetMouseButtonDown(0) && PELRIMEXNewbieGuideMgr.Instance != null && PELRIMEXNewbieGuideMgr.Instance.mPELRIMEXNewbieGuideUI != null
            && PELRIMEXNewbieGuideMgr.Instance.mPELRIMEXNewbieGuideUI.gameObject.activeSelf)
        {
            PELRIMEXNewbieGuideMgr.Instance.CloseBullGuide();
            GameController.SharedInstance.InputController.Reset();
        }
    }

    /// <summary>
    /// Returns null when the prefab is missing or mUIRoot is unset. In the second case the
    /// instantiated copy has already been created and is left unparented in the scene.
    /// </summary>
    public GameObject LoadDialog(eLoadDialog eDialog)
    {
        string strLoadPath = GetPathDialog(eDialog);
        Object objPrefab = Resources.Load(strLoadPath);
        if (objPrefab == null)
        {
            Debug.LogError("obj path is null,eDialog = " + eDialog);
            return null;
        }

        GameObject goObject = Instantiate(objPrefab) as GameObject;
        if (mUIRoot == null)
        {
            Debug.LogError("UI Root is Null,不能加载路径");
        }
        else
        {
            // 挂载到根文件上.
            Transform nTransform = goObject.transform;
            // After reparenting, the local transform is reset so the dialog sits at the root's
            // origin at unit scale. NGUITools.SetLayer then applies the root's layer to the whole
            // hierarchy, so the root's UI camera renders it.
            nTransform.parent = mUIRoot;
            nTransform.localPosition = Vector3.zero;
            nTransform.localRotation = Quaternion.identity;
            nTransform.localScale = Vector3.one;
            NGUITools.SetLayer(goObject, mUIRoot.gameObject.layer);
            objPrefab = null;

            return goObject;
        }

        return null;
    }


    /// <summary>
    /// 获取对话框路径.
    /// </summary>
    /// <returns>The path dialog.</returns>
    /// <param name="eDialog">E dialog.</param>
    string GetPathDialog(eLoadDialog eDialog)
    {
        // Paths are relative to a Resources folder and must match the prefab asset names exactly,
        // including their spelling, which does not always follow the enum name (e.g.
        // CommonDilalogMgr, PELRIMEXCullPanleMgr).
        switch (eDialog)
        {
            case eLoadDialog.eLoadDialog_WndMainMgr:
                return "UI/WndMainUIMgr";

            case eLoadDialog.eLoadDialog_WndCharacterSelectMgr:
                return "UI/WndCharacterSelectUIMgr";

            case eLoadDialog.eLoadDialog_WndReurrectGameMgr:
                return "UI/ResurrectGameMgr";

            case eLoadDialog.eLoadDialog_WndCharactHudMgr:
                return "UI/CharactHudMgr";

            case eLoadDialog.eLoadDialog_WndStoreUIMgr:
                return "UI/WndStoreUIMgr";

            case eLoadDialog.eLoadDialog_WndSettlementUIMgr:
                return "UI/WndSettlementUIMgr";

            case eLoadDialog.eLoadDialog_WndIngameMgr:
                return "UI/IngameUIMgr";

            case eLoadDialog.eLoadDialog_WndCommonDialog:
                return "UI/CommonDilalogMgr";

            case eLoadDialog.eLoadDialog_WndResurrectUIMgr:
                return "UI/WndResurrectUIMgr";

            case eLoadDialog.eLoadDialog_WndPlayerBagUIMgr:
                return "UI/PlayerBagMgr";

            case eLoadDialog.eLoadDialog_WndAchieveUIMgr:
                return "UI/AchieveUIMgr";

            case eLoadDialog.eLoadDialog_WndPropUIMgr:
                return "UI/WndPropUIMgr";


            case eLoadDialog.eLoadDialog_WndDayAwardMgr:
                return "UI/PELRIMEXDayAwardMgr";

            case eLoadDialog.eLoadDialog_WndDayTaskMgr:
                return "UI/DayTaskMgr";

            case eLoadDialog.eLoadDialog_WndShop:
                return "UI/ShopMgr";

            case eLoadDialog.eLoadDialog_WndNickNameUIMgr:
                return "UI/WndNickNameUIMgr";

            case eLoadDialog.eLoadDialog_WorldMapUIMgr:
                return "UI/WorldMapUIMgr";

            case eLoadDialog.eLoadDialog_GainAttributeTipMgr:
                return "UI/GainAttributeTipMgr";

            case eLoadDialog.eLoadDialog_WndGoodyBagMgr:
                return "UI/PELRIMEXGoodyBagMgr";


            case eLoadDialog.eLoadDialog_LevelResultUIMgr:
                return "UI/LevelResultUIMgr";

            case eLoadDialog.eLoadDialog_WndRewardDialog:
                return "UI/PELRIMEXRewardDialogMgr";

            case eLoadDialog.eLoadDialog_WndPELRIMEXShopDialog:
                return "UI/PELRIMEXShopMgr";

            case eLoadDialog.eLoadDialog_LotteryPanelUI:
                return "UI/Lottery/LotteryPanelUI";

            case eLoadDialog.eLoadDialog_LotteryRewardPanelUI:
                return "UI/Lottery/LotteryRewardPanelUI";

            case eLoadDialog.eLoadDialog_BackGroundPanelUI:
                return "UI/BackGroundUIMgr";

            case eLoadDialog.eLoadDialog_PkPanelUI:
                return "UI/PKPanel";

            case eLoadDialog.eLoadDialog_ShareUI:
                return "UI/PELRIMEXShareUI";

            case eLoadDialog.eLoadDialog_LuckDrawUI:
                return "UI/PELRIMEXLottery";

            case eLoadDialog.eLoadDialog_CatchedMysteryBoxWindow:
                return "UI/MysteryBox/CatchedMysteryBoxWindow";

            case eLoadDialog.eLoadDialog_PELRIMEXSettingMgr:
                return "UI/PELRIMEXSettingMgr";

            case eLoadDialog.eLoadDialog_PELRIMEXPrewarPropsMgr:
                return "UI/PELRIMEXPrewarPropsMgr";

            case eLoadDialog.eLoadDialog_PELRIMEXFingerTipMgr:
                return "UI/PELRIMEXFingerTipMgr";

            case eLoadDialog.eLoadDialog_AnnouncementImageWindow:
                return "UI/Announcement/AnnouncementImageWindow";
            case eLoadDialog.eLoadDialog_AnnouncementTextWindow:
                return "UI/Announcement/AnnouncementTextWindow";

            case eLoadDialog.eLoadDialog_PELRIMEXUpgradePanelMgr:
                return "UI/PELRIMEXUpgradePanelMgr";

            case eLoadDialog.eLoadDialog_PELRIMEXGameOverAchievementUIMgr:
                return "UI/GameOverAchievement/PELRIMEXGameOverAchievementUIMgr";
            case eLoadDialog.eLoadDialog_PELRIMEXCullPanelMgr:
                return "UI/PELRIMEXCullPanleMgr";
            case eLoadDialog.eLoadDialog_PELRIMEXSignInMgr:
                return "UI/PELRIMEXSignInMgr";

            case eLoadDialog.eLoadDialog_CharacterLevelUpPropItemInfoPanel:
                return "UI/CharacterLevelUp/CharacterLevelUpPropItemInfoPanel";

            case eLoadDialog.eLoadDialog_LimitCharacterOutOfDataInfoPanel:
                return "UI/LimitCharacter/LimitCharacterOutOfDataInfoPanel";

            case eLoadDialog.eLoadDialog_SuperWelfarePanel:
                return "UI/Package/SuperWelfarePanel";
            case eLoadDialog.eLoadDialog_CharacterGiftPanel:
                return "UI/Package/CharacterPackageInfoPanel";

            case eLoadDialog.eLoadDialog_CustomService:
                return "UI/CustomService/CustomServiceWindow";

            case eLoadDialog.eLoadDialog_CDKey:
                return "UI/CDkeyRedeemWindow";

            case eLoadDialog.eLoadDialog_PELRIMEXNewbieGuideMgr:
                return "UI/PELRIMEXNewbieGuideMgr";

            case eLoadDialog.eLoadDialog_PELRIMEXHandClick:
                return "UI/PELRIMEXHandClick";

            case eLoadDialog.eLoadDialog_EmailUI:
                return "UI/Email";
            case eLoadDialog.eLoadDialog_EndlessRank:
                return "UI/EndLessRank";

            case eLoadDialog.eLoadDialog_SkillBtnMgr:
                return "UI/SkillBtnMgr";

            case eLoadDialog.eLoadDialog_BossGamingUIMgr:
                return "UI/BossGamingUIMgr";
            case eLoadDialog.eLoadDialog_BossResultUIMgr:
                return "UI/BossResultUIMgr";
            case eLoadDialog.eLoadDialog_PELRIMEXChallengeChooseMgr:
                return "UI/PELRIMEXChallengeChooseMgr";

            case eLoadDialog.eLoadDialog_TearCardDailyPrizeMgr:
                return "UI/TearCardDailyPrizeMgr/TearCardDailyPrizeMgr";

            case eLoadDialog.eLoadDialog_NewSuperWelfarePanel:
                return "UI/Package/NewSuperWelfarePanel";

            case eLoadDialog.eLoadDialog_CharacterInfo:
                return "UI/CharacterInfo/PELRIMEXCharacterInfoMgr";

            case eLoadDialog.eLoadDialog_GuideCommonDilogMgr:
                return "UI/PELRIMEXGuideCommonDilalogMgr";

            case eLoadDialog.eLoadDialog_ImageCommonDialog:
                return "UI/ImageCommonDialog";

            case eLoadDialog.eLoadDialog_ASImgameUIMgr:
                return "UI/AwardScenceImgameUIMgr";

            case eLoadDialog.eLoadDialog_IDSASCullPanelMgr:
                return "UI/IDSASCullPanelMgr";
        }

        // Any enum value without a case maps to an empty path.
        return string.Empty;
    }

    /// <summary>
    /// 添加对话框
    /// </summary>
    /// <param name="baseDialog">Base dialog.</param>
    public void AddDialog(UIBaseDialog baseDialog)
    {
        UIBaseDialog mDialog = mUIDialogList.Find((UIBaseDialog data) =>
        {
            return data == baseDialog;
        });

        if (mDialog == null)
        {
            mUIDialogList.Add(baseDialog);
        }
    }

    /// <summary>
    /// 关闭所有的对话框
    /// </summary>
    public void CloseAllDialog()
    {
        // Entries whose objects were already destroyed compare equal to null and are skipped. The
        // list is emptied afterwards whether or not the dialogs removed themselves.
        for (int i = 0; i < mUIDialogList.Count; i++)
        {
            if (mUIDialogList[i] != null)
            {
                mUIDialogList[i].CloseDialog();
            }
        }

        mUIDialogList.Clear();
    }

    /// <summary>
    /// 移除对话框
    /// </summary>
    /// <param name="baseDialog">Base dialog.</param>
    public void RemoveDialog(UIBaseDialog baseDialog)
    {
        // List.Remove removes the first matching reference; a dialog that was never added is
        // ignored.
        UIBaseDialog mDialog = mUIDialogList.Find((UIBaseDialog data) =>
        {
            return data == baseDialog;
        });

        if (mDialog != null)
        {
            mUIDialogList.Remove(baseDialog);
        }
    }

    /// <summary>
    /// 摧毁游戏里的所有UI.
    /// </summary>
    public void DestroyAllUI()
    {
        // Destroy is deferred until the end of the frame, so childCount and GetChild(i) stay
        // stable while this loop runs. The manager's own GameObject is skipped if it is a child of
        // the root.
        if (mUIRoot != null)
        {
            int mUIChlidCount = mUIRoot.childCount;
            for (int i = 0; i < mUIChlidCount; i++)
            {
                GameObject goUIChlid = mUIRoot.GetChild(i).gameObject;
                if (goUIChlid != null && goUIChlid != this.gameObject)
                {
                    // By operator grouping, PELRIMEXCullPanleMgr panels are kept in any mode, while
                    // PKPanel panels are kept only in PVP.
                    if ((GamePlayer.SharedInstance.mIsPVP && (goUIChlid.name.StartsWith("PKPanel")) || goUIChlid.name.Contains("PELRIMEXCullPanleMgr")))
                    {
                        continue;
                    }
                    Destroy(goUIChlid);
                    goUIChlid = null;
                }
            }
        }

        StartCoroutine(DelayUnloadAssets());
    }

    /// <summary>
    /// Waiting for the end of the frame lets the deferred Destroy calls finish first, so
    /// UnloadUnusedAssets can free what those objects referenced. The GC collection then follows.
    /// </summary>
    private IEnumerator DelayUnloadAssets()
    {
        yield return new WaitForEndOfFrame();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    /// <summary>
    /// 程序内创建退出提示。.
    /// </summary>
    void OpenWaitQuitGameUI()
    {
        // While a game is running and the player is alive, Escape only pauses, and only when
        // mIsMoveStartPiece is set; otherwise it does nothing. Outside a running game, or after
        // death, it shows the SDK exit prompt.
        if (GameController.SharedInstance != null && GameController.SharedInstance.IsGameStarted && !GamePlayer.SharedInstance.IsDead)
        {
            if (GamePlayer.SharedInstance != null && GamePlayer.SharedInstance.mIsMoveStartPiece)
            {
                IngameUIMgr.Instance.PauseGame();
            }
        }
        else
        {
            SkyNet.ShowExit();
        }
    }


    /// <summary>
    /// 关闭创建退出对话框
    /// </summary>
    /// <param name="isOk"></param>
    void DeleteWaitQuitGameFunction(bool isOk)
    {
        mIsWaitGame = false;
        if (isOk)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// 设置图标所在图集路径-【IconID】.
    /// </summary>
    /// <param name="itemSprite">Item sprite.</param>
    /// <param name="itemIconID">Item icon ID.</param>
    public void SetItemSpriteAtlasForItemIconID(UISprite itemSprite, int itemIconID, bool isMakePixel = true, bool isPackage = false)
    {
        // The atlas comes from the ten-thousands part of the icon ID, and the sprite name drops
        // the first digit. Example: icon ID 23456 gives atlas "ItemIcon2" and sprite "3456", or
        // "Package3456" with isPackage set. A one-digit ID gives an empty sprite name.
        string mTempAtlasPath = "ItemIcon" + (itemIconID / 10000);
        UIAtlas mItemIconUIAtlas = AssetMgr.Instance.GetLoadObject(mTempAtlasPath, eAssetType.eAssetType_Atlas) as UIAtlas;
        if (mItemIconUIAtlas == null)
        {
            Debug.LogError("not find atlas path = " + mTempAtlasPath);
            return;
        }

        itemSprite.atlas = mItemIconUIAtlas;
        string mSpriteName = itemIconID + "";
        mSpriteName = mSpriteName.Substring(1, mSpriteName.Length - 1);
        if (isPackage)
        {
            mSpriteName = "Package" + mSpriteName;
        }
        itemSprite.spriteName = mSpriteName;
        if (isMakePixel)
        {
            // MakePixelPerfect resizes the widget to the sprite's native pixel size.
            itemSprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// 设置图标所在图集路径-【ItemID】.
    /// </summary>
    /// <param name="itemSprite">Item sprite.</param>
    /// <param name="itemID">Item I.</param>
    public void SetItemSpriteAtlasForItemID(UISprite itemSprite, int itemID, bool isMakePixel = true, bool isPackage = false)
    {
        // A missing item ID logs an error and leaves the sprite untouched.
        ItemData mItmeData = null;
        if (!LoadConfigMgr.Instance.mDicItemData.TryGetValue(itemID, out mItmeData))
        {
            Debug.LogError("not find item id = " + itemID);
            return;
        }
        SetItemSpriteAtlasForItemIconID(itemSprite, mItmeData.nItemIcon, isMakePixel, isPackage);
    }

    /// <summary>
    /// set uiSprite atlas and sprite .
    /// </summary>
    /// <param name="propSprite">prop sprite.</param>
    /// <param name="propIconPath">icon path for PELRIMEXPropsUI Atlas</param>
    public void SetPropSpriteAtlasForPropIconName(UISprite propSprite, string propIconPath, bool isMakePixel = true)
    {
        // Every prop icon lives in this one atlas; propIconPath is the sprite name inside it, not
        // a file path.
        string mTempAtlasPath = "PELRIMEXPropsUI";
        UIAtlas mItemIconUIAtlas = AssetMgr.Instance.GetLoadObject(mTempAtlasPath, eAssetType.eAssetType_Atlas) as UIAtlas;
        if (mItemIconUIAtlas == null)
        {
            Debug.LogError("not find atlas path = " + mTempAtlasPath);
            return;
        }
        propSprite.atlas = mItemIconUIAtlas;
        propSprite.spriteName = propIconPath;

        if (isMakePixel)
        {
            propSprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// All prop kinds share the PELRIMEXPropsUI atlas and differ only in which config dictionary maps
    /// the ID to an icon name.
    /// </summary>
    private void SetPropSpriteAtlasForPropID<T>(Dictionary<int, T> configs, UISprite propSprite, int propID, bool isMakePixel = true, bool isPackage = false)
        where T : PropItemConfigData
    {
        T data = default(T);
        if (!configs.TryGetValue(propID, out data))
        {
            Debug.LogError("not find prop id = " + propID);
            return;
        }

        string iconName = data.strIcon;
        if (isPackage)
        {
            iconName = "Package" + iconName;
        }
        SetPropSpriteAtlasForPropIconName(propSprite, iconName, isMakePixel);
    }

    /// <summary>
    /// Goods types without a branch leave the sprite unchanged.
    /// </summary>
    public void SetGoodsItemSprite(PrizeGoodsType goodsType, UISprite sprite, int goodsID, bool isMakePixel, bool isPackage = false)
    {
        if (goodsType == PrizeGoodsType.PrizeGoods_Item)
        {
            SetItemSpriteAtlasForItemID(sprite, goodsID, isMakePixel, isPackage);
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_Prop)
        {
            SetPropSpriteAtlasForPropID(LoadConfigMgr.Instance.mDicPrewarPropConfigData, sprite, goodsID, isMakePixel, isPackage);
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_LevelUp_Prop)
        {
            SetPropSpriteAtlasForPropID(LoadConfigMgr.Instance.mLevelUpPropConfigData, sprite, goodsID, isMakePixel, isPackage);
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_LimitCharacter_Prop)
        {
            SetPropSpriteAtlasForPropID(LoadConfigMgr.Instance.mLimitCharacterPropConfigData, sprite, goodsID, isMakePixel, isPackage);
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_NameTag)
        {
            SetPropSpriteAtlasForPropID(LoadConfigMgr.Instance.mCharacterNameTagConfigData, sprite, goodsID, isMakePixel, isPackage);
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_Character_Theme)
        {
            SetPropSpriteAtlasForPropID(LoadConfigMgr.Instance.mCharacterThemeConfigData, sprite, goodsID, isMakePixel, isPackage);
        }
    }

    /// <summary>
    /// An ID that is missing from its dictionary yields an empty string rather than null.
    /// </summary>
    public string GetGoodItemNameByTypeAndId(PrizeGoodsType goodsType, int goodsID)
    {
        if (goodsType == PrizeGoodsType.PrizeGoods_Item)
        {
            ItemData mItmeData = null;
            LoadConfigMgr.Instance.mDicItemData.TryGetValue(goodsID, out mItmeData);
            return mItmeData != null ? mItmeData.strItemName : string.Empty;
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_LevelUp_Prop)
        {
            var mData = GetItemDataByListAndID(LoadConfigMgr.Instance.mLevelUpPropConfigData, goodsID);
            return mData != null ? mData.strPropName : string.Empty;
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_LimitCharacter_Prop)
        {
            var mData = GetItemDataByListAndID(LoadConfigMgr.Instance.mLimitCharacterPropConfigData, goodsID);
            return mData != null ? mData.strPropName : string.Empty;
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_NameTag)
        {
            var mData = GetItemDataByListAndID(LoadConfigMgr.Instance.mCharacterNameTagConfigData, goodsID);
            return mData != null ? mData.strPropName : string.Empty;
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_Character_Theme)
        {
            var mData = GetItemDataByListAndID(LoadConfigMgr.Instance.mCharacterThemeConfigData, goodsID);
            return mData != null ? mData.strPropName : string.Empty;
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_Prop)
        {
            var mData = GetItemDataByListAndID(LoadConfigMgr.Instance.mDicPrewarPropConfigData, goodsID);
            return mData != null ? mData.strPropName : string.Empty;
        }
        return string.Empty;
    }

    /// <summary>
    /// Only four goods types have tips. Level-up and prewar props read strGuidTip, while items and
    /// name tags read strGuideTip; these are separate members on their config types.
    /// </summary>
    public string GetGoodGuidDesByTypeAndId(PrizeGoodsType goodsType, int goodsID)
    {
        if (goodsType == PrizeGoodsType.PrizeGoods_Item)
        {
            ItemData mItmeData = null;
            LoadConfigMgr.Instance.mDicItemData.TryGetValue(goodsID, out mItmeData);
            return mItmeData != null ? mItmeData.strGuideTip : string.Empty;
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_LevelUp_Prop)
        {
            var mData = GetItemDataByListAndID(LoadConfigMgr.Instance.mLevelUpPropConfigData, goodsID);
            return mData != null ? mData.strGuidTip : string.Empty;
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_Prop)
        {
            var mData = GetItemDataByListAndID(LoadConfigMgr.Instance.mDicPrewarPropConfigData, goodsID);
            return mData != null ? mData.strGuidTip : string.Empty;
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_NameTag)
        {
            var mData = GetItemDataByListAndID(LoadConfigMgr.Instance.mCharacterNameTagConfigData, goodsID);
            return mData != null ? mData.strGuideTip : string.Empty;
        }
        return string.Empty;
    }

    /// <summary>
    /// TryGetValue sets data to default (null) on a miss, so the callers' null checks cover unknown
    /// IDs.
    /// </summary>
    T GetItemDataByListAndID<T>(Dictionary<int, T> list, int id)
        where T : PropItemConfigData
    {
        T data = default(T);
        list.TryGetValue(id, out data);
        return data;
    }
}
