/*
 * Shows the boss victory screen and pays out its rewards. OpenBossWinUI fills in distance and
 * time, computes the score, and looks up the result config for that score. It sets the grade
 * sprite, opens the lottery panel when the grade grants draws, credits the config's coin reward
 * and a random set of bonus items, and saves the profile. Closing goes back to the boss pre-war
 * props screen with the same back navigation as the loss screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossWinUI : MonoBehaviour
{
	public GameObject mCloseBtn;
	public GameObject mShareBtn;
	public UILabel mDistanceLabel;
	public UILabel mRunTimeLabel;
	public UISprite mGradeSprite;
	public UILabel mScoreLabel;
	public ChooseLevelCommItem mCoinItem;
	
	public List<ChooseLevelCommItem> mItems;
	
	void Start()
	{
		UIEventListener.Get(mCloseBtn).onClick += OnCloseBtn;
		UIEventListener.Get(mShareBtn).onClick += OnShareBtn;
	} 
	
	/// <summary>
	/// Stops the RollScoreA sound before leaving the screen.
	/// </summary>
	void OnCloseBtn( GameObject go )
	{
		AudioManager.SharedInstance.StopGameEffectsMusic(AudioManager.Sound_List.RollScoreA);
		CloseBossWinUI();
		WndCharacterSelectUIMgr.Instance.OpenBg(true);
		PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXBoosPrewarPropsManiUI();
		PELRIMEXShopMgr.Instance.mPELRIMEXShopMainUI.PreWindowCallBack = 
			new UIBase.preWindowOpenCallBack(PELRIMEXPrewarPropsMgr.Instance.OpenPELRIMEXBoosPrewarPropsManiUI);
		
		PELRIMEXPrewarPropsMgr.Instance.mPELRIMEXPrewarPropsMainUI.PreWindowCallBack = 
			new UIBase.preWindowOpenCallBack(WndCharacterSelectUIMgr.Instance.OpenWndCharacterSelectUI);
	}
	
	void OnShareBtn( GameObject go )
	{
		ShareManager.Instance.Open(gameObject);
	}
	
	public void OpenBossWinUI()
	{
		gameObject.SetActive(true);
		UpdateUI();
		// The share button is hidden after every refresh.
		mShareBtn.SetActive(false);
	}
	private void CloseBossWinUI()
	{
		gameObject.SetActive(false);
	}
	
	private int mTotleScore = 0;

    private void UpdateUI()
	{
		//距离
		mDistanceLabel.text = string.Empty + (int)GameController.SharedInstance.DistanceTraveled + "m";
		//时间
		mRunTimeLabel.text = string.Empty + (int)GameController.SharedInstance.mBossPlayTime + "s";
		//星级

		int scorePercent = LevelResultMainUI.AddScorePercent();
		// A fixed distance is passed to the base score calculation instead of the distance
		// actually travelled.
		int totalDis = 5000;
		int time = (int)GameController.SharedInstance.mBossPlayTime;
		mTotleScore = LevelResultMainUI.GetTotalScore(scorePercent,totalDis);
		// Adds 30% of the player's remaining health, truncated, so 250 health gives 75 points. A
		// time-based bonus from GameProfile is added after that.
		mTotleScore += (int)(GamePlayer.SharedInstance.PlayerCurrentBlood * 0.3f);
		mTotleScore += GameProfile.SharedInstance.GetPlayBossAddScore(time);
		mScoreLabel.text = string.Empty + mTotleScore;
        BossResultConfig  resultConfig = LoadConfigMgr.Instance.GetBossResultConfigDataByScore(mTotleScore);
        BossGrade grade = (BossGrade)resultConfig.grade;
		
		UpdateGradeScore(grade);
		// The lottery panel opens on top only for grades whose config grants at least one draw.
		if ( resultConfig.lotteryNum > 0 )
		{
			BossResultUIMgr.Instance.OpenBossLotteryUI(grade);
		}
		//金币奖励
		mCoinItem.SetIconSprite(1001,false);
		mCoinItem.SetNumber(resultConfig.coinNum,string.Empty);
		PlayerStats playerStats = GameProfile.SharedInstance.Player;
		playerStats.CommonAddAwardItem(PrizeGoodsType.PrizeGoods_Item,1001,resultConfig.coinNum,string.Empty);
		
		//抽奖获得
		UpdateGetItem(resultConfig);
		GameProfile.SharedInstance.Serialize();
	}
	
	private void UpdateGetItem(BossResultConfig data)
	{
		int awardNum = data.awardNum;
		Dictionary<int,BossLotteryConfig> itemDics = LoadConfigMgr.Instance.mBossLotteryConfigData;
		List<int> keys = new List<int>(itemDics.Keys);
		//清除以地框取余的时候不是当前范围的数据
		for ( int i = 0; i < keys.Count; ++ i )
		{
			// The index steps back after each removal so the element that shifts into slot i is
			// still checked.
			if ( keys[i] < data.commonMinRange || keys[i] > data.commonMaxRange )
			{
				keys.RemoveAt(i);
				-- i;
			}
		}
		int itemIndex = 0;
		int index = 0;
		int key = 0;
		BossLotteryConfig item = null; 
		PlayerStats playerStatus = GameProfile.SharedInstance.Player;
		for ( ; awardNum > 0 ; -- awardNum)
		{
			// Keys are drawn without replacement, so no item repeats within one award.
			index = Random.Range(0,keys.Count);
			key = keys[index];
			keys.RemoveAt(index);
			item = itemDics[key];
			// Only draws that fit a display slot are credited; draws beyond the last slot are
			// dropped.
			if ( itemIndex < mItems.Count )
			{
				mItems[itemIndex].Open();
				mItems[itemIndex].SetIconSprite((PrizeGoodsType)item.itemType,item.itemID,false);
				// The shown number is the item's getItemNum, the amount credited below.
				mItems[itemIndex].SetNumber(item.getItemNum,string.Empty);
				++ itemIndex;
				playerStatus.CommonAddAwardItem((PrizeGoodsType)item.itemType,item.itemID,item.getItemNum,string.Empty);
			}
		}
		//关闭多余的ui
		for ( ; itemIndex < mItems.Count; ++ itemIndex )
		{
			// Hides the slots left unused.
			mItems[itemIndex].Close();
		}
	}
	
	private void UpdateGradeScore( BossGrade grade)
	{
		switch ( grade )
		{
		case BossGrade.BossGrade_SS:	
			mGradeSprite.spriteName = "SS";
			break;
		case BossGrade.BossGrade_S:	
			mGradeSprite.spriteName = "S";
			break;
		case BossGrade.BossGrade_AA:
			mGradeSprite.spriteName = "A+";
			break;
		case BossGrade.BossGrade_A:
			mGradeSprite.spriteName = "A";
			break;

		case BossGrade.BossGrade_B:	
			mGradeSprite.spriteName = "B";
	     	break;
		}
		// Resizes the sprite to its native pixel size. A grade not listed above keeps the previous
		// sprite.
		mGradeSprite.MakePixelPerfect();
	}
}
