/*
 * Runs the lottery dialog. It loads the lottery configuration, reusing a copy cached in
 * PlayerPrefs when the server's version matches. It builds the prize grid and the draw buttons for
 * each currency tab, checks and charges costs, and hands out the prizes the server returns. In
 * common mode (mComonObj active) it also runs the marquee, the guide circles and the reward
 * animations. In entity mode a separate prize UI is shown and the rewards appear in a summary
 * dialog. A discount countdown driven by InvokeRepeating rounds it out; coroutines, callbacks and
 * purchase-event handlers all share the dialog's fields.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class LotteryMgr : UIBaseDialog
{
    /// <summary>
    /// PlayerPrefs key holding the raw JSON of the last fully loaded lottery configuration; it is
    /// written only after every image download for that version has finished.
    /// </summary>
    private const string Lottery_Base_Data_key = "Lottery_Base_Data";
    static private LotteryMgr inc;

    public UserMessageUI UserInfoUpatePanel;
    public LotteryBtn btn1;
    public LotteryBtn btn2;
    public UIGrid grid;
    public UIScrollView itemPanel;
    public GameObject itemTemplate;

    public LotteryVo lotteryVo;
    /// <summary>
    /// Static mirror of lotteryVo, reassigned whenever FillData or OnLoadData accepts new data.
    /// </summary>
    public static LotteryVo g_lotteryVo;
    /// <summary>
    /// Prize items keyed by item id, rebuilt by initLotteryMap; the marquee, OnLotteryCallback and
    /// GetAwardID all look prizes up here.
    /// </summary>
    public Dictionary<int, LotteryItem> lotteryMap = new Dictionary<int, LotteryItem>();
    /// <summary>
    /// Prizes from the most recent draw, refilled by OnLotteryCallback and shown by OpenPrizeShow.
    /// </summary>
    private List<PrizeShowData> PrizeDatas = new List<PrizeShowData>();
    public GameObject integraGroup;
    public UILabel integraLabel;

    public GameObject parent;
    public GameObject rollLeft;
    public MoveUtil lastOne;

    private LotteryBtn curLotteryBtn;

    /// <summary>
    /// Marquee templates: {0} receives the winner's nickname and {1} the prize name, and the
    /// [ffff00]…[-] tags colour both.
    /// </summary>
    static private string[] captionTips = new string[]{
        "恭喜[ffff00]{0}[-]刚刚获得了[ffff00]{1}[-]，你也来露一手吧！      ",
        "天哪！[ffff00]{0}[-]真是人品大爆发，居然拿到[ffff00]{1}[-]！      ",
        "[ffff00]{1}[-]居然让[ffff00]{0}[-]给拿到了，你也快来试试！      ",
        "[ffff00]{0}[-]寻宝寻得[ffff00]{1}[-]，太不可思议了！      ",
        "这绝对是逆袭！[ffff00]{0}[-]拿到了[ffff00]{1}[-]！      ",
    };

    public UIToggle mDiamondToggle;
    public UIToggle mIntegralToggle;

    public GameObject mAwardPanel;
    public UILabel mAwardNumLabel;

    /// <summary>
    /// Number of prize image downloads still running; initLotteryMap waits for it to reach zero
    /// before saving the new version.
    /// </summary>
    private int mEntityCount = 0;
    public EntityAwardCheckPanel mEntityAwardCheckPanel;

    public EntityAwardMainUI mEntityLotteryMainUI;
    public GameObject mComonObj;

    private System.Action mUpdataTip;

    public List<GameObject> mTableCicles;
    public List<GameObject> mButtonCicles;
    /// <summary>
    /// True while the first-open free draw is available; it skips every cost check and deduction
    /// and is cleared after one draw.
    /// </summary>
    private bool mIsFree = false;

    /// <summary>
    /// One-shot callback from OpenEntityLottery that learns whether the data load succeeded.
    /// </summary>
    private System.Action<bool> mOpenEntityEnd;

    private System.Action<bool> OnChangeToLotteryCallBack;

    /// <summary>
    /// When set, Back calls it instead of returning to character selection; Close and Back both
    /// clear it.
    /// </summary>
    public System.Action mCloseToBackCallBack;

    // 抽奖折扣
    public GameObject CountDownGo;
    public UILabel CountDownTime;
    /// <summary>
    /// Server time in seconds, set through ServerTime; isDiscount subtracts a discount end time
    /// from it to get the countdown.
    /// </summary>
    int serverTime;
    /// <summary>
    /// Seconds left on the discount countdown, set by isDiscount and decremented once a second by
    /// TimeDown.
    /// </summary>
    private int time;

    static Dictionary<string, int> kr;

    /// <summary>
    /// Lazily loads the dialog prefab on first access and keeps it hidden until OnLoadData
    /// activates it.
    /// </summary>
    public static LotteryMgr Instance
    {
        get
        {
            if (inc == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_LuckDrawUI);
                inc = go.GetComponent<LotteryMgr>();
                NGUITools.SetActive(go, false);
            }
            return inc;
        }
    }

    public void OpenUserInfoUpdateUI()
    {
        UserInfoUpatePanel.OpenUserMessageUI();
    }

    public void Open()
    {
        // Common mode: shows the shared panel, so OnLoadData later takes the branches guarded by
        // mComonObj.activeSelf.
        mEntityLotteryMainUI.CloseEntityLotteryUI();
        mComonObj.gameObject.SetActive(true);
        mEntityAwardCheckPanel.Close();
        // Stops the marquee loop, pending downloads and the panel switches from the previous
        // session. A stopped download never decrements mEntityCount, so the counter is reset to
        // zero here as well.
        StopAllCoroutines();
        mEntityCount = 0;
        integraGroup.SetActive(false);
        LotteryNet.Instance.LoadBaseLotteryData(OnLoadData);
        // 是否存在折扣活动
        HandleDiscount();
    }

    /// <summary>
    /// Opens the entity (physical prize) mode. The shared panel is hidden, so OnLoadData skips the
    /// marquee and guide circles and OnLoadEntityData then opens the entity UI.
    /// </summary>
    public void OpenEntityLottery(System.Action<bool> openActionEnd = null)
    {
        mComonObj.gameObject.SetActive(false);
        mEntityAwardCheckPanel.Close();
        StopAllCoroutines();
        mEntityCount = 0;
        integraGroup.SetActive(false);
        mOpenEntityEnd = openActionEnd;
        LotteryNet.Instance.LoadBaseLotteryData(OnLoadEntityData);
    }

    /// <summary>
    /// Refreshes lotteryVo without showing the dialog and calls updataTip once the data is in.
    /// </summary>
    public void FillLotteryData(System.Action updataTip)
    {
        mUpdataTip = updataTip;
        LotteryNet.Instance.LoadBaseLotteryData(FillData);
        CommonDialogMgr.Instance.WaitUI(false);
    }

    private void FillData(LotteryVo info)
    {
        if (info == null)
        {
            return;
        }
        // A matching version means the PlayerPrefs JSON is current, so the cached copy is decoded
        // instead of taking the server object. Unlike OnLoadData, this path never saves a new
        // version or starts image downloads.
        if (info.version.Equals(LotteryNet.Instance.LotteryVersion))
        {
            string LocalData = PlayerPrefs.GetString(Lottery_Base_Data_key);
            Hashtable jsonMap = (Hashtable)MiniJSON2.jsonDecode(LocalData);
            lotteryVo = (LotteryVo)Hashtable2Bean.toBean(jsonMap, typeof(LotteryVo));
        }
        else
        {
            lotteryVo = info;
            // A new version makes the cached announcement images outdated.
            EntityAwardCache.deleteAnnouncementImageCache();
        }
        g_lotteryVo = lotteryVo;
        if (null != mUpdataTip)
        {
            mUpdataTip();
            mUpdataTip = null;
        }
    }

    /// <summary>
    /// Hides the dialog without any navigation; a no-op when it is already hidden.
    /// </summary>
    public void Close()
    {

        if (!gameObject.activeSelf)
        {
            return;
        }

        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close);

        NGUITools.SetActive(gameObject, false);
		
        OnChangeToLotteryCallBack = null;

        mCloseToBackCallBack = null;
    }

    /// <summary>
    /// Hides the dialog, then either returns to character selection or runs the one-shot callback
    /// that replaces that step.
    /// </summary>
    public void Back()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close);
        NGUITools.SetActive(gameObject, false);

        if (mCloseToBackCallBack == null)
        {
            WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI();
        }
        else
        {
            mCloseToBackCallBack();
            mCloseToBackCallBack = null;
        }
        OnChangeToLotteryCallBack = null;
    }

    /// <summary>
    /// Loads the common data first, then opens the entity UI, but only when the load succeeded.
    /// </summary>
    private void OnLoadEntityData(LotteryVo info)
    {
        OnLoadData(info);
        if (info != null)
        {
            mEntityLotteryMainUI.OpenEntityLotteryUI();
        }
    }

    /// <summary>
    /// Handles the loaded lottery data. A null result reports failure to the pending callbacks and
    /// stops; otherwise it picks the cached or new data, activates the dialog, rebuilds the prize
    /// map and fills the diamond tab.
    /// </summary>
    public void OnLoadData(LotteryVo info)
    {
        if (info == null)
        {
            if (OnChangeToLotteryCallBack != null)
            {
                OnChangeToLotteryCallBack(false);
            }
            if (null != mOpenEntityEnd)
            {
                mOpenEntityEnd(false);
                mOpenEntityEnd = null;
            }
            return;
        }

        if (null != mOpenEntityEnd)
        {
            // The entity callback is fired and cleared before the data is processed, so it runs at
            // most once for each load.
            mOpenEntityEnd(true);
            mOpenEntityEnd = null;
        }

        bool IsLoad = false;
        if (info.version.Equals(LotteryNet.Instance.LotteryVersion))
        {
            string LocalData = PlayerPrefs.GetString(Lottery_Base_Data_key);
            Hashtable jsonMap = (Hashtable)MiniJSON2.jsonDecode(LocalData);
            lotteryVo = (LotteryVo)Hashtable2Bean.toBean(jsonMap, typeof(LotteryVo));
        }
        else
        {
            lotteryVo = info;
            // IsLoad tells initLotteryMap to download the prize images and to persist this version
            // afterwards.
            IsLoad = true;
            EntityAwardCache.deleteAnnouncementImageCache();
        }
        g_lotteryVo = lotteryVo;

        UIDialogMgr.Instance.mCurrentDialog = inc;

        WndCharacterSelectUIMgr.Instance.CloseWndCharacterSelectUI(false);
        WndCharacterSelectUIMgr.Instance.OpenBg(true);

        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close);
        this.gameObject.SetActive(true);

        if (mComonObj.activeSelf)
        {
            NGUITools.SetActive(gameObject, true);
        }

        // Builds lotteryMap from lotteryVo, which now holds either the cached or the new data.
        // info is still passed so its version and JSON can be saved.
        StartCoroutine(initLotteryMap(info, IsLoad));

        // The diamond toggle is selected by default, matching the showInfo call with type "2"
        // below.
        mDiamondToggle.value = true;
        this.mAwardPanel.gameObject.SetActive(false);

        if (mComonObj.activeSelf)
        {
            this.showInfo(lotteryVo.button2, lotteryVo.lottery, "2");

            LotteryNet.Instance.Marquee(OnMarqueeCallback);

            if (OnChangeToLotteryCallBack != null)
            {
                OnChangeToLotteryCallBack(true);
            }

            // 功能开启引导逻辑
            UpdateCircle(LotteryType.LotteryType_Diamond, false);
            UpdateCircle(LotteryType.LotteryType_Integral, false);
            UpdateCircle(LotteryType.LotteryType_Coin, false);
        }
    }

    /// <summary>
    /// Downloads one prize image and passes it to cb only when there is no error. The counter is
    /// decremented either way, so a failed download cannot stall initLotteryMap.
    /// </summary>
    private IEnumerator downLoadEntityPicture(int EntiyID, string url, System.Action<Texture2D, int> cb)
    {
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            cb(www.texture, EntiyID);
        }
        www.Dispose();

        --mEntityCount;
    }

    private void WriteImgForLoacal(Texture2D tex,int EntiyID)
    {
        EntityAwardCache.saveImageToLocal(tex, EntiyID);
    }

    /// <summary>
    /// Rebuilds lotteryMap. When the version is new it also starts one download for each physical
    /// prize item and yields every frame until they finish. Only then does it store the version and
    /// JSON, so if the coroutine is stopped early the next open treats the version as new again.
    /// </summary>
    private IEnumerator initLotteryMap(LotteryVo info,bool isLoad)
    {
        this.lotteryMap.Clear();

        if (lotteryVo.lottery != null)
        {	//初始化字典
            foreach (LotteryItem item in lotteryVo.lottery)
            {
                // Dictionary.Add throws on a duplicate item id, which would end the coroutine
                // before the version is saved.
                this.lotteryMap.Add(item.id, item);

                if (isLoad)
                {				
                    if ((int)PrizeGoodsType.PrizeGoods_Award == item.type)
                    {
                        ++mEntityCount;
                        StartCoroutine(downLoadEntityPicture(item.award_id, item.img, WriteImgForLoacal));
                    }
                }
            }
        }

        if (isLoad == true)
        {
            while (mEntityCount > 0)
            {
                yield return 0;
            }
            LotteryNet.Instance.LotteryVersion = info.version;
            PlayerPrefs.SetString(Lottery_Base_Data_key, info.json);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Sets up one currency tab. type is "1" to "4", the same codes used by doChangeLotteryPanel
    /// and matched against item.cost_by. It fills the two draw buttons, rebuilds the grid on the
    /// next frame and refreshes the circles.
    /// </summary>
    private void showInfo(LotteryButton[] btns, LotteryItem[] items, string type)
    {
        if (type == "2")
        {
            // Only the diamond tab checks for the first-open free draw. When it is available, the
            // flag is consumed and a tutorial finger points at btn1.
            LevelOpenActionData openActionData = PELRIMEXLevelOpenActionDataMgr.Instance.GetOpenFuctionValue(eFuctionAction.eFuctionAction_Lottery);
            mIsFree = openActionData.isFristOpen;

            if (mIsFree == true)
            {
                PELRIMEXTutorialHandClick.Instance.Open(btn1.gameObject, true, eFingerDirection.eFingerDirection_Up);
                PELRIMEXLevelOpenActionDataMgr.Instance.ChangeFristOpen(eFuctionAction.eFuctionAction_Lottery, false);
            }
        }

        // Whichever entry has times == 1 goes on btn1, and only btn1 can be free. Button arrays of
        // any other length leave both buttons unchanged.
        if (btns != null && btns.Length == 2)
        {
            if (btns[0].times == 1)
            {
                btn1.SetValue(btns[0], mIsFree);
                btn2.SetValue(btns[1], false);
            }
            else
            {
                btn1.SetValue(btns[1], mIsFree);
                btn2.SetValue(btns[0], false);
            }
        }
        ClearItem();

        StartCoroutine(WaitToInitItems(items, type));

        // The type string is parsed and cast to LotteryType, so "1" to "4" must match the enum's
        // numeric values.
        UpdateCircle((LotteryType)int.Parse(type));
    }

    /// <summary>
    /// Waits for the end of the frame so the children destroyed by ClearItem are gone before
    /// Reposition. An item is shown when its cost_by string contains the tab code and visible is
    /// not 0; for example, cost_by "23" appears on both tabs "2" and "3".
    /// </summary>
    IEnumerator WaitToInitItems(LotteryItem[] items, string type)
    {
        yield return new WaitForEndOfFrame();
        if (items != null)
        {
            foreach (LotteryItem item in items)
            {
                if (item == null || item.cost_by.IndexOf(type) == -1 || item.visible == 0)
                {
                    continue;
                }
                GameObject go = Instantiate(itemTemplate) as GameObject;
                go.transform.parent = grid.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localRotation = Quaternion.Euler(Vector3.zero);
                Vector3 pos = go.transform.localPosition;
                pos.z = 0;
                go.transform.localPosition = pos;

                Lottery lot = go.GetComponent<Lottery>();
                lot.SetValue(item);
            }
        }
        grid.Reposition();
        itemPanel.ResetPosition();
    }

    private void ClearItem()
    {
        List<Transform> childList = grid.GetChildList();

        for (int i = 0; i < childList.Count; ++i)
        {
            Destroy(childList[i].gameObject);
        }
    }

    #region 滚动条.
    private void OnMarqueeCallback(List<Marquee> infos)
    {
        StartCoroutine(nextCaption(0, infos));
    }

    /// <summary>
    /// Loops for as long as the coroutine runs, showing one marquee entry every 4.5 seconds with a
    /// random template. The index wraps with a modulo, so with three entries it goes 0, 1, 2, 0.
    /// </summary>
    private IEnumerator nextCaption(int cIndex, List<Marquee> infos)
    {
        while (true)
        {
            Marquee m = infos[cIndex];
            LotteryItem item = this.lotteryMap[m.award_id];

            int index = Random.Range(0, captionTips.Length);
            OnMarquee(string.Format(captionTips[index], m.nickname, item.lotter_name));

            yield return new WaitForSeconds(4.5f);

            ++cIndex;
            cIndex %= infos.Count;
        }
    }
    #endregion

    #region 按钮事件.

    public void OnClickIntegraBtn()
    {
        // The lock message is shown while bIsFirstPass on this level's stats is true; otherwise
        // the dialog goes back and the PK page opens.
        LevelStats stats = GameProfile.SharedInstance.Player.mLevelDataMgr.GetLevelStatsByLevelId(300005);

        if (stats.bIsFirstPass)
        {
			
            CommonDialogMgr.Instance.OkUI("通关第5关后解锁！");
        }
		
        else
        {
			
            Back();
            PkPage.Instance.Open();
        }
    }

    /// <summary>
    /// Starts a draw. Unless the draw is free, it checks the cost for the button's currency and on
    /// a shortfall sends the player to a shop, a purchase or a message. If the cost is covered, it
    /// sends the unlocked or limited character ids and the button's times and cost_by to the
    /// server.
    /// </summary>
    public void OnLottery(LotteryBtn btn)
    {
        int differNum = 0;
        curLotteryBtn = btn;
        PlayerStats player = GameProfile.SharedInstance.Player;
        // A free draw skips every cost check below.
        if (!mIsFree)
        {

            switch (btn.info.cost_by)
            {
                case (int)LotteryType.LotteryType_Integral:		//积分

                    // Not enough points: the PK redirect dialog opens and no draw is sent.
                    if (btn.info.cost_count > ISingleton<PVPLocalData>.Instance.AccountData.integral)
                    {
                        PELRIMEXGuideCommonDilalogMgr.Instance.OpenIDGotoPkUI();
                        return;
                    }
                    break;

                case (int)LotteryType.LotteryType_Diamond:		//金钻
                    int diaPrice = btn.info.cost_count;
                    if (isDiscount())
                    {
                        int diaRate = DiscountRate(2);
                        if (diaRate > 0)
                        {
                            // The discount is an integer percentage and truncates: a price of 99
                            // at rate 85 gives 8415 / 100 = 84.
                            diaPrice = diaPrice * diaRate / 100;
                        }
                    }
                    if (diaPrice > player.specialCurrencyCount)
                    {
                        // With IsDirectlyShowShop set, a shortfall opens the diamond shop and
                        // closes this dialog instead of offering a purchase.
                        if (GlobalConfig.IsDirectlyShowShop) //打开商店
                        {
                            PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Diamond);
                            Instance.CloseDialog();
                            return;
                        }
                        differNum = diaPrice - player.specialCurrencyCount;
                        // Direct purchase path: the purchase events are subscribed first. The shop
                        // item is looked up with -1 rather than the shortfall, and a successful
                        // purchase retries the same button through OnSkyNetLotteryDiamondSuccess.
                        if (ISingleton<PushGiftManager>.Instance.showMaxAccountingByAction(Accounting_Prop_Action.Lottery, Accounting_Prop_Type.Diamond))
                        {
                            SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetLotteryDiamondSuccess;
                            SkyNetSDKController.PurchaseFailedEvent += OnSkyNetLotteryDiamondFailed;
                            differNum = -1;
                            string shopId = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(eItemType.ItemType_Diamond, differNum);
                            SkyNet.PurchaseProduct(shopId);
                        }
                        else
                        {
                            // Confirm-dialog path: the handler clears the dialog delegate when
                            // clicked and subscribes to the purchase events only when the player
                            // accepts. The differNum it captures is the shortfall computed above.
                            CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += (bool isOk) =>
                            {
                                CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate = null;
                                if (isOk)
                                {
                                    SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetLotteryDiamondSuccess;
                                    SkyNetSDKController.PurchaseFailedEvent += OnSkyNetLotteryDiamondFailed;
                                    string shopItemId = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(eItemType.ItemType_Diamond, differNum);
                                    SkyNet.PurchaseProduct(shopItemId);
                                }
                            };

                            CommonDialogMgr.Instance.OpenCommonDialogUI("还需" + differNum + "钻石才能进行抽奖," + PELRIMEXShopDataMgr.Instance.GetShopTipsByCount(eItemType.ItemType_Diamond, differNum) + "？");
                        }
                        // The draw is never sent directly after a shortfall; only a successful
                        // purchase handler calls OnLottery again.
                        return;
                    }
                    break;

                case (int)LotteryType.LotteryType_Coin:			//金币
                    int coinPrice = btn.info.cost_count;
                    if (isDiscount())
                    {
                        int coinRate = DiscountRate(3);
                        if (coinRate > 0)
                        {
                            coinPrice = coinPrice * coinRate / 100;
                        }
                    }
                    if (coinPrice > player.coinCount)
                    {
                        if (GlobalConfig.IsDirectlyShowShop)
                        {//展示商店
                            PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Coin);
                            Instance.CloseDialog();
                            return;
                        }
                        differNum = coinPrice - player.coinCount;
                        if (ISingleton<PushGiftManager>.Instance.showMaxAccountingByAction(Accounting_Prop_Action.Lottery, Accounting_Prop_Type.Gold))
                        {
                            SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetLotteryCoinSuccess;
                            SkyNetSDKController.PurchaseFailedEvent += OnSkyNetLotteryCoinFailed;
                            differNum = -1;
                            string shopItemId = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(eItemType.ItemType_Coin, differNum);
                            SkyNet.PurchaseProduct(shopItemId);
                        }
                        else
                        {
                            CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += (bool isOk) =>
                            {
                                CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate = null;
                                if (isOk)
                                {
                                    SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetLotteryCoinSuccess;
                                    SkyNetSDKController.PurchaseFailedEvent += OnSkyNetLotteryCoinFailed;
                                    string shopItemId = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(eItemType.ItemType_Coin, differNum);
                                    SkyNet.PurchaseProduct(shopItemId);
                                }
                            };

                            CommonDialogMgr.Instance.OpenCommonDialogUI("还需" + differNum + "金币才能进行抽奖," + PELRIMEXShopDataMgr.Instance.GetShopTipsByCount(eItemType.ItemType_Coin, differNum) + "？");
                        }
                        return;
                    }
                    break;

                case (int)LotteryType.LotteryType_Entity:		//奖券
                    // Tickets have no purchase route; a shortfall only shows a message.
                    if (btn.info.cost_count > player.awardCount)
                    {
                        CommonDialogMgr.Instance.OkUI("奖券不够！");
                        return;
                    }
                    break;
            }

        }
        StringBuilder pelrimex = new StringBuilder();

        foreach (CharacterStats s in GameProfile.SharedInstance.Characters)
        {
            if (s.unlocked || s.limited)
            {
                int id = s.characterId;
                pelrimex.Append(id).Append(",");
            }
        }

        // Trims the trailing comma: ids 3 and 7 become "3,7"; with no characters the string stays
        // empty.
        if (pelrimex.Length > 0)
        {
            pelrimex.Length -= 1;
        }
        LotteryNet.Instance.Lottery(pelrimex.ToString(), btn.info.times, btn.info.cost_by, OnLotteryCallback);
    }

    /// <summary>
    /// Each purchase handler unsubscribes both of its events, so a result is handled once, before
    /// the outcome is acted on. Success credits the product and retries the draw with the button
    /// stored in curLotteryBtn.
    /// </summary>
    private void OnSkyNetLotteryCoinSuccess(string productsId)
    {
        SkyNet.SkyNetDebugLog("OnSkyNetLotteryCoinSuccess() Called!");
        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetLotteryCoinSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetLotteryCoinFailed;
        PlayerStats player = GameProfile.SharedInstance.Player;
        player.AddSDKSuccessItem(productsId);
        OnLottery(curLotteryBtn);
    }

    private void OnSkyNetLotteryCoinFailed(string productsId)
    {
        SkyNet.SkyNetDebugLog("OnSkyNetLotteryCoinFailed() Called!");
        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetLotteryCoinSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetLotteryCoinFailed;
    }

    private void OnSkyNetLotteryDiamondSuccess(string productsId)
    {
        SkyNet.SkyNetDebugLog("OnSkyNetLotteryDiamondSuccess() Called!");
        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetLotteryDiamondSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetLotteryDiamondFailed;
        PlayerStats player = GameProfile.SharedInstance.Player;
        player.AddSDKSuccessItem(productsId);
        OnLottery(curLotteryBtn);
    }

    private void OnSkyNetLotteryDiamondFailed(string productsId)
    {
        SkyNet.SkyNetDebugLog("OnSkyNetLotteryDiamondFailed() Called!");
        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetLotteryDiamondSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetLotteryDiamondFailed;
    }

    /// <summary>
    /// Shows the last draw's prizes in the reward dialog; does nothing when no draw has produced
    /// any.
    /// </summary>
    public void OpenPrizeShow()
    {
        if (PrizeDatas.Count <= 0)
        {
            return;
        }
        PELRIMEXRewardDialogMgr.Instance.OpenRewardDialogUI(PrizeDatas, string.Empty);
    }

    /// <summary>
    /// Handles the server's drawn item ids. In common mode it charges the cost locally unless the
    /// draw was free. It grants the non-physical prizes, builds PrizeDatas, saves the profile,
    /// plays the reward animation or opens the summary, and sends one tracking record per item plus
    /// one pay record.
    /// </summary>
    public void OnLotteryCallback(List<int> infos)
    {
        PrizeDatas.Clear();
        if (mComonObj.activeSelf && !mIsFree)
        {
            switch (curLotteryBtn.info.cost_by)
            {
                case (int)LotteryType.LotteryType_Integral:		//积分
                    ISingleton<PVPLocalData>.Instance.addIntegral(-curLotteryBtn.info.cost_count);
                    integraLabel.text = ISingleton<PVPLocalData>.Instance.AccountData.integral.ToString();
                    break;

                case (int)LotteryType.LotteryType_Diamond:		//金钻
                    int diaPrice = curLotteryBtn.info.cost_count;
                    // The local charge uses the button's own discount_rate, applied with the same
                    // integer percentage as OnLottery.
                    int diaRate = curLotteryBtn.info.discount_rate;
                    if (diaRate > 0)
                    {
                        diaPrice = diaPrice * diaRate / 100;
                    }
                    GameProfile.SharedInstance.Player.AddGameMoney( eItemType.ItemType_Diamond , -diaPrice, "28", "");
                    WndCharacterSelectUIMgr.Instance.UpdataCharMoney();
                    break;

                case (int)LotteryType.LotteryType_Coin:		//金币
                    int coinPrice = curLotteryBtn.info.cost_count;
                    int coinRate = curLotteryBtn.info.discount_rate;
                    if (coinRate > 0)
                    {
                        coinPrice = coinPrice * coinRate / 100;
                    }
                    GameProfile.SharedInstance.Player.AddGameMoney( eItemType.ItemType_Coin , -coinPrice, "16", "");
                    WndCharacterSelectUIMgr.Instance.UpdataCharMoney();
                    break;

                case (int)LotteryType.LotteryType_Entity:		//奖券
                    PlayerStats player = GameProfile.SharedInstance.Player;
                    player.AddGameMoney( eItemType.ItemType_Award, -curLotteryBtn.info.cost_count,"","");
                    mAwardNumLabel.text = "" + player.awardCount;
                    break;
            }
        }
        if (SelectRoomPageCS.isForce ||mIsFree)
        {
            // The free draw is used up, so btn1 is redrawn with its normal price.
            if (mIsFree)
            {
                mIsFree = false;
                btn1.SetValue(curLotteryBtn.info, mIsFree);
            }
            PELRIMEXTutorialHandClick.Instance.Close();
        }
        bool isEntity = false;
        string itemName = "";
        foreach (int id in infos)
        {
            // Instance is this dialog, since the singleton is taken from the same prefab
            // component.
            LotteryItem item = Instance.lotteryMap[id];

            if (item == null)
            {
                continue;
            }

            itemName = "";
            string accounting = "";
            PrizeGoodsType eGoodsType = (PrizeGoodsType)item.type;
            if( eGoodsType == PrizeGoodsType.PrizeGoods_Item )
            {
                ItemData tItemData = null;
                if( LoadConfigMgr.Instance.mDicItemData.TryGetValue( item.award_id , out tItemData ) )
                {
                    eItemType eItemType = (eItemType)tItemData.nItemType;
                    if( eItemType == eItemType.ItemType_Coin )
                    {
                        accounting = "10";
                    }
                }
            }

            // Physical prizes are not added to the inventory; only their name goes into the prize
            // summary.
            if (eGoodsType != PrizeGoodsType.PrizeGoods_Award ) // 不是实物
            {
                // Prizes from ticket draws are also recorded as common entity awards, and that
                // list is saved after the loop.
                if (item.cost_by == "" + (int)LotteryType.LotteryType_Entity)
                {//使用奖券抽到
                    GameProfile.SharedInstance.Player.AddCommonEntityAward(item.award_id, eGoodsType, item.lotter_name, item.item_count);

                    isEntity = true;
                }

                // A coin item passes its own accounting code; other prizes pass an empty string.
                GameProfile.SharedInstance.Player.CommonAddAwardItem(eGoodsType, item.award_id, item.item_count,accounting);
            }
            else 
            {
                itemName = item.lotter_name;
            }

            PrizeShowData newData = new PrizeShowData();
            newData.eGoodsType = eGoodsType;
            newData.nGoodsId = item.award_id;
            newData.nGoodsNum = item.item_count;
            newData.strItemName = itemName;
            PrizeDatas.Add(newData);
        }
        if (isEntity)
        {
            GameProfile.SharedInstance.SerializeCommonEntityAward();
        }

        GameProfile.SharedInstance.Serialize();

        WndCharacterSelectUIMgr.Instance.UpdataCharMoney();

        // The infos null check comes after the loop above has already read infos.
        if (mComonObj.activeSelf)
        {
            if (infos == null)
            {
                return;
            }
            if (infos.Count == 1)
            {
                LotRewardAnimMgr.Instance.OpenOne(infos[0]);
            }
            else
            {
                LotRewardAnimMgr.Instance.OpenAll(infos);
            }
        }

        // In entity mode the summary dialog shows the prizes. curLotteryBtn is switched to the
        // entity UI's current button so the circle update and tracking below use that button.
        if( !mComonObj.activeSelf )
        {
            OpenPrizeShow();
            curLotteryBtn = mEntityLotteryMainUI.mCurrentLotteryBtn;
        }
        // 更新功能开启红点
        UpdateCircle( ( LotteryType )( curLotteryBtn.info.cost_by ) );

        //灰度系统
        foreach (int id in infos)
        {
            HashtableHelp data = new HashtableHelp();

            data.Add("method", "LotteryRecord");

            data.Add("appkey", GameProfile.appkey);

            LotteryType type = (LotteryType)curLotteryBtn.info.cost_by;
            data.Add("LotteryType", (int)type);

            string itemKey = "item" + id;
            LotteryItem lotterItem = Instance.lotteryMap[id];
            data.Add(itemKey, lotterItem.award_level);

            DsTrack.mutableFlowNew(data);
        }

        HashtableHelp payData = new HashtableHelp();
        LotteryPayType payType = LotteryPayType.LotteryPayType_None;
        // btn1 is counted as a single draw and btn2 as a twelve-draw. A ticket draw matches no
        // case and stays LotteryPayType_None.
        if (curLotteryBtn == btn1)
        {
            switch ((LotteryType)curLotteryBtn.info.cost_by)
            {
                case LotteryType.LotteryType_Coin:
                    payType = LotteryPayType.LotteryPayType_Coin_Once;
                    break;
                case LotteryType.LotteryType_Diamond:
                    payType = LotteryPayType.LotteryPayType_Diamond_Once;
                    break;
                case LotteryType.LotteryType_Integral:
                    payType = LotteryPayType.LotteryPayType_Integral_Once;
                    break;
            }
        }
        else
        {
            switch ((LotteryType)curLotteryBtn.info.cost_by)
            {
                case LotteryType.LotteryType_Coin:
                    payType = LotteryPayType.LotteryPayType_Coin_Twelve;
                    break;
                case LotteryType.LotteryType_Diamond:
                    payType = LotteryPayType.LotteryPayType_Diamond_Twelve;
                    break;
                case LotteryType.LotteryType_Integral:
                    payType = LotteryPayType.LotteryPayType_Integral_Twelve;
                    break;
            }
        }

        payData.Add("method", "LotteryPay");

        payData.Add("appkey", GameProfile.appkey);

        payData.Add("LotteryPayType", (int)payType);

        DsTrack.mutableFlowNew(payData);
    }

    /// <summary>
    /// The button's GameObject name picks the tab, so the names must match the cases in
    /// doChangeLotteryPanel.
    /// </summary>
    public void OnChangeLottery(GameObject btn)
    {
        ClearItem();

        StartCoroutine(doChangeLotteryPanel(btn.name));
    }

    public void OpenChangeLottery(System.Action<bool> callBack)
    {
        Open();
        OnChangeToLotteryCallBack = callBack;
    }

    /// <summary>
    /// Switches to the points tab. A free draw that has not been used is handed back to the
    /// first-open flag so a later diamond tab can offer it again. The callback replaces Back's
    /// usual return path.
    /// </summary>
    public void doChangeToIntegral(System.Action callBack)
    {
		
        if (mIsFree == true)
        {
            PELRIMEXTutorialHandClick.Instance.Close();
            PELRIMEXLevelOpenActionDataMgr.Instance.ChangeFristOpen(eFuctionAction.eFuctionAction_Lottery, true);
            mIsFree = false;
        }
        mCloseToBackCallBack = callBack;
        mIntegralToggle.value = true;
        StartCoroutine(doChangeLotteryPanel("IntegralButton"));

        if (SelectRoomPageCS.isForce)
        {
            PELRIMEXTutorialHandClick.Instance.Open(btn1.gameObject, true, eFingerDirection.eFingerDirection_Up);
        }
    }



    /// <summary>
    /// Hides any running reward animation and waits a frame before rebuilding. Each case shows the
    /// points or ticket panel only on its own tab and passes that tab's button array and code to
    /// showInfo; an unknown name changes nothing.
    /// </summary>
    private IEnumerator doChangeLotteryPanel(string btnName)
    {
        LotRewardAnimMgr.Instance.Hide();

        yield return new WaitForEndOfFrame();

        switch (btnName)
        {
            case "IntegralButton":
                integraGroup.SetActive(true);
                mAwardPanel.SetActive(false);
                integraLabel.text = ISingleton<PVPLocalData>.Instance.AccountData.integral.ToString();
                showInfo(lotteryVo.button1, lotteryVo.lottery, "1");
                break;
            case "DiamondsButton":
                integraGroup.SetActive(false);
                mAwardPanel.SetActive(false);
                showInfo(lotteryVo.button2, lotteryVo.lottery, "2");
                break;
            case "GoldButton":
                integraGroup.SetActive(false);
                mAwardPanel.SetActive(false);
                showInfo(lotteryVo.button3, lotteryVo.lottery, "3");
                break;
            case "AwardButton":
                integraGroup.SetActive(false);
                mAwardPanel.SetActive(true);
                mAwardNumLabel.text = "" + GameProfile.SharedInstance.Player.awardCount;
                showInfo(lotteryVo.button4, lotteryVo.lottery, "4");
                break;
        }
    }
    #endregion

    #region MarQuee
    /// <summary>
    /// Spawns a copy of the rollLeft label holding the text and places it just past the right edge
    /// of the parent panel. For a view 800 wide and a label 200 wide, x = 400 + 100 = 500.
    /// </summary>
    public void OnMarquee(string info)
    {
        UIPanel panel = this.parent.GetComponent<UIPanel>();


        GameObject go = Instantiate(this.rollLeft) as GameObject;
        go.transform.parent = this.parent.transform;
        go.transform.localScale = rollLeft.transform.localScale;
        go.transform.localRotation = Quaternion.Euler(Vector3.zero);

        UILabel lab = go.GetComponent<UILabel>();
        lab.text = info;

        go.transform.localPosition = new Vector3(panel.GetViewSize().x * 0.5f + lab.width * 0.5f, 0, 0);
    }

    private IEnumerator initCaptionPos(GameObject go, UIPanel panel, UILabel label)
    {
        yield return new WaitForEndOfFrame();

        this.lastOne = go.GetComponent<MoveUtil>();
    }
    #endregion

    #region 查看是否拥有实物礼品，拥有则弹框.
    /// <summary>
    /// Asks the server for the player's physical prizes and opens the check panel with the returned
    /// list.
    /// </summary>
    public void CheckAwardItem(GameObject go)
    {
        LotteryNet.Instance.GetEntityAwardByPlayerID(OnCheckHaveEntityAward);
    }

    private void OnCheckHaveEntityAward(ArrayList list)
    {
        mEntityAwardCheckPanel.OpenEntityAwardCheckPanel(list);
    }
    #endregion

    /// <summary>
    /// Returns the award id for a prize item id, or logs an error and returns 0 when lotteryMap has
    /// no such item.
    /// </summary>
    public int GetAwardID(int id)
    {
        LotteryItem item = null;

        if (!this.lotteryMap.TryGetValue(id, out item))
        {
            Debug.LogError("not find id = " + id);
            return 0;
        }
        return item.award_id;
    }

    /// <summary>
    /// 更新功能开启红点显示
    /// </summary>
    /// <param name="type"></param>
    private void UpdateCircle(LotteryType type,bool isUpdateButton = true)
    {
        // Ticket draws have no guide circles.
        if (type == LotteryType.LotteryType_Entity)
        {
            return;
        }

        // The tab circle list is indexed by the enum value minus one; a type value of 3 uses
        // mTableCicles[2].
        int index = (int)type - 1;

        bool isOpenButton1 = false;
        bool isOpenButton2 = false;
        bool isOpenTableCicle = false;

        if (type == LotteryType.LotteryType_Coin)
        {
            isOpenButton1 = PELRIMEXLevelOpenActionDataMgr.Instance.IsAppearCricle(eGuideCircleState.eGuideCircleState_OneCoinLottery);
            isOpenButton2 = PELRIMEXLevelOpenActionDataMgr.Instance.IsAppearCricle(eGuideCircleState.eGuideCircleState_MoreCoinLottery);
            isOpenTableCicle = PELRIMEXLevelOpenActionDataMgr.Instance.IsAppearCricle(eGuideCircleState.eGuideCircleState_CoinLottery);
        }
        else if (type == LotteryType.LotteryType_Diamond)
        {
            isOpenButton1 = PELRIMEXLevelOpenActionDataMgr.Instance.IsAppearCricle(eGuideCircleState.eGuideCircleState_OneDiamondLottery);
            isOpenButton2 = PELRIMEXLevelOpenActionDataMgr.Instance.IsAppearCricle(eGuideCircleState.eGuideCircleState_MoreDiamondLottery);
            isOpenTableCicle = PELRIMEXLevelOpenActionDataMgr.Instance.IsAppearCricle(eGuideCircleState.eGuideCircleState_DiamondLottery);
        }
        else if (type == LotteryType.LotteryType_Integral)
        {
            isOpenButton1 = PELRIMEXLevelOpenActionDataMgr.Instance.IsAppearCricle(eGuideCircleState.eGuideCircleState_OneIntegralLottery);
            isOpenButton2 = PELRIMEXLevelOpenActionDataMgr.Instance.IsAppearCricle(eGuideCircleState.eGuideCircleState_MoreIntegralLottery);
            isOpenTableCicle = PELRIMEXLevelOpenActionDataMgr.Instance.IsAppearCricle(eGuideCircleState.eGuideCircleState_IntegralLottery);
        }

        mTableCicles[index].SetActive(isOpenTableCicle);

        // Passing false refreshes only the tab circle and leaves the shared button circles as they
        // are.
        if (isUpdateButton == true)
        {
            mButtonCicles[0].SetActive(isOpenButton1);
            mButtonCicles[1].SetActive(isOpenButton2);
        }
    }
	
	
    #region 处理抽奖折扣显示和计时
    /// <summary>
    /// Shows the countdown when the diamond or coin buttons carry a discount, and hides it
    /// otherwise.
    /// </summary>
    private void HandleDiscount()
    {
        if (isDiscount())
        {
            ShowDiscountUI(true);
        }
        else
        {
            ShowDiscountUI(false);
        }
    }

    /// <summary>
    /// Reports whether any diamond (button2) or coin (button3) button has a positive discount_rate.
    /// As a side effect, the first such button sets time to the distance between serverTime and its
    /// end time: serverTime 1000 and end time 4600 give 3600 seconds.
    /// </summary>
    public bool isDiscount()
    {
        LotteryVo vo = Instance.lotteryVo;
        if (vo != null)
        {
            LotteryButton[] btnsOne = vo.button2;
            foreach (LotteryButton btn in btnsOne)
            {
                if (btn.discount_rate > 0)
                {
                    time = System.Math.Abs(serverTime - btn.discount_endtime);
                    return true;
                }
            }
            LotteryButton[] btnsTwo = vo.button3;
            foreach (LotteryButton btn in btnsTwo)
            {
                if (btn.discount_rate > 0)
                {
                    time = System.Math.Abs(serverTime - btn.discount_endtime);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the discount percentage for type 2 (diamond, button2) or 3 (coin, button3). When
    /// several buttons are discounted the last one wins, and 0 means no discount, for other types
    /// too.
    /// </summary>
    public int DiscountRate(int type)
    {
        int rate_Port = 0;
        LotteryVo vo = Instance.lotteryVo;
        if (vo != null)
        {
            switch (type)
            {
                case 2://钻石	
                    LotteryButton[] btnsOne = vo.button2;
                    foreach (LotteryButton btn in btnsOne)
                    {
                        if (btn.discount_rate > 0)
                        {
                            rate_Port = btn.discount_rate;
                        }
                    }
                    return rate_Port;
                case 3://金币
                    LotteryButton[] btnsTwo = vo.button3;
                    foreach (LotteryButton btn in btnsTwo)
                    {
                        if (btn.discount_rate > 0)
                        {
                            rate_Port = btn.discount_rate;
                        }
                    }
                    return rate_Port;

            }


        }
        return rate_Port;
    }

    private void ShowDiscountUI(bool isShow = false)
    {
        if (CountDownGo != null)
        {
            if (isShow)
            {
                CountDownGo.SetActive(true);
                // Starts the one-second tick at once, so TimeDown first runs with no delay.
                InvokeRepeating("TimeDown", 0, 1);
            }
            else
            {
                CountDownGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Counts down by one second and updates the text before checking the limits. At zero or below
    /// it hides the countdown and stops ticking. With a day or more left the countdown object is
    /// hidden, and under an hour the label colour changes.
    /// </summary>
    private void TimeDown()
    {
        time--;
        CountDownTime.text = CountDown.Instance.GetCountDownTime(time);

        if (time <= 0)
        {
            ShowDiscountUI(false);
            CancelTimeDown();
            return;
        }

        if (time >= 24 * 60 * 60)
        {
            CountDownGo.SetActive(false);
        }

        if (time < 1 * 60 * 60)
        {
            CountDownTime.color = new Color(0.87109375f, 0.18359375f, 0.18359375f, 1);
        }
    }

    private void CancelTimeDown()
    {
        if (IsInvoking("TimeDown"))
        {
            CancelInvoke("TimeDown");
        }
    }

    /// <summary>
    /// Sets the reference time that isDiscount subtracts from; without this call serverTime stays
    /// 0.
    /// </summary>
    public void ServerTime(int server)
    {
        serverTime = server;
    }

    /// <summary>
    /// Stops the countdown tick whenever the dialog is deactivated, including through Close and
    /// Back.
    /// </summary>
    void OnDisable()
    {
        CancelTimeDown();
    }

    void OnEable()
    {
        CancelTimeDown();
    }
	
    #endregion 
}
