/*
 * Fills and drives the pre-level panel for the level in GameLevelMgr.LevelToPlay.
 * OpenChooseLevelUI refreshes the content through UpdateLevelUI before showing the panel. Task
 * targets go into the target labels, the cost goes into the consume item, and first-pass or
 * three-star prizes go into award items placed from the prizeItemPos table. The start button
 * spends one energy and opens the cull panel, whose callbacks start the level and close this
 * panel. Without energy it routes to the shop, a store purchase or a confirm dialog. Purchase
 * handlers subscribe to SkyNetSDKController events just before SkyNet.PurchaseProduct and
 * unsubscribe themselves on success or failure.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChooseLevelUI : MonoBehaviour
{
	public GameObject CloseBtn;

	public GameObject NormalPassBtn;

	public UILabel AwardNameLabel;

	public LevelRecommend mRecommendPanel;

	public UILabel LevelNameLabel;

	public UILabel[] TargetLabelLst;

	public ChooseLevelCommItem LevelConsumeItem;

	public ChooseLevelCommItem[] LevelAwardItemLst;

	/// <summary>
	/// Award slot positions, indexed by prize count minus one. Row 0 holds one slot and row 3 holds
	/// four, so a level with three prizes places items 0 to 2 at the three points of row 2. Layouts
	/// exist only for one to four prizes.
	/// </summary>
	private Vector3[][] prizeItemPos = new Vector3[][]
	{
		new Vector3[]
		{
			new Vector3(-108.3f, -75.3f, 0f)
		},
		new Vector3[]
		{
			new Vector3(-184.26f, -74.1f, 0f),
			new Vector3(-55.6f, -74.1f, 0f)
		},
		new Vector3[]
		{
			new Vector3(-184.26f, -56.51f, 0f),
			new Vector3(-55.6f, -56.51f, 0f),
			new Vector3(-190.7f, -118.7f, 0f)
		},
		new Vector3[]
		{
			new Vector3(-184.26f, -56.51f, 0f),
			new Vector3(-55.6f, -56.51f, 0f),
			new Vector3(-190.7f, -118.7f, 0f),
			new Vector3(-55.6f, -118.7f, 0f)
		}
	};

	public LevelRank LevelRankUI;

	private void Start()
	{
		// The buttons are wired once in Start, so the handlers stay attached while the panel is
		// hidden and shown again.
		UIEventListener.Get(this.CloseBtn).onClick += new UIEventListener.VoidDelegate(this.OnClickCloseBtn);
		UIEventListener.Get(this.NormalPassBtn).onClick += new UIEventListener.VoidDelegate(this.OnClickNormalPassBtn);
	}

	public void OpenChooseLevelUI()
	{
		// Does nothing if the panel is already visible, so the refresh and the open sound happen
		// only on a real transition. Content is updated before SetActive so the first visible
		// frame already shows the current level.
		if (base.gameObject.activeSelf)
		{
			return;
		}
		this.UpdateLevelUI();
		base.gameObject.SetActive(true);
		AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close, false);
	}

	public void RealUpdateLevelRankUI()
	{
		// Forces the rank widget to rebuild. tryUpdateLevelRankUI below calls TryUpdateRankUI
		// instead, and UpdateLevelUI uses that on every refresh. Both do nothing when no rank
		// widget is assigned.
		if (this.LevelRankUI != null)
		{
			this.LevelRankUI.RealUpdateUI();
		}
	}

	private void tryUpdateLevelRankUI()
	{
		if (this.LevelRankUI != null)
		{
			this.LevelRankUI.TryUpdateRankUI();
		}
	}

	public void UpdateLevelUI()
	{
		// Rebuilds every section for the current LevelToPlay. A missing letter entry or level
		// config logs an error and returns early, leaving the later sections as the previous
		// refresh left them.
		this.tryUpdateLevelRankUI();
		int levelToPlay = GameLevelMgr.SharedInstance.LevelToPlay;
		bool isLastLevel = GameLevelMgr.SharedInstance.IsLastLevel(levelToPlay);
		this.mRecommendPanel.UpdateRecommendUI(levelToPlay);
		int targetCount = 0;
		using (Dictionary<int, LevelTaskConfigData>.Enumerator enumerator = LoadConfigMgr.Instance.mDicLevelTaskConfigData[levelToPlay].GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, LevelTaskConfigData> task = enumerator.Current;
				// Labels are filled in the enumeration order of the level's task dictionary. Tasks
				// beyond TargetLabelLst.Length are not shown.
				if (targetCount >= this.TargetLabelLst.Length)
				{
					break;
				}
				// For letter-gain tasks, completeCondition holds a numeric id into the letter name
				// table, and the looked-up name is what gets highlighted in lastWord.
				if (task.Value.taskType == (int)eMainTaskType.kFBTaskType_GainLetter)
				{
					int key = int.Parse(task.Value.completeCondition);
					LetterNameConfigData letterNameConfigData = null;
					if (!LoadConfigMgr.Instance.mDicLetterNameConfigData.TryGetValue(key, out letterNameConfigData))
					{
						UnityEngine.Debug.LogError("not find fubenTaskTypeID = " + key);
						return;
					}
					string name = letterNameConfigData.strLetterName;
					// Wraps each occurrence of the name in NGUI color markup ([ffff00] ... [-]) so
					// it renders yellow. The label text gets a leading dot as a bullet.
					string text = task.Value.lastWord.Replace(name, "[ffff00] " + name + " [-]");
					this.TargetLabelLst[targetCount].text = "·" + text;
				}
				else
				{
					// Other task types highlight the raw completeCondition text inside lastWord in
					// the same way.
					string text = task.Value.lastWord.Replace(task.Value.completeCondition, "[ffff00] " + task.Value.completeCondition + " [-]");
					this.TargetLabelLst[targetCount].text = "·" + text;
					if (task.Value.taskType == (int)eMainTaskType.kFBTaskType_StayTime)
					{
						// Showing a stay-time task sets the controller's LevelLimitedTime to zero
						// as a side effect of refreshing this panel.
						GameController.SharedInstance.LevelLimitedTime = 0f;
					}
				}
				if (!this.TargetLabelLst[targetCount].gameObject.activeSelf)
				{
					this.TargetLabelLst[targetCount].gameObject.SetActive(true);
				}
				targetCount++;
			}
		}
		// Hides labels from targetCount onward. For example, two tasks and four labels hide labels
		// 2 and 3.
		for (int i = targetCount; i < this.TargetLabelLst.Length; i++)
		{
			this.TargetLabelLst[i].gameObject.SetActive(false);
		}
		FubenConfigData fubenConfigData = null;
		LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(levelToPlay, out fubenConfigData);
		if (fubenConfigData == null)
		{
			UnityEngine.Debug.LogError("Can not find LevelData ! LevelId : " + levelToPlay);
			return;
		}
		// Every pass writes into the same LevelConsumeItem, so after the loop it shows the last
		// number and icon pair of the NormalCompConsume arrays.
		for (int j = 0; j < fubenConfigData.NormalCompConsumeNumbers.Length; j++)
		{
			this.LevelConsumeItem.SetNumber(fubenConfigData.NormalCompConsumeNumbers[j], string.Empty);
			this.LevelConsumeItem.SetIconSprite(fubenConfigData.NormalCompConsumePelrimex[j], false);
		}
		LevelStats levelStatsByLevelId = GameProfile.SharedInstance.Player.mLevelDataMgr.GetLevelStatsByLevelId(levelToPlay);
		int awardCount = 0;
		// bIsFirstPass chooses the advertised reward. True shows the nFristPassAwardID prizes
		// under the first-win label; false shows the nPassAwardID3 prizes under the three-star
		// label.
		if (levelStatsByLevelId.bIsFirstPass)
		{
			this.AwardNameLabel.text = "首胜奖励：";
			List<PrizeShowData> prizeInfo = PrizeDataMgrMgr.Instance.GetPrizeInfo(fubenConfigData.nFristPassAwardID);
			int count = prizeInfo.Count;
			// This is the prizeItemPos row matching the prize count. With zero prizes it is -1,
			// but the loop then never indexes it.
			int layoutRow = count - 1;
			for (int k = 0; k < count; k++)
			{
				PrizeShowData prizeShowData = prizeInfo[k];
				this.LevelAwardItemLst[k].SetIconSprite(prizeShowData.eGoodsType, prizeShowData.nGoodsId, false);
				this.LevelAwardItemLst[k].SetNumber(prizeShowData.nGoodsNum, string.Empty);
				this.LevelAwardItemLst[k].transform.localPosition = this.prizeItemPos[layoutRow][k];
				awardCount++;
				if (!this.LevelAwardItemLst[k].gameObject.activeSelf)
				{
					this.LevelAwardItemLst[k].gameObject.SetActive(true);
				}
			}
		}
		else
		{
			this.AwardNameLabel.text = "三星奖励：";
			List<PrizeShowData> prizeInfo = PrizeDataMgrMgr.Instance.GetPrizeInfo(fubenConfigData.nPassAwardID3);
			int count = prizeInfo.Count;
			int layoutRow = count - 1;
			for (int l = 0; l < count; l++)
			{
				PrizeShowData prizeShowData = prizeInfo[l];
				this.LevelAwardItemLst[l].SetIconSprite(prizeShowData.eGoodsType, prizeShowData.nGoodsId, false);
				this.LevelAwardItemLst[l].SetNumber(prizeShowData.nGoodsNum, string.Empty);
				this.LevelAwardItemLst[l].transform.localPosition = this.prizeItemPos[layoutRow][l];
				awardCount++;
				if (!this.LevelAwardItemLst[l].gameObject.activeSelf)
				{
					this.LevelAwardItemLst[l].gameObject.SetActive(true);
				}
			}
		}
		// Hides award items unused by this level; awardCount counts the items filled above.
		for (int m = awardCount; m < this.LevelAwardItemLst.Length; m++)
		{
			if (this.LevelAwardItemLst[m].gameObject.activeSelf)
			{
				this.LevelAwardItemLst[m].gameObject.SetActive(false);
			}
		}
		// The level config is read again by indexer. This point is reached only after the
		// TryGetValue above succeeded, so the key exists.
		this.LevelNameLabel.text = string.Empty + LoadConfigMgr.Instance.mDicFbConfigData[levelToPlay].strFbName;
	}

	public void CloseChooseLevelUI()
	{
		// Mirrors OpenChooseLevelUI: it hides the panel and plays the same window sound only when
		// the panel is active.
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		base.gameObject.SetActive(false);
		AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close, false);
	}

	private void OnClickCloseBtn(GameObject go)
	{
		this.CloseChooseLevelUI();
	}

	/// <summary>
	/// Completes the level instantly for special currency, at a cost of
	/// OneKeyCompConsumeNumbers[0]. With too little currency it buys only the shortfall as
	/// diamonds: a cost of 30 with 10 held requests a shop item for 30 - 10 = 20, and the success
	/// handler retries the spend.
	/// </summary>
	private void OnClickOneKeyPassBtn(GameObject go)
	{
		FubenConfigData fubenConfigData = null;
		int levelToPlay = GameLevelMgr.SharedInstance.LevelToPlay;
		LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(levelToPlay, out fubenConfigData);
		if (fubenConfigData == null)
		{
			UnityEngine.Debug.LogError("NOT find Level Info Level : " + levelToPlay);
			return;
		}
		LevelStats levelStatsByLevelId = GameProfile.SharedInstance.Player.mLevelDataMgr.GetLevelStatsByLevelId(levelToPlay);
		if (GameProfile.SharedInstance.Player.specialCurrencyCount < fubenConfigData.OneKeyCompConsumeNumbers[0])
		{
			SkyNetSDKController.PurchaseSuccessEvent += new Action<string>(this.OnSkyNetOneKeyLeveSuccess);
			SkyNetSDKController.PurchaseFailedEvent += new Action<string>(this.OnSkyNetOneKeyLeveFailed);
			PlayerStats player = GameProfile.SharedInstance.Player;
			int count = fubenConfigData.OneKeyCompConsumeNumbers[0] - player.specialCurrencyCount;
			string shopItemIDByCount = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(eItemType.ItemType_Diamond, count);
			SkyNet.PurchaseProduct(shopItemIDByCount);
			return;
		}
		GameProfile.SharedInstance.Player.UpdateTollgateTaskData();
		string moneySDKText = DsTrack.GetMoneySDKText(eStatisticsSDK.ONE_KEY_FUBEN);
		GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Diamond, -fubenConfigData.OneKeyCompConsumeNumbers[0], moneySDKText, string.Empty);
		GameProfile.SharedInstance.CurrentLevelID = levelToPlay;
		GameLevelMgr.SharedInstance.UpdateLevelState();
		WorldMapUIMgr.Instance.OpenBackGroundUI();
		// Serialize runs after the currency deduction and the level-state change, so the save
		// includes both.
		GameProfile.SharedInstance.Serialize();
		this.CloseChooseLevelUI();
	}

	private void OnSkyNetOneKeyLeveSuccess(string productsId)
	{
		// Detaches both handlers so they fire once per purchase and credits the product. It then
		// repeats the currency check and, if it now passes, performs the same spend and completion
		// steps as OnClickOneKeyPassBtn.
		SkyNet.SkyNetDebugLog("OnSkyNetPurchaseSuccess() Called!");
		SkyNetSDKController.PurchaseSuccessEvent -= new Action<string>(this.OnSkyNetOneKeyLeveSuccess);
		SkyNetSDKController.PurchaseFailedEvent -= new Action<string>(this.OnSkyNetOneKeyLeveFailed);
		PlayerStats player = GameProfile.SharedInstance.Player;
		player.AddSDKSuccessItem(productsId);
		FubenConfigData fubenConfigData = null;
		int levelToPlay = GameLevelMgr.SharedInstance.LevelToPlay;
		LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(levelToPlay, out fubenConfigData);
		if (fubenConfigData == null)
		{
			UnityEngine.Debug.LogError("NOT find Level Info Level : " + levelToPlay);
			return;
		}
		if (player != null && player.specialCurrencyCount >= fubenConfigData.OneKeyCompConsumeNumbers[0])
		{
			LevelStats levelStatsByLevelId = player.mLevelDataMgr.GetLevelStatsByLevelId(levelToPlay);
			GameProfile.SharedInstance.Player.UpdateTollgateTaskData();
			string moneySDKText = DsTrack.GetMoneySDKText(eStatisticsSDK.ONE_KEY_FUBEN);
			GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Diamond, -fubenConfigData.OneKeyCompConsumeNumbers[0], moneySDKText, string.Empty);
			GameProfile.SharedInstance.CurrentLevelID = levelToPlay;
			GameLevelMgr.SharedInstance.UpdateLevelState();
			WorldMapUIMgr.Instance.OpenBackGroundUI();
			GameProfile.SharedInstance.Serialize();
			this.CloseChooseLevelUI();
		}
	}

	private void OnSkyNetOneKeyLeveFailed(string productsId)
	{
		// Only logs the failure and detaches the handlers; nothing is charged and the profile is
		// not changed.
		SkyNet.SkyNetDebugLog("OnSkyNetPurchaseFailed() Called!");
		TRAnalytics.logEvent("IAPPurchaseFailed", false, false);
		SkyNetSDKController.PurchaseSuccessEvent -= new Action<string>(this.OnSkyNetOneKeyLeveSuccess);
		SkyNetSDKController.PurchaseFailedEvent -= new Action<string>(this.OnSkyNetOneKeyLeveFailed);
	}

	public void OnClickNormalPassBtn(GameObject go)
	{
		// Starting a level costs one energy. With less than one, it opens the shop's energy page,
		// buys directly when the push-gift manager says so, or asks through a confirm dialog. None
		// of these branches starts the level here.
		if (GameProfile.SharedInstance.Player.energyCount - 1 < 0)
		{
			if (GlobalConfig.IsDirectlyShowShop)
			{
				PELRIMEXShopMgr.Instance.OpenPELRIMEXShopMain(ePELRIMEXShopDataState.ePELRIMEXShopMainUIState_Phy);
				WorldMapUIMgr.Instance.CloseDialog();
				return;
			}
			PlayerStats player = GameProfile.SharedInstance.Player;
			// This is the shortfall needed to reach one energy; for example, 0 energy gives 1. The
			// direct-purchase branch below replaces it with -1 before asking the shop for an item
			// id.
			int differNum = 1 - player.energyCount;
			if (ISingleton<PushGiftManager>.Instance.showMaxAccountingByAction(Accounting_Prop_Action.StartGame, Accounting_Prop_Type.Energy))
			{
				SkyNetSDKController.PurchaseSuccessEvent += new Action<string>(this.OnSkyNetNoamlSuccess);
				SkyNetSDKController.PurchaseFailedEvent += new Action<string>(this.OnSkyNetNomalLeveFailed);
				differNum = -1;
				string shopItemIDByCount = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(eItemType.ItemType_Energy, differNum);
				SkyNet.PurchaseProduct(shopItemIDByCount);
			}
			else
			{
				CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += delegate(bool isOk)
				{
					// The dialog callback first clears mOnClickDelegate so it runs once. It
					// subscribes the purchase handlers only when the player confirms.
					CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate = null;
					if (isOk)
					{
						SkyNetSDKController.PurchaseSuccessEvent += new Action<string>(this.OnSkyNetNoamlSuccess);
						SkyNetSDKController.PurchaseFailedEvent += new Action<string>(this.OnSkyNetNomalLeveFailed);
						string shopItemIDByCount2 = PELRIMEXShopDataMgr.Instance.GetShopItemIDByCount(eItemType.ItemType_Energy, differNum);
						SkyNet.PurchaseProduct(shopItemIDByCount2);
					}
				};
				CommonDialogMgr.Instance.OpenCommonDialogUI(string.Concat(new object[]
				{
					"还需",
					differNum,
					"能量才能开始关卡游戏,",
					PELRIMEXShopDataMgr.Instance.GetShopTipsByCount(eItemType.ItemType_Energy, differNum),
					"？"
				}));
			}
			return;
		}
		// With energy available, the mode is set and one energy is charged before the cull panel
		// opens. The panel then calls StartLeveGame to enter the level and WaitCullPanelSuccess to
		// close the surrounding UI.
		GameController.SharedInstance.mPlayGameMode = ePlayGameMode.ePlayGameMode_Fuben;
		GameController.SharedInstance.CurrentGameMode = GameMode.Subway;
		string moneySDKText = DsTrack.GetMoneySDKText(eStatisticsSDK.START_LEVEL_ENERGY);
		GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Energy, -1, moneySDKText, string.Empty);
		PELRIMEXCullPanelMgr.Instance.OpenPELRIMEXCullPanelUI(new PELRIMEXCullPanelUI.IntoOutFunction(this.StartLeveGame), new PELRIMEXCullPanelUI.WaitFunction(this.WaitCullPanelSuccess));
	}

	private void WaitCullPanelSuccess()
	{
		// Closes the result screen, the tutorial hand, the character select background and this
		// panel once the cull panel signals it is ready.
		LevelResultUIMgr.Instance.CloseLevelResultUI();
		PELRIMEXTutorialHandClick.Instance.Close();
		WndCharacterSelectUIMgr.Instance.CloseBg();
		this.CloseChooseLevelUI();
	}

	private void levelWinGainAward(FubenConfigData levelConfigData, bool bIsFirstPass)
	{
		// Grants each prize from the same list the panel displays: first-pass prizes when
		// bIsFirstPass is true, otherwise the three-star prizes, all logged under
		// LEVEL_PASS_ACHIVE.
		List<PrizeShowData> list = null;
		if (bIsFirstPass)
		{
			list = PrizeDataMgrMgr.Instance.GetPrizeInfo(levelConfigData.nFristPassAwardID);
		}
		else
		{
			list = PrizeDataMgrMgr.Instance.GetPrizeInfo(levelConfigData.nPassAwardID3);
		}
		int count = list.Count;
		string moneySDKText = DsTrack.GetMoneySDKText(eStatisticsSDK.LEVEL_PASS_ACHIVE);
		for (int i = 0; i < count; i++)
		{
			PrizeShowData prizeShowData = list[i];
			GameProfile.SharedInstance.Player.CommonAddAwardItem(prizeShowData.eGoodsType, prizeShowData.nGoodsId, prizeShowData.nGoodsNum, moneySDKText);
		}
	}

	private void StartLeveGame()
	{
		// realStartLevel runs first; the play mode and game mode are then set again and the
		// in-game music starts.
		this.realStartLevel();
		GameController.SharedInstance.mPlayGameMode = ePlayGameMode.ePlayGameMode_Fuben;
		GameController.SharedInstance.CurrentGameMode = GameMode.Subway;
		AudioManager.SharedInstance.PlayBackgroundMusic(AudioManager.Sound_List.Bg_InGame, 0.3f, 1f);
	}

	private void OnSkyNetNoamlSuccess(string productsId)
	{
		// Detaches both purchase handlers first so a later purchase does not start another level,
		// then credits the product through AddSDKSuccessItem. The level then starts directly,
		// without the cull panel used by the click path.
		SkyNet.SkyNetDebugLog("OnSkyNetPurchaseSuccess() Called!");
		SkyNetSDKController.PurchaseSuccessEvent -= new Action<string>(this.OnSkyNetNoamlSuccess);
		SkyNetSDKController.PurchaseFailedEvent -= new Action<string>(this.OnSkyNetNomalLeveFailed);
		PlayerStats player = GameProfile.SharedInstance.Player;
		player.AddSDKSuccessItem(productsId);
		// The level starts, and one energy is charged, only if the purchase left at least one.
		if (GameProfile.SharedInstance.Player.energyCount - 1 >= 0)
		{
			this.realStartLevel();
			GameController.SharedInstance.mPlayGameMode = ePlayGameMode.ePlayGameMode_Fuben;
			GameController.SharedInstance.CurrentGameMode = GameMode.Subway;
			AudioManager.SharedInstance.PlayBackgroundMusic(AudioManager.Sound_List.Bg_InGame, 0.3f, 1f);
			string moneySDKText = DsTrack.GetMoneySDKText(eStatisticsSDK.START_LEVEL_ENERGY);
			GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Energy, -1, moneySDKText, string.Empty);
		}
	}

	private void OnSkyNetNomalLeveFailed(string error)
	{
		// Logs the failure to analytics and detaches the handlers; the player's energy is left
		// unchanged.
		SkyNet.SkyNetDebugLog("OnSkyNetPurchaseFailed() Called!");
		TRAnalytics.logEvent("IAPPurchaseFailed", false, false);
		SkyNetSDKController.PurchaseSuccessEvent -= new Action<string>(this.OnSkyNetNoamlSuccess);
		SkyNetSDKController.PurchaseFailedEvent -= new Action<string>(this.OnSkyNetNomalLeveFailed);
	}

	private void realStartLevel()
	{
		// Shared start sequence: advance the level manager, close the level info and world-map
		// background UI, then start a normal game in the controller.
		GameLevelMgr.SharedInstance.StartLevel();
		LevelInfoMgr.ShareInstance.CloseLevelInfoMgr();
		WorldMapUIMgr.Instance.backGroundUI.CloseUI();
		GameController.SharedInstance.NewStartGame(GameType.GameType_Nomal, true);
	}

	public void UpdateNormalPassBtn(bool isShowTutorial)
	{
		// Tutorial mode pins the button's UIPanel to a fixed render queue starting at 6000 with
		// depth 28. Otherwise the panel goes back to automatic queueing at depth 22.
		if (isShowTutorial)
		{
			this.NormalPassBtn.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
			this.NormalPassBtn.GetComponent<UIPanel>().startingRenderQueue = 6000;
			this.NormalPassBtn.GetComponent<UIPanel>().depth = 28;
		}
		else
		{
			this.NormalPassBtn.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Automatic;
			this.NormalPassBtn.GetComponent<UIPanel>().depth = 22;
		}
	}
}
