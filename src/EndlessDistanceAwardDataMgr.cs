/*
 * Holds the endless-mode distance awards in order, with a cursor on the next one to fire. The
 * lazily created singleton copies the config dictionary into a list on first access.
 * UpdateDistanceAwardData compares the distance travelled with the award under the cursor, fires
 * the callback and advances. The preview methods return slices that start at the cursor, and Reset
 * rewinds it to the first award.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EndlessDistanceAwardDataMgr  
{
	//单例
	private static EndlessDistanceAwardDataMgr mInstance;
	//当前奖励索引
	private int mCurrentIndex;
	//预览个数
	private int mPreShowCount;
	//所有的奖励数据
	private List<DistanceAwardData> mDistanceAwardList;
	private EndlessDistanceAwardDataMgr() 
	{
		mDistanceAwardList = new List<DistanceAwardData>();

        // Config keys must run from 1 to Count; the list index is the key minus one, and a missing
        // key makes the dictionary lookup throw.
        Dictionary<int, DistanceAwardData> dicAwardData = LoadConfigMgr.Instance.mDistanceAwardCfgData;
        int CfgCount = dicAwardData.Count;
        int index = 0;
        for (int i = 0; i < CfgCount; i++)
        {
            DistanceAwardData daward = new DistanceAwardData();
            index = i + 1;
            daward = dicAwardData[index];
            mDistanceAwardList.Add(daward);
        }

	}
	
	public static EndlessDistanceAwardDataMgr Instance
	{
		get 
		{
			if (mInstance == null) 
			{
				mInstance = new EndlessDistanceAwardDataMgr ();
			}
			return mInstance;
		}
	}
	//当前已经发送的里程奖励索引
	public int CurrentDistanceIndex
	{
		get
		{
			return mCurrentIndex;
		}
	}

	public List<DistanceAwardData> GetPreShowAwardList(int nPreShowCount)
	{
		mPreShowCount = nPreShowCount;
		// Clamps at the list end. With 10 awards, cursor 8 and count 3, 11 is not below 10, so
		// GetRange(8, 2) returns the last two; once all have fired it returns an empty list. The
		// count is kept for GetFirstShowData.
		if( (mCurrentIndex+nPreShowCount)<mDistanceAwardList.Count)
			return mDistanceAwardList.GetRange(mCurrentIndex, nPreShowCount);
		else
			return mDistanceAwardList.GetRange(mCurrentIndex, mDistanceAwardList.Count-mCurrentIndex);
	}
	//获取要显示的第一个奖励对象
	public DistanceAwardData GetFirstShowData()
	{
		List<DistanceAwardData> mRange = GetPreShowAwardList(mPreShowCount);
		if(mRange!=null  &&   mRange.Count > 0)
			return mRange[0];
		else
			return null;
	}

	public List<DistanceAwardData> GetPreShowAwardList(int nStartIndex,int nCount)
	{
		// No clamping here; a range that runs past the list end throws.
		return mDistanceAwardList.GetRange(nStartIndex,nCount);
	}

	public void UpdateDistanceAwardData(float fDistanceTraveled,Action<bool,DistanceAwardData> fireAwardCallBack,Action updateViewCallBack)
	{
		// Once every award has fired, nothing happens, not even the view callback.
		if (mCurrentIndex >= mDistanceAwardList.Count) 
		{
			return;
		}
		DistanceAwardData dAward = mDistanceAwardList[mCurrentIndex];
		//beign to fire award
		if(fDistanceTraveled>=dAward.nFireDistance
		   && mCurrentIndex <mDistanceAwardList.Count)
		{
			if (fireAwardCallBack != null) 
			{
				if(mCurrentIndex == mDistanceAwardList.Count-1)
				{
					fireAwardCallBack(true,mDistanceAwardList[mCurrentIndex]);
				}
				else 
				{
					fireAwardCallBack(false,mDistanceAwardList[mCurrentIndex]);
				}
			}
			mCurrentIndex += 1 ;
		}
		if (updateViewCallBack != null) 
		{
			updateViewCallBack();
		}
	}
	public void Reset()
	{
		mCurrentIndex = 0;
	}
}
