/*
 * Shows one promotional super gift icon at a time, cycling through the gifts whose carousel window
 * is open and whose purchase limit is not yet reached. Open rebuilds the candidate list of [gift
 * ID, display seconds] pairs from config, shows a random entry and subscribes to the
 * purchase-limit event. Update then swaps the icon each time the current entry's seconds run out,
 * but only while more than one candidate exists. OnSuperGiftOverTime drops a gift that reached its
 * limit and replaces the icon if that gift was showing. A click forwards the shown gift's award ID
 * to PushGiftManager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 1 从配置文件中获取喜爱礼包启动时间列表
/// 2 循环程序播放,每个停留stayTime
/// </summary>
public class CarouselPackageManager : MonoBehaviour {

	[SerializeField]
	UIGrid mGrid;
	[SerializeField]
	GameObject mNewSprite;

	/// <summary>
	/// Taken from this same GameObject; its spriteName is replaced with each gift's title sprite.
	/// </summary>
	UISprite mSprite;

	/// <summary>
	/// 可以展示轮播的礼包的列表(决定换新礼包时使用)
	/// 列表 存储SuperGiftID及维持的时间
	/// </summary>
	private List<int[]> mListToCarouselPackages;

	/// <summary>
	/// Index of the entry to show next, not the one on screen; it wraps back to 0 after the last
	/// entry.
	/// </summary>
	private int currentIndex=0;

	/// <summary>
	/// Seconds since the last switch; compared with lastTime and reset to 0 by FindNextCarouseItem.
	/// </summary>
	private float currentAddiveTime=0;

	/// <summary>
	/// 当前轮播的礼包ID
	/// </summary>
	private int currentShowId=0;

	/// <summary>
	/// Display seconds of the entry on screen, copied from the entry's second slot (mIconLastTime).
	/// </summary>
	private int lastTime=0;

	void Awake()
	{
		mSprite = GetComponent<UISprite>();
		UIEventListener.Get(this.gameObject).onClick += OnClickPackage;
	}

	/// <summary>
	/// Reuses the list if it already exists. A gift qualifies when it is flagged for carousel, is
	/// not bought out, and the current time falls in its window, for example start 10:00 with
	/// mCarouselLastTime 2 qualifies from 10:00 to 12:00 inclusive. When mCarouselLastTime is 0,
	/// start and end coincide and the gift qualifies any time after its start, with no end. Award
	/// 6006 is skipped unless GlobalConfig.IsShow01 is set.
	/// </summary>
	private void SetUpCarouselPackageList()
	{
		if (mListToCarouselPackages != null)
			mListToCarouselPackages.Clear();
		else
			mListToCarouselPackages = new List<int[]>();
		
		SuperGiftConfigData giftData;

		foreach (var kvp in LoadConfigMgr.Instance.mDicSuperGiftData)
		{
			giftData = kvp.Value;
			//没有渠道号则不显示这个
			if (giftData.nAwardID==6006 && !GlobalConfig.IsShow01)
			{
				continue;
			}

			DateTime   hotStartDate;

			hotStartDate = giftData.mCarouselStartTime;
			if (giftData.mIsCarousel && !GameProfile.SharedInstance.BoughtEnoughSuperGiftTimes(kvp.Key))
			{
				DateTime hotLatestDate;
				hotLatestDate = hotStartDate.AddHours(giftData.mCarouselLastTime);

				//当开始时间和结束时间设置一致,将不考虑时间限制，只要是过期的都播一个
				if (hotStartDate==hotLatestDate)
				{
					if ((System.DateTime.Now) > hotStartDate )
					{
						mListToCarouselPackages.Add(new int[]{kvp.Key,giftData.mIconLastTime});
					}
				}
				else if ((System.DateTime.Now) >= hotStartDate && (System.DateTime.Now) <= hotLatestDate)
				{
					mListToCarouselPackages.Add(new int[]{kvp.Key,giftData.mIconLastTime});
				}
			}
		}
	}
		

	void OnDisable()
	{
		GameProfile.SharedInstance.OnSuperGiftBoughtTimeOverLimitTime -= OnSuperGiftOverTime;
	}

	/// <summary>
	/// Does nothing when currentShowId is 0 or is not in the super gift config.
	/// </summary>
	void OnClickPackage(GameObject go)
	{
		SuperGiftConfigData giftData;
		if (LoadConfigMgr.Instance.mDicSuperGiftData.TryGetValue(currentShowId, out giftData))
		{
			PushGiftManager.Instance.canShowCurrentGiftId(giftData.nAwardID, false);
		}
	}

	/// <summary>
	/// 是否有可播的图标有则返回True
	/// </summary>
	public bool Open()
	{
		SetUpCarouselPackageList();

		if (mListToCarouselPackages == null || mListToCarouselPackages.Count <= 0)
			return false;

		// Example: with 3 entries and a random pick of 2, entry 2 is shown and currentIndex wraps
		// to 0, so entry 0 comes next.
		currentIndex = UnityEngine.Random.Range(0, mListToCarouselPackages.Count);
		int superGiftId = mListToCarouselPackages[currentIndex][0];
		lastTime = mListToCarouselPackages[currentIndex][1];
		currentIndex = currentIndex + 1 >= mListToCarouselPackages.Count ? 0 : currentIndex + 1;

		SetCurrentIconById(superGiftId);

		// Each Open adds one handler; OnClose and OnDisable each remove one.
		GameProfile.SharedInstance.OnSuperGiftBoughtTimeOverLimitTime += OnSuperGiftOverTime;

		return true;
	}

	public void OnClose ()
	{
		GameProfile.SharedInstance.OnSuperGiftBoughtTimeOverLimitTime -= OnSuperGiftOverTime;
	}

	void Update()
	{
		if (mListToCarouselPackages.Count > 1)
		{
			//序列中有超过一个才转换

			currentAddiveTime += Time.deltaTime;

			// When the timer expires, FindNextCarouseItem resets it and returns the entry at the
			// current index before advancing; Open has already moved the index past the entry it
			// shows.
			if (currentAddiveTime > lastTime)
			{
				SetCurrentIconById(FindNextCarouseItem());
			}
		}

	}

	/// <summary>
	/// 切换礼包图标
	/// </summary>
	void SetCurrentIconById(int superGiftId)
	{
		// 0 is what FindNextCarouseItem returns for an empty list, so the carousel button is
		// disabled instead of showing an icon.
		if (superGiftId == 0)
		{
			WndCharacterSelectUIMgr.Instance.DisableCarouselPackageBtn();
			return;
		}
		
		currentShowId = superGiftId;

		SuperGiftConfigData giftData;
		if (LoadConfigMgr.Instance.mDicSuperGiftData.TryGetValue(superGiftId, out giftData))
		{
			mSprite.spriteName =  giftData.titleSpriteName;

			NGUITools.SetActive(mNewSprite.gameObject, giftData.mIsShowEffect);
		}
	}

	/// <summary>
	/// 查询下一个name
	/// </summary>
	/// <returns></returns>
	int FindNextCarouseItem(bool bAdd =true)
	{
		if (mListToCarouselPackages == null || mListToCarouselPackages.Count <= 0)
			return 0;

		int temp = mListToCarouselPackages[currentIndex][0];
		lastTime = mListToCarouselPackages[currentIndex][1];
		currentAddiveTime = 0f;

		if (bAdd)
		{
			currentIndex = currentIndex + 1 >= mListToCarouselPackages.Count ? 0 : currentIndex + 1;
		}

		currentIndex = Mathf.Clamp(currentIndex,0,mListToCarouselPackages.Count-1);

		return temp;
	}

	/// <summary>
	/// The break matters: removing from a List during foreach would throw on the next iteration.
	/// Only the first entry with the matching ID is removed.
	/// </summary>
	void OnSuperGiftOverTime(int superGiftId)
	{
		foreach (var item in mListToCarouselPackages)
		{
			if (item[0] == superGiftId)
			{
				mListToCarouselPackages.Remove(item);
				break;
			}
		}

		// Keeps the index in range after a removal, e.g. count 3 and index 2 become count 2 and
		// index 1.
		currentIndex = Mathf.Clamp(currentIndex,0,mListToCarouselPackages.Count-1);

		if (currentShowId == superGiftId)
		{
			//如果这个generator现在正在刷新这个的话
			SetCurrentIconById(FindNextCarouseItem(false));
		}
	}

}
