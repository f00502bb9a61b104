/*
 * A single lottery box on the boss reward screen. SetQuality picks the box sprite from the box
 * config, ResetData shows the closed box, and SetData fills in the won item. Play shrinks the box
 * away, bounces the item icon in, and then shows the count. The two animation steps are chained by
 * iTween oncomplete messages sent to this object by method name.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossLotteryItem : MonoBehaviour
{
	public UILabel mItemNum;
	public UISprite mMaskSprite;
	public UISprite mItemIconSprite;
	
	public int mQuality
	{
		get;
		set;
	}
	
	public void SetQuality( int quality )
	{
		mQuality = quality;
		Dictionary<int,BossBoxConfigData> itemDics = LoadConfigMgr.Instance.mBossBoxConfigData;
		BossBoxConfigData itemInfo = null;
		// An unknown quality leaves the mask sprite as it was.
		if (itemDics.TryGetValue(mQuality, out itemInfo))
		{
			mMaskSprite.spriteName = string.Empty + itemInfo.strBoxSpriteName;
		}
	}
	
	public void ResetData()
	{
		mMaskSprite.gameObject.SetActive(true);
		mItemIconSprite.gameObject.SetActive(false);
		mItemNum.gameObject.SetActive(false);
	}
	
	public void SetData( BossLotteryConfig data , int num)
	{
		mItemNum.text = "x" + num;
		UIDialogMgr.Instance.SetGoodsItemSprite((PrizeGoodsType)data.itemType, mItemIconSprite, data.itemID, false,false);
	}
	
	public void Play()
	{
		mMaskSprite.transform.localScale = Vector3.one;
		// The oncomplete names are sent as messages, so renaming ScaleOutItemFinsh or
		// ScaleInItemFinsh breaks the chain.
		iTween.ScaleTo(mMaskSprite.gameObject,iTween.Hash( "scale",Vector3.one * 0.001f,"time",0.5f ,
		                                                  "easetype",iTween.EaseType.linear,
		                                                  "oncomplete","ScaleOutItemFinsh","oncompletetarget",gameObject));
	}
	
	private void ScaleOutItemFinsh()
	{
		mMaskSprite.gameObject.SetActive(false);
		mItemIconSprite.gameObject.SetActive(true);
		// The icon starts near zero size so the bounce grows it to full size.
		mItemIconSprite.transform.localScale = Vector3.one * 0.001f;
		iTween.ScaleTo(mItemIconSprite.gameObject,iTween.Hash( "scale",Vector3.one,"time",0.5f ,
		                                                  "easetype",iTween.EaseType.easeOutBounce,
		                                                  "oncomplete","ScaleInItemFinsh","oncompletetarget",gameObject));
	}
	
	private void ScaleInItemFinsh()
	{
		mItemNum.gameObject.SetActive(true);
	}
}
