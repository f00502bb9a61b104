/*
 * Drives a character level-up panel. OpenRoleUnLockItemUI stores the CharacterStats and fills the
 * level text, the spell rows, the current and next value of each stat and the cost of the next
 * level, all from the config entry keyed by the current level. The upgrade button checks upgrade
 * materials, deducts coins, raises the level, refreshes, saves and reports. If the coin deduction
 * fails, it starts an in-app purchase whose success handler runs the click again. The one-key
 * button either unlocks a limited character or buys the max-level product, and the purchase event
 * subscribed in OnEnable then sets the level to maximum. Update shows a limited character's
 * remaining time.
 */
using UnityEngine;
using System.Collections.Generic;
using game.main;

public class RoleUnLockItemUI : MonoBehaviour
{
    //等级
    public UILabel mCharMaxLeve;
    public UILabel mCharCurLeve;
    public UILabel mCostItemNum;
    public UISprite mCostItemIcon;
    public List<SpellsDesItem> mSpellsDesItems;
    public List<UpPropertyItem> mUpPropertyItems;
    public GameObject mUpLeveBtn;
    public GameObject mKeyMaxUpLeveBtn;
	public GameObject mOpenSpellsBtn;
    public GameObject mSpellsDetailExplain;
    
    /// <summary>
    /// Shown only for limited characters, in place of the upgrade button.
    /// </summary>
    [SerializeField]
    private UILabel mLimitLabel;
    
	/// <summary>
	/// Countdown label rewritten every frame by Update while the character is limited.
	/// </summary>
	[SerializeField]
	private UILabel mLimitRestTime;
    
    /// <summary>
    /// Slots for material costs, filled in order by StartInitLevelUpPropItems. That method reads
    /// index 1 in every branch, so the array needs at least two entries.
    /// </summary>
    [SerializeField]
    private CharacterLevelUpPropItemController[] levelUpPropItems;
    
    //btn bg
    [SerializeField]
    private Transform mUpgradeButtonWithProp;
    /// <summary>
    /// Only the localPosition of these two anchors is read. setUpgradeBtnPosition copies one of
    /// them onto mUpLeveBtn, depending on whether material slots are visible.
    /// </summary>
    [SerializeField]
    private Transform mUpgradeButtonNotProp;
    
    //prop item bg
    [SerializeField]
    private Transform mLevelUpPropItemLeft;
    /// <summary>
    /// Anchor positions for the first material slot: left when two slots are shown, centre when
    /// only one is.
    /// </summary>
    [SerializeField]
    private Transform mLevelUpPropItemCenter;
    
    //split item icon
    [SerializeField]
    private GameObject mSplitIcon;
    /// <summary>
    /// Container for the material slots. It is shown when the current level costs at least one
    /// material and hidden at max level.
    /// </summary>
    [SerializeField]
    private GameObject LevelUpPropObject;
    
    /// <summary>
    /// Awake runs once per instance, so each button gets one click handler here. The three button
    /// objects must be assigned in the inspector.
    /// </summary>
    void Awake()
    {
        UIEventListener.Get(mUpLeveBtn).onClick += OnClickUpLeveBtn;
        UIEventListener.Get(mOpenSpellsBtn).onClick += OnClickOpenSpellsBtn;
        UIEventListener.Get(mKeyMaxUpLeveBtn).onClick += OnClickKeyMaxUpLeveBtn;
    }
    
    /// <summary>
    /// Shown at max level, but only for characters that are not limited.
    /// </summary>
    public UISprite mLevelMaxIcon;
    public UILabel mKeyMaxUpBthLabel;

    /// <summary>
    /// The price label and money icon are shown only when GlobalConfig.IsMM is set; see
    /// IsOneKeyMaxLevelShowPrice.
    /// </summary>
    public UILabel mOneKeyMaxLevelPriceLabel;
    public UISprite mMoneyIcon;
    
    /// <summary>
    /// The max-level purchase handler is attached only while the panel is enabled. A purchase that
    /// completes while it is hidden is not applied by this component.
    /// </summary>
    private void OnEnable()
    {
        SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetPurchaseMaxLevelSuccess;
        SkyNetSDKController.PurchaseFailedEvent += OnSkyNetPurchaseMaxLevelFailed;
    }

    private void OnDisable()
    {
        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseMaxLevelSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseMaxLevelFailed;
    }

    /// <summary>
    /// The same purchase event also fires for the coin purchases started by the upgrade button.
    /// Only the one-key max-level product id is acted on here.
    /// </summary>
    private void OnSkyNetPurchaseMaxLevelSuccess(string productId)
    {
        if (productId == "com.dalnorex.runningman.levelmax")
        {
            ExecToMaxUpLevel();
        }
    }

    private void OnSkyNetPurchaseMaxLevelFailed(string productId)
    {
    }

    /// <summary>
    /// Character being shown, set by OpenRoleUnLockItemUI. The click, purchase and Update paths all
    /// read it, and level changes are written straight into this object.
    /// </summary>
    private CharacterStats mCurrentCharacterStats;

    /// <summary>
    /// Sets visibility for the limit label against the upgrade button first. The refresh below may
    /// hide the upgrade button again when the level is already at maximum.
    /// </summary>
    public void OpenRoleUnLockItemUI(CharacterStats characterState)
    {
        NGUITools.SetActive(mLimitLabel.gameObject, characterState.limited);
        NGUITools.SetActive(mUpLeveBtn.gameObject, !characterState.limited);
		NGUITools.SetActive(mLimitRestTime.gameObject, characterState.limited);
        NGUITools.SetActive(gameObject, true);

        mCurrentCharacterStats = characterState;

        UpdataRoleUnLockItemUI(characterState);
        // Each open starts with the spell detail panel collapsed.
        if (NGUITools.GetActive(mSpellsDetailExplain))
        {
            NGUITools.SetActive(mSpellsDetailExplain, false);
        }

    }

    void Update()
    {
		// Update runs every frame while the object is active, and it reads the stored character.
		if (mCurrentCharacterStats.limited )
		{
			// The difference is formatted as whole seconds below.
			int restTime = (int)(mCurrentCharacterStats._limitEndTime - ServerTime.Instance.currentTimeStamp);
			if (restTime < 0 )
			{
				NGUITools.SetActive(mLimitRestTime.gameObject, false);
			}


			// restTime / 3600 is integer division, so FloorToInt gets a value that is already
			// truncated. Example: restTime 3725 gives hours 1, mins (3725 - 3600) / 60 = 2 and
			// seconds 5, shown as 01:02:05.
			uint hours = (uint)Mathf.FloorToInt(restTime / 3600);
			uint mins = (uint)Mathf.FloorToInt((restTime - (int)hours * 3600) / 60);
			uint seconds = ((uint)restTime) % 60;

			string strHours = hours < 10 ? "0" + hours : hours.ToString();
			string strMins = mins < 10 ? "0" + mins : mins.ToString();
			string strSeconds = seconds < 10 ? "0" + seconds : seconds.ToString();
            mLimitRestTime.text = "有效时间:[FFFF00]" + strHours + ":" + strMins + ":" + strSeconds;
		}
    }

    public void CloseRoleUnLockItemUI()
    {
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// Public refresh. Level text and spell rows come first, then the stat rows, which also refresh
    /// the cost area.
    /// </summary>
    public void UpdataRoleUnLockItemUI(CharacterStats characterState)
    {
        UpdataCharLeve(characterState);
        UpdataUpLeveProperty(characterState);
    }

    /// <summary>
    /// Looks up the config entry for the current level. nHpAdd, nCoinAdd and nScoreAdd are added to
    /// the character's base values, and nUpPorpertyData holds the increments the next level would
    /// add. If no entry exists, the method returns before UpdataUpLeveCost, so the cost area keeps
    /// its old contents.
    /// </summary>
    private void UpdataUpLeveProperty(CharacterStats charStats)
    {
        int curlevel = charStats.leve;
        UpLeveCharacterPropertyData tCharPropertyData = null;
        if (!LoadConfigMgr.Instance.mDicUpCharaterAddPropertyData.TryGetValue(curlevel, out tCharPropertyData))
        {
            Debug.LogError("not find upleve char leve = " + curlevel);
            return;
        }

        
        //update significant property.
        int upUIItemCount = mUpPropertyItems.Count;

        //cur data.
        int curCoinAdd = charStats.initCoinPercent;
        // The base values come from the character. maxhp, maxCoinPercent and maxScorePercent are
        // the divisors that turn values into fill fractions for the bars.
        int curScoreAdd = charStats.initScorePercent;
        int curHpAdd = charStats.initHp;
        float maxHp = charStats.maxhp;
        float maxcoinPercent = charStats.maxCoinPercent;
        float maxScore = charStats.maxScorePercent;


        ePropertyState curPropertyState = ePropertyState.ePropertyState_nor;
        bool isAdd = false;
        int nAddProprtyValue = 0;
        float curShowValue = 0.0f;
        float nextShowValue = 0.0f;
        float curProgressValue = 0.0f;
        float nextProgressValue = 0.0f;
        string curUIShowValue = string.Empty;
        string nextUIShowValue = string.Empty;

        // Row i shows property state ePropertyState_hp + i, so the order of mUpPropertyItems must
        // follow the enum order starting at hp. All locals are reset on each pass, so a row with
        // no matching case gets empty texts, zero bars and no arrow.
        for (int i = 0; i < upUIItemCount; i++)
        {
            isAdd = false;
            nAddProprtyValue = 0;
            curShowValue = 0.0f;
            nextShowValue = 0.0f;
            curProgressValue = 0.0f;
            nextProgressValue = 0.0f;
            curUIShowValue = string.Empty;
            nextUIShowValue = string.Empty;
            
            curPropertyState = (ePropertyState)(i + (int)ePropertyState.ePropertyState_hp);
            
            switch (curPropertyState)
            {
                case ePropertyState.ePropertyState_hp:
                    {
                        // HP is shown as a whole number: the base initHp plus the bonus for the
                        // current level.
                        int UpLevelPropertyValue = curHpAdd + tCharPropertyData.nHpAdd;

                        curUIShowValue = string.Empty + UpLevelPropertyValue;

                        //if is upgraded.
                        if (charStats.leve < charStats.maxLeve)
                        {
                            // An int divided by a float gives a fraction for the bar. For example,
                            // 150 / 300 gives 0.5.
                            curProgressValue = UpLevelPropertyValue / maxHp;
                            
                            //add next hp.
                            if (tCharPropertyData.nUpPorpertyData != null && tCharPropertyData.nUpPorpertyData.TryGetValue((i + (int)ePropertyState.ePropertyState_hp), out nAddProprtyValue))
                            {
                                // The increment dictionary is keyed by the same int as the row's
                                // property state. A hit turns on the arrow and the next-level bar.
                                isAdd = true;
                                UpLevelPropertyValue += nAddProprtyValue;
                                nextUIShowValue = string.Empty + UpLevelPropertyValue;
                                nextProgressValue = UpLevelPropertyValue / maxHp;
                            }
                            else
                            {
                                // With no increment, the next text is empty and the next bar
                                // equals the current one. isAdd stays false, so the item hides the
                                // arrow and the second bar.
                                nextUIShowValue = string.Empty;
                                nextProgressValue = curProgressValue;
                            }
                        }
                        else
                        {
                            // At max level both bars are full and the next text stays empty.
                            curProgressValue = 1;
                            nextProgressValue = 1;
                        }

                        break;
                    }
                case ePropertyState.ePropertyState_coin:
                    {
                        // The coin bonus is stored in hundredths of a percent. For example, 250
                        // becomes 2.5, and {0:G} formats it as "2.5%" without trailing zeros.
                        curShowValue = curCoinAdd + tCharPropertyData.nCoinAdd;
                        curShowValue /= 100.0f;
                        curUIShowValue = string.Empty + string.Format("{0:G}", curShowValue) + "%";
                        
                        //if is upgraded
                        if (charStats.leve < charStats.maxLeve)
                        {
                            float UpLevelPropertyValue = curCoinAdd + tCharPropertyData.nCoinAdd;
                            
                            // The bar divides the raw hundredths value, not the divided one, so
                            // maxCoinPercent must use the same hundredths unit.
                            curProgressValue = UpLevelPropertyValue / maxcoinPercent;
                            
                            // Same lookup as the HP row, using this row's state as the key. The
                            // next label gets the same hundredths-to-percent conversion.
                            if (tCharPropertyData.nUpPorpertyData != null && tCharPropertyData.nUpPorpertyData.TryGetValue((i + (int)ePropertyState.ePropertyState_hp), out nAddProprtyValue))
                            {
                                //add next coin.
                                isAdd = true;
                                UpLevelPropertyValue += nAddProprtyValue;
                                nextShowValue = UpLevelPropertyValue / 100.0f;
                                nextUIShowValue = string.Empty + string.Format("{0:G}", nextShowValue) + "%";
                                nextProgressValue = UpLevelPropertyValue / maxcoinPercent;
                            }
                            else
                            {
                                nextUIShowValue = string.Empty;
                                nextProgressValue = curProgressValue;
                            }
                        }
                        else
                        {
                            curProgressValue = 1;
                            nextProgressValue = 1;
                        }

                        break;
                    }
                case ePropertyState.ePropertyState_score:
                    {
                        // Score uses the same hundredths-of-a-percent scheme and bar logic as the
                        // coin row, with maxScore as the divisor.
                        curShowValue = (curScoreAdd + tCharPropertyData.nScoreAdd);
                        curShowValue /= 100.0f;
                        curUIShowValue = string.Empty + string.Format("{0:G}", curShowValue) + "%";
                        
                        //if is upgraded
                        if (charStats.leve < charStats.maxLeve)
                        {
                            float UpLevelPropertyValue = curScoreAdd + tCharPropertyData.nScoreAdd;
                            curProgressValue = UpLevelPropertyValue / maxScore;
                            
                            if (tCharPropertyData.nUpPorpertyData != null && tCharPropertyData.nUpPorpertyData.TryGetValue((i + (int)ePropertyState.ePropertyState_hp), out nAddProprtyValue))
                            {
                                //add next score.
                                isAdd = true;
                                UpLevelPropertyValue += nAddProprtyValue;
                                nextShowValue = UpLevelPropertyValue / 100.0f;
                                nextUIShowValue = string.Empty + string.Format("{0:G}", nextShowValue) + "%";
                                nextProgressValue = UpLevelPropertyValue / maxScore;
                            }
                            else
                            {
                                nextUIShowValue = string.Empty;
                                nextProgressValue = curProgressValue;
                            }
                        }
                        else
                        {
                            curProgressValue = 1;
                            nextProgressValue = 1;
                        }

                        break;
                    }
                // This state has no display logic, so its row keeps the reset values: empty texts,
                // zero bars, no arrow.
                case ePropertyState.ePropertyState_sprintAddRate:
                    {
                        break;
                    }
                default:
                    break;
            }
            
            // Every row is pushed to its item, and the item also activates itself, including rows
            // that matched no case.
            mUpPropertyItems[i].UpdatePropertyItem(curUIShowValue, nextUIShowValue, curProgressValue, nextProgressValue, isAdd);
        }
        
        UpdataUpLeveCost(tCharPropertyData);
    }

    /// <summary>
    /// Also called with a null argument from OnSkyNetUpPropLeveSuccess to retry after a purchase;
    /// go is not read. The order is: config entry for the current level, material check, coin
    /// deduction, then level-up or purchase.
    /// </summary>
    void OnClickUpLeveBtn(GameObject go)
    {
        if (mCurrentCharacterStats == null)
        {
            Debug.LogError("Current Character Status is null , check This.");
            return;
        }
        int curLevel = mCurrentCharacterStats.leve;
        if (curLevel < mCurrentCharacterStats.maxLeve)
        {
            PlayerStats playState = GameProfile.SharedInstance.Player;
            if (playState == null)
            {
                Debug.LogError("Player is empty.");
                return;
            }
			UpLeveCharacterPropertyData tCharPropertyData = null;

			if (!LoadConfigMgr.Instance.mDicUpCharaterAddPropertyData.TryGetValue(curLevel, out tCharPropertyData))
			{
				Debug.LogError("not find upleve char leve = " + curLevel);
				return;
			}
            // Materials are checked before any coins are taken. When one is short, its info panel
            // is shown and nothing is deducted.
            if (!HasEnoughLevelUpProp(curLevel, tCharPropertyData))
            {
                return;
            }
			//检查。如果允许升级 1.扣钱 2.升级面板

            if (SubUpLeveCost(tCharPropertyData, playState))
            {
                // SubUpLeveCost returned true, so coins are gone. Materials are removed next, and
                // the level is raised before the refresh because both Updata methods read leve to
                // pick the next config entry.
                doSubLevelUpProp(curLevel, tCharPropertyData, playState);
                mCurrentCharacterStats.leve += 1;
                UpdataCharLeve(mCurrentCharacterStats);
                UpdataUpLeveProperty(mCurrentCharacterStats);
                // Recomputes the character's data, refreshes the money display, plays a sound,
                // saves the profile and uploads the new level.
                mCurrentCharacterStats.UpdateCharacterData();
                WndCharacterSelectUIMgr.Instance.UpdataCharMoney();
                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.LevelUp_Get_Buy);
                GameProfile.SharedInstance.Serialize();
                CharacterInfoBackup.Instance.UpLoadCharacterInfo(mCurrentCharacterStats.characterId, mCurrentCharacterStats.leve);
                // CharacterUseProperties is sent as 1 for normal characters and 2 for limited
                // ones.
                int UsePro = 1;
                if (mCurrentCharacterStats.limited)
                {
                    UsePro = 2;
                }
                HashtableHelp mHashtabHelp = new HashtableHelp();
                mHashtabHelp.Add("method", "CharacterStatistics");
                mHashtabHelp.Add("appkey", GameProfile.appkey);
                mHashtabHelp.Add("CharacterUseProperties", UsePro);
                mHashtabHelp.Add("CharacterID", mCurrentCharacterStats.characterId);
                mHashtabHelp.Add("CharacterLevel", mCurrentCharacterStats.leve);
                DsTrack.mutableFlowNew(mHashtabHelp);

            }
            else
            {
                // With IsDirectlyShowShop set, the coin shop opens and the upgrade dialog closes
                // instead of starting a purchase.
                if (GlobalConfig.IsDirectlyShowShop)
                {
                    PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin);
                    PELRIMEXUpgradePanelMgr.Instance.CloseDialog();
                    return;
                }

                // Confirm Recharge.
                int itemID = 0;
                // The cost item is the coin-type entry found by getCostMoneyInfo, so the shortfall
                // below is for that item only.
                int needNum = 0;
                this.getCostMoneyInfo(tCharPropertyData, ref itemID, ref needNum);
                
                PlayerStats mPlayerState = GameProfile.SharedInstance.Player;
                
                // Shortfall against the player's holding. For example, needing 500 while holding
                // 320 gives differNum 180.
                int differNum = needNum - mPlayerState.GetItemNum(itemID);
                
                ItemData tItemData = null;
                if (!LoadConfigMgr.Instance.mDicItemData.TryGetValue(itemID, out tItemData))
                {
                    Debug.LogError("not find item id = " + itemID);
                    return;
                }

                // Whether to ask first depends on shouldShowConfirmDialog for the cost item's
                // type.
                if (shouldShowConfirmDialog(tItemData))
                {
                    // The item name inserted into the prompt depends only on whether the cost item
                    // is coin-type or not.
                    string ItemNanme = tItemData.nItemType == (int)eItemType.ItemType_Coin ? "金币" : "钻石";

                    // The handler is added with += but sets mOnClickDelegate to null when it runs.
                    // The shared dialog therefore drops this handler, and any other, after one
                    // answer.
                    CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += delegate(bool isOk) {
                        CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate = null;
                        
                        if (isOk)
                        {
                            // The purchase handlers are attached only after Yes. Both handlers
                            // remove themselves when either result arrives.
                            SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetUpPropLeveSuccess;
                            SkyNetSDKController.PurchaseFailedEvent += OnSkyNetUpPropLeveFailed;
                            // The shop product is chosen from the cost item's type and the
                            // shortfall, and its purchase result comes back through the handlers
                            // above.
                            string shopItemID = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount((eItemType)tItemData.nItemType, differNum);
                            SkyNet.PurchaseProduct(shopItemID);
                        }
                    };


                    // show comfirm dialog
                    CommonDialogMgr.Instance.OpenCommonDialogUI("还需" + differNum + ItemNanme
                                                                + "才能升级角色,"
                                                                + PELRIMEXShopDataMgr.Instance.GetShopTipsByCount((eItemType)tItemData.nItemType, differNum) + "？");                     
                }
                else
                {
                    // Buys without asking. The same self-removing handlers are attached first so a
                    // success can retry the upgrade. The product lookup receives -1 instead of the
                    // shortfall.
                    SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetUpPropLeveSuccess;
                    SkyNetSDKController.PurchaseFailedEvent += OnSkyNetUpPropLeveFailed;
                    differNum = -1;
                    string shopItemID = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount((eItemType)tItemData.nItemType, differNum);
                    SkyNet.PurchaseProduct(shopItemID);
                }
            }

        }
    }

    /// <summary>
    /// A coin or diamond cost skips the dialog when showMaxAccountingByAction returns true for that
    /// type. Any other item type shows the dialog.
    /// </summary>
    private bool shouldShowConfirmDialog(ItemData tItemData)
    {
        if (tItemData.nItemType == (int)eItemType.ItemType_Coin)
        {
            return !PushGiftManager.Instance.showMaxAccountingByAction(Accounting_Prop_Action.LevelUpCost, Accounting_Prop_Type.Gold);
        }
        else if (tItemData.nItemType == (int)eItemType.ItemType_Diamond)
        {
            return !PushGiftManager.Instance.showMaxAccountingByAction(Accounting_Prop_Action.LevelUpCost, Accounting_Prop_Type.Diamond);
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Removes both handlers, records the bought product on the player, then runs the upgrade click
    /// again with the new balance. If the balance still falls short, the purchase prompt can appear
    /// again.
    /// </summary>
    void OnSkyNetUpPropLeveSuccess(string productsId)
    {
        SkyNet.SkyNetDebugLog("OnSkyNetPurchaseSuccess() Called!");
        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetUpPropLeveSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetUpPropLeveFailed;
        PlayerStats playState = GameProfile.SharedInstance.Player;
        playState.AddSDKSuccessItem(productsId);
        OnClickUpLeveBtn(null);
    }

    /// <summary>
    /// Logs an analytics event and removes both handlers. No retry follows.
    /// </summary>
    void OnSkyNetUpPropLeveFailed(string error)
    {
        SkyNet.SkyNetDebugLog("OnSkyNetPurchaseFailed() Called!");
        TRAnalytics.logEvent("IAPPurchaseFailed", false, false);
        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetUpPropLeveSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetUpPropLeveFailed;
    }

    void OnClickKeyMaxUpLeveBtn(GameObject go)
    {
        if (mCurrentCharacterStats.limited)
        {
            // For limited characters this button unlocks permanently. The callback reopens the
            // panel so labels and visibility reflect the new state.
            RolePurchaseUtil.Instance.unlockCharacter(this.mCurrentCharacterStats,
            () =>
            {
                this.OpenRoleUnLockItemUI(mCurrentCharacterStats);
            }, null, null);
        }
        else if (mCurrentCharacterStats != null && mCurrentCharacterStats.leve < mCurrentCharacterStats.maxLeve)
        {
            // When showMaxAccountingByAction returns true the purchase starts at once. Otherwise a
            // confirmation dialog asks first, using the same self-clearing delegate pattern as the
            // upgrade path.
            if (PushGiftManager.Instance.showMaxAccountingByAction(Accounting_Prop_Action.OneKeyMaxLevel, Accounting_Prop_Type.All))
            {
                this.ExcuteToBuy();
            }
            else
            {
                CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += delegate(bool isOk)
                {
                    CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate = null;
                    if (isOk)
                    {
                        this.ExcuteToBuy();
                    }
                            
                };
                
                CommonDialogMgr.Instance.OpenCommonDialogUI("是否确认花费15元升级" + mCurrentCharacterStats.displayName +"到满级？");
            }
        }
    }
    
    /// <summary>
    /// Only starts the purchase. The level change happens in ExecToMaxUpLevel, once
    /// OnSkyNetPurchaseMaxLevelSuccess sees this product id.
    /// </summary>
    private void ExcuteToBuy()
    {
        SkyNet.PurchaseProduct("com.dalnorex.runningman.levelmax");
    }
    
    /// <summary>
    /// Jumps straight to maxLeve without deducting coins or materials. It then runs the same
    /// refresh, upload and statistics report as a single upgrade. The profile is saved even when
    /// the character was already at maximum.
    /// </summary>
    private void ExecToMaxUpLevel()
    {
        if (mCurrentCharacterStats != null && mCurrentCharacterStats.leve < mCurrentCharacterStats.maxLeve)
        {
            mCurrentCharacterStats.leve = mCurrentCharacterStats.maxLeve;
            //update ui.
            UpdataCharLeve(mCurrentCharacterStats);
            UpdataUpLeveProperty(mCurrentCharacterStats);
            mCurrentCharacterStats.UpdateCharacterData();
            AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.OnKey2TopLevel);
            CharacterInfoBackup.Instance.UpLoadCharacterInfo(mCurrentCharacterStats.characterId, mCurrentCharacterStats.leve);
            int UsePro = 1;
            if (mCurrentCharacterStats.limited)
            {
                UsePro = 2;
            }
            HashtableHelp mHashtabHelp = new HashtableHelp();
            mHashtabHelp.Add("method", "CharacterStatistics");
            mHashtabHelp.Add("appkey", GameProfile.appkey);
            mHashtabHelp.Add("CharacterUseProperties", UsePro);
            mHashtabHelp.Add("CharacterID", mCurrentCharacterStats.characterId);
            mHashtabHelp.Add("CharacterLevel", mCurrentCharacterStats.leve);
            DsTrack.mutableFlowNew(mHashtabHelp);
        }
        GameProfile.SharedInstance.Serialize();
    }

    /// <summary>
    /// Toggles the spell detail panel. OpenRoleUnLockItemUI also collapses it each time the panel
    /// opens.
    /// </summary>
    void OnClickOpenSpellsBtn(GameObject go)
    {
        if (NGUITools.GetActive(mSpellsDetailExplain))
        {
            NGUITools.SetActive(mSpellsDetailExplain, false);
        }
        else
        {
            NGUITools.SetActive(mSpellsDetailExplain, true);
        }
    }

	/// <summary>
	/// Spell rows are filled in the enumeration order of spellsData, and the rows left over are
	/// hidden. spellsData must have no more entries than mSpellsDesItems has rows, since the index
	/// is not bounded. When spellsData is null, the rows keep their earlier contents.
	/// </summary>
	private void UpdataCharLeve(CharacterStats charStats)
	{
        int mCCurrentLevel = charStats.leve;
        int mCCurrentMaxLevel = charStats.maxLeve;

        mCharCurLeve.text = "Lv." + mCCurrentLevel;
        mCharMaxLeve.text = "/最高" + mCCurrentMaxLevel + "级";
        int mSpellsDesItemsIndex = 0;
        if (charStats.spellsData != null)
        {
            foreach (System.Collections.Generic.KeyValuePair<CHARACTER_SPELLS_TYPE, int> pair in charStats.spellsData)
            {
                mSpellsDesItems[mSpellsDesItemsIndex].UpdateSpellsDesItems(pair.Key, pair.Value);
                mSpellsDesItemsIndex++;
            }

            for (; mSpellsDesItemsIndex < mSpellsDesItems.Count; mSpellsDesItemsIndex++)
            {
                mSpellsDesItems[mSpellsDesItemsIndex].CloseSpellsDesItems();    
            }
        }
	}

	/// <summary>
	/// Outside IsMM builds the price label and icon are hidden. In IsMM builds, showing the price
	/// also hides the text label that UpdataUpLeveCost has just activated.
	/// </summary>
	private void IsOneKeyMaxLevelShowPrice(bool bIsShow)
	{
	    if (GlobalConfig.IsMM)
	    {
	        if (bIsShow)
	        {
	            mKeyMaxUpBthLabel.gameObject.SetActive(false);
	        }
            mOneKeyMaxLevelPriceLabel.gameObject.SetActive(bIsShow);
            mMoneyIcon.gameObject.SetActive(bIsShow);
	    }
	    else
	    {
            mOneKeyMaxLevelPriceLabel.gameObject.SetActive(false);
            mMoneyIcon.gameObject.SetActive(false);
	    }
	}

    /// <summary>
    /// Moves the upgrade button to one of the two anchor positions.
    /// </summary>
    void setUpgradeBtnPosition(bool bHasProp)
    {
        mUpLeveBtn.transform.localPosition = bHasProp
                                                ? mUpgradeButtonWithProp.transform.localPosition
                                                : mUpgradeButtonNotProp.transform.localPosition;
    }

    /// <summary>
    /// Centres the first material slot when it is the only one, and left-aligns it when a second
    /// slot follows.
    /// </summary>
    void setPropItemPosition(CharacterLevelUpPropItemController item, bool bCenter)
    {
        item.transform.localPosition = bCenter ? mLevelUpPropItemCenter.localPosition 
                                            : mLevelUpPropItemLeft.localPosition;
    }

	/// <summary>
	/// Two layouts. At max level all cost UI is hidden and the upgrade button is hidden and
	/// disabled. Below max level the coin cost and material slots for the current config entry are
	/// shown.
	/// </summary>
	private void UpdataUpLeveCost(UpLeveCharacterPropertyData propertyData)
	{
        if (mCurrentCharacterStats.leve == mCurrentCharacterStats.maxLeve)
        {
            NGUITools.SetActive(mLevelMaxIcon.gameObject, !mCurrentCharacterStats.limited);
            NGUITools.SetActive(mUpLeveBtn.gameObject, false);
            mCostItemNum.text = string.Empty;
            mKeyMaxUpBthLabel.gameObject.SetActive(true);
            mKeyMaxUpBthLabel.text = mCurrentCharacterStats.limited ? "永久拥有" : "已满级";
            IsOneKeyMaxLevelShowPrice(false);
            NGUITools.SetActive(mCostItemIcon.gameObject, false);
            mUpLeveBtn.GetComponent<UIButton>().isEnabled = false;
            // At max level the one-key button stays clickable only for limited characters, which
            // can still be unlocked permanently.
            mKeyMaxUpLeveBtn.GetComponent<UIButton>().isEnabled = mCurrentCharacterStats.limited;
            
            NGUITools.SetActive(LevelUpPropObject, false);
            setUpgradeBtnPosition(false);
            foreach (var item in levelUpPropItems)
            {
                NGUITools.SetActive(item.gameObject, false);
            }
        }
        else
        {
            NGUITools.SetActive(mLevelMaxIcon.gameObject, false);
            
            mKeyMaxUpBthLabel.gameObject.SetActive(true);

            // A limited character's one-key button offers the permanent unlock, and in that case
            // no price is shown.
            if (mCurrentCharacterStats.limited)
            {
                mKeyMaxUpBthLabel.text = "永久拥有";
            }
            else
            {
                IsOneKeyMaxLevelShowPrice(true);
                mKeyMaxUpBthLabel.text = "一键满级";
            }
            NGUITools.SetActive(mCostItemIcon.gameObject, true);
            mUpLeveBtn.GetComponent<UIButton>().isEnabled = true;
            mKeyMaxUpLeveBtn.GetComponent<UIButton>().isEnabled = true;
            ItemData tItemData = null;

            
            int itemID = 0;
            int needNum = 0;
            // If the config entry has no coin-type cost, itemID stays 0. When that id is not in
            // mDicItemData, the method returns before the material slots are refreshed.
            this.getCostMoneyInfo(propertyData, ref itemID, ref needNum);

            if (!LoadConfigMgr.Instance.mDicItemData.TryGetValue(itemID, out tItemData))
            {
                Debug.LogError("not find item id = " + itemID);
                return;
            }
            UIDialogMgr.Instance.SetItemSpriteAtlasForItemIconID(mCostItemIcon, tItemData.nItemIcon);
            mCostItemNum.text = "x" + needNum;

            StartInitLevelUpPropItems(propertyData);
        }
	}

    /// <summary>
    /// Walks the parallel cost arrays and fills slot k with the k-th crystal-type entry. Crystals
    /// beyond the slot count are still counted. For example, types [Coin, Crystal, Crystal] fill
    /// slots 0 and 1 and give a count of 2.
    /// </summary>
    private void StartInitLevelUpPropItems(UpLeveCharacterPropertyData propertyData)
    {
        int propItemCount = 0;
        for (int i = 0; i < propertyData.nItemTypes.Length; ++i)
        {
        //- (ItemType_Coin: 金币 ItemType_Diamond: 钻石 ItemType_Crystal: 升级材料)
            if (propertyData.nItemTypes[i] == (int)eItemType.ItemType_Crystal)
            {
                if (propItemCount < levelUpPropItems.Length)
                {
                    NGUITools.SetActive(levelUpPropItems[propItemCount].gameObject, true);
                    levelUpPropItems[propItemCount].setData(propertyData.nItemPelriMex[i], propertyData.nCostItemNums[i]);
                }
                ++propItemCount;
            }
        }
        
        // Two or more materials: both slots and the split icon are shown, and the first slot moves
        // to the left anchor.
        if (propItemCount >= 2)
        {
            NGUITools.SetActive(LevelUpPropObject, true);
    
            NGUITools.SetActive(levelUpPropItems[1].gameObject, true);
            setPropItemPosition(levelUpPropItems[0], false);
            
            NGUITools.SetActive(mSplitIcon, true);
            setUpgradeBtnPosition(true);
        }
        else if (propItemCount == 1)
        {
            // One material: the second slot is hidden and the first slot is centred.
            NGUITools.SetActive(LevelUpPropObject, true);
            NGUITools.SetActive(levelUpPropItems[1].gameObject, false);
            
            setPropItemPosition(levelUpPropItems[0], true);
            NGUITools.SetActive(mSplitIcon, false);
            setUpgradeBtnPosition(true);
        }
        else
        {
            // No materials: the container is hidden and the upgrade button moves to the position
            // used without materials.
            NGUITools.SetActive(mSplitIcon, false);
            NGUITools.SetActive(LevelUpPropObject, false);
            NGUITools.SetActive(levelUpPropItems[1].gameObject, false);
            setUpgradeBtnPosition(false);
        }
    }


	/// <summary>
	/// Resolves the coin-type cost and asks PlayerStats.SubItem to deduct it. The caller treats the
	/// result as whether the deduction happened.
	/// </summary>
	private bool SubUpLeveCost(UpLeveCharacterPropertyData tCharPropertyData, PlayerStats playState)
    {
        bool isSubCostSuccess = false;
        //    ItemType_Coin: 金币 ItemType_Diamond: 钻石 ItemType_Crystal: 升级材料
		int itemID = 0;
		int needNum = 0;
		this.getCostMoneyInfo(tCharPropertyData, ref itemID, ref needNum);
        string shopItemID = string.Empty;
		ItemData tItemData = null;
		// The third argument to SubItem is a fixed id string chosen by the cost item's type. It
		// stays empty when the item is not configured or is neither coin nor diamond type.
		if (LoadConfigMgr.Instance.mDicItemData.TryGetValue(itemID, out tItemData))
		{
			eItemType tItemBuyType = (eItemType)tItemData.nItemType;
			if (tItemBuyType == eItemType.ItemType_Coin)
		    {
		        shopItemID = 13 + string.Empty;
		    }
		    else if (tItemBuyType ==  eItemType.ItemType_Diamond)
		    {
		        shopItemID = 26 + string.Empty;
		    }
		}
        
        isSubCostSuccess = playState.SubItem(itemID, needNum, shopItemID);
        return isSubCostSuccess;
    }

    /// <summary>
    /// The three arrays are parallel, so nItemPelriMex and nCostItemNums must be at least as long
    /// as nItemTypes. If several coin-type entries exist, the last one wins. If there is none, id
    /// and num keep the caller's values.
    /// </summary>
    private void getCostMoneyInfo(UpLeveCharacterPropertyData tCharPropertyData, ref int id, ref int num)
    {
        int[] itemTypes = tCharPropertyData.nItemTypes;
        int[] itemPelriMex = tCharPropertyData.nItemPelriMex;
        int[] nCostNums = tCharPropertyData.nCostItemNums;
        
        for (int i = 0; i < itemTypes.Length; ++i)
        {
            if (itemTypes[i] == (int)eItemType.ItemType_Coin)
            {
                id = itemPelriMex[i];
                num = nCostNums[i];
            }
        }
    }
    
    
    /// <summary>
    /// Subtracts every crystal-type cost by passing a negated count to AddLevelUpPropCount. It runs
    /// only after HasEnoughLevelUpProp has passed.
    /// </summary>
    private void doSubLevelUpProp(int level, UpLeveCharacterPropertyData tCharPropertyData, PlayerStats player)
    {
        int[] itemTypes = tCharPropertyData.nItemTypes;
        int[] itemPelriMex = tCharPropertyData.nItemPelriMex;
        int[] nCostNums = tCharPropertyData.nCostItemNums;
        
        for (int i = 0; i < itemTypes.Length; i++)
        {
            if (itemTypes[i] == (int)eItemType.ItemType_Crystal)
            {
                player.AddLevelUpPropCount(itemPelriMex[i], -nCostNums[i]);
            }
        }
    }

    /// <summary>
    /// Stops at the first crystal entry the player is short of, so only that item's info panel
    /// appears. With no crystal entries it returns true.
    /// </summary>
    private bool HasEnoughLevelUpProp(int level, UpLeveCharacterPropertyData tCharPropertyData)
    {
        int[] itemTypes = tCharPropertyData.nItemTypes;
        int[] itemPelriMex = tCharPropertyData.nItemPelriMex;
        int[] nCostNums = tCharPropertyData.nCostItemNums;

        for (int i = 0; i < itemTypes.Length; i++)
        {
            if (itemTypes[i] == (int)eItemType.ItemType_Crystal)
            {
                if (!HasEnoughLevelUpPropItem(itemPelriMex[i], nCostNums[i]))
                {
                   return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// A missing dictionary key counts as zero held. For example, needing 3 while holding 1 opens
    /// the info panel for the 2 still missing.
    /// </summary>
    private bool HasEnoughLevelUpPropItem(int id, int num)
    {
        PlayerStats playState = GameProfile.SharedInstance.Player;
        if (playState == null)
        {
            Debug.LogError("Player is empty.");
            return false;
        }
        
        Dictionary<int, int> levelUpPropNum = playState.mLevelUpPropNum;
        int curNum = 0;
        levelUpPropNum.TryGetValue(id, out curNum);
        if (curNum < num)
        {
            CharacterLevelUpPropItemInfoPanelController.Instance.ShowItemInfoPanel(id, num - curNum);
            return false;
        }
        return true;
    }

}
