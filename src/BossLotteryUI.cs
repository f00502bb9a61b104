/*
 * Runs the box lottery after a victory. OpenLotteryUI stores the grade and puts every box back
 * into a working pool. It then reads the grade's result config for the number of draws and each
 * box's quality. Each button press spends one draw: MoveLotterySelect animates a selector over the
 * pool, and LottertyMoveEnd opens the chosen box and removes it from the pool. It then rolls a
 * prize from that box's key range, shows it and credits it to the profile. Pressing with no draws
 * left closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossLotteryUI : MonoBehaviour
{
	public UILabel mLotteryTimeLabel;
	public GameObject mLotteryBtn;
	public List<BossLotteryItem> mItems;
	public MoveLotterySelect mSelectMaskTrans;
	public GameObject mLotteryHeidi;
	public UISprite mLotterySelcetSprite;
	
	/// <summary>
	/// Holds the boxes not yet opened. Opened boxes are removed so they cannot be drawn again.
	/// </summary>
	private List<BossLotteryItem> mTempArrs;
	private int mLotteryTimes;
	private BossGrade mBossGrade;
	
	// Use this for initialization
	void Start()
	{
		UIEventListener.Get(mLotteryBtn).onClick += OnLotteryBtn;
	}
	
	private void Lottery()
	{
		// With one box left, it is opened directly without the selector animation.
		if ( mTempArrs.Count <= 1 )
		{
			LottertyMoveEnd(0);
		}
		else
		{
			// The winning box is chosen here, before the animation, and passed to
			// MoveLotterySelect, which reports the end index back.
			int index = Random.Range(0,mTempArrs.Count);
			mSelectMaskTrans.StartLottery(mTempArrs,index,LottertyMoveEnd,MoveNextCallBack);
		}
	}
	
	private void MoveNextCallBack( int index )
	{
		if(index >= 0 && index<mTempArrs.Count)
		{
			// Copies the highlighted box's sprite onto the selector sprite.
			mLotterySelcetSprite.spriteName = string.Empty + mTempArrs[index].mMaskSprite.spriteName;
			AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.RollScoreA);
		}
	}

	private void LottertyMoveEnd( int endIndx )
	{
		BossLotteryItem endItem = mTempArrs[endIndx];
		mTempArrs.RemoveAt(endIndx);
		// The button comes back as soon as the draw ends, while the box animation is still
		// playing.
		mLotteryBtn.SetActive(true);
		mLotteryHeidi.gameObject.SetActive(false);
		AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.OpenBox);
		Dictionary<int,BossLotteryConfig> itemDics = LoadConfigMgr.Instance.mBossLotteryConfigData;
		BossLotteryConfig item = null;
		Dictionary<int,BossBoxConfigData> boxDics = LoadConfigMgr.Instance.mBossBoxConfigData;
		BossBoxConfigData box = null;

		if ( !boxDics.TryGetValue(endItem.mQuality, out box) )
		{
			Debug.LogError("Not Find BoxQuality");
			return;
		}
		
		// Range's upper bound is exclusive for ints, so rate runs from 1 to 10000.
		int rate = UnityEngine.Random.Range(1,10001);
		int key = 0;
		// The first key in the box's range whose rate window holds the roll wins. With rows
		// covering 1-6000 and 6001-10000, a roll of 7500 picks the second. If none matches, key
		// ends at lotteryMaxNum + 1 and nothing is awarded.
		for( key = box.lotteryMinNum; key <= box.lotteryMaxNum ; key ++ )
		{
			if( itemDics.TryGetValue(key,out item) &&
				rate >= item.getItemMinRate && rate <= item.getItemMaxRate )
			{
				break;
			}
		}
		if ( key > box.lotteryMaxNum )
		{
			Debug.LogError("没有开出物品");
			return;
		}
		int itemNum = item.getItemNum;
		if (null != endItem )
		{
			endItem.SetData(item,itemNum);
			endItem.Play();
		}
		
		PlayerStats playerStats = GameProfile.SharedInstance.Player;
		if (playerStats != null)
		{
			playerStats.CommonAddAwardItem((PrizeGoodsType)item.itemType,item.itemID,itemNum,string.Empty);
			GameProfile.SharedInstance.Serialize();
		}
		
	}
	
	private void OnLotteryBtn( GameObject go )
	{
		if ( mLotteryTimes <= 0 )
		{
			CloseLotteryUI();
		}
		else
		{
			// The draw is counted before the animation starts.
			mLotteryTimes --;
			UpdateLotteryTimesLabel();
			
			mLotteryBtn.SetActive(false);
			mLotteryHeidi.gameObject.SetActive(true);
			
			AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close);
			Lottery();
		}
	}
	
	private void ResetData()
	{
		int count = mItems.Count;
		// A copy is used so that removals during draws leave mItems whole for the next opening.
		mTempArrs = new List<BossLotteryItem>(mItems);
		for ( int i = 0; i < count; ++ i )
		{
			mTempArrs[i].ResetData();
		}
		mLotteryBtn.SetActive(true);
	}
	
	private void UpdateLotteryTimesLabel()
	{
		mLotteryTimeLabel.text = string.Empty + mLotteryTimes;
	}
	
	private BossResultConfig mBossResultConfig;
	private void UpdateItems()
	{
		Dictionary<int,BossResultConfig> itemDics = LoadConfigMgr.Instance.mBossResultConfigData;
		mBossResultConfig = null;
		if (!itemDics.TryGetValue((int)mBossGrade , out mBossResultConfig))
		{
			Debug.LogError("not find bossGrade = " + (int)mBossGrade);
			return;
		}
		mLotteryTimes = mBossResultConfig.lotteryNum;
		UpdateLotteryTimesLabel();
		int count = mItems.Count;
		// Qualities are applied only when the config lists exactly one per box; otherwise the
		// boxes keep their earlier qualities.
		if (mBossResultConfig.boxQualityArr.Length == count)
		{
			for ( int i = 0; i < count; ++ i )
			{
				mItems[i].SetQuality(mBossResultConfig.boxQualityArr[i]);
			}
		}
	}
	
	public void OpenLotteryUI( BossGrade grade )
	{
		gameObject.SetActive(true);
		mBossGrade = grade;
		ResetData();
		UpdateItems();
		mSelectMaskTrans.Close();
		mLotteryHeidi.gameObject.SetActive(false);
	}
	
	private void CloseLotteryUI()
	{
		AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close);
		gameObject.SetActive(false);
	}
}
