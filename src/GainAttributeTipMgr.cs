/*
 * Pools the floating tips shown when an attribute changes. The singleton is loaded as a dialog
 * through UIDialogMgr on first access. GainAttributeTip takes a free item or instantiates a new
 * one, fills it, starts a one-second rising fade and re-stacks the depths. When an item's fade
 * ends, UIUpFadeOut calls back and the item returns to the free list. CloseAllItem hides every
 * item in use and frees them all at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class GainAttributeTipMgr : MonoBehaviour 
{
	private List<GainTipItem> mUseGainTipItems = new List<GainTipItem>();
	private List<GainTipItem> mNoGainTipItems = new List<GainTipItem>();

	private static GainAttributeTipMgr instance;

	public static GainAttributeTipMgr Instance
	{
		get
		{
			if(instance == null)
			{
				GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_GainAttributeTipMgr);
				instance = go.GetComponent<GainAttributeTipMgr>();
			}
			return instance;
		}
	}

	public Transform mItemRoot;
	static string g_GainTipItemPath = "UI/GainTipItem";
	private  GainTipItem InstanceGainTipItem()
	{
		// New items start at mItemRoot's origin with unit scale and no rotation. A prefab without
		// GainTipItem is logged and yields null.
		GameObject goItem = Instantiate(Resources.Load(g_GainTipItemPath)) as GameObject;
		goItem.transform.parent =  mItemRoot;
		goItem.transform.localPosition = Vector3.zero;
		goItem.transform.localScale = Vector3.one;
		goItem.transform.localRotation = Quaternion.identity;
		GainTipItem gainTipItem = goItem.GetComponent<GainTipItem>();
		if(gainTipItem == null)
		{
			Debug.LogError("path is error = " + g_GainTipItemPath);
			return null;
		}
		UIUpFadeOut upfade = goItem.GetComponent<UIUpFadeOut>();
		if(upfade != null)
		{
			// Subscribed once at creation, so reused items are not subscribed again.
			upfade.mEndCallBackFunction += new UIUpFadeOut.AnimationEndFunction(AddItemEndAnimation);
		}
		return gainTipItem;
	}
	
	public void GainAttributeTip(eGainType gainType,int num,bool isAdd)
	{
		GainTipItem gainItem = null;
		if(mNoGainTipItems.Count > 0)
		{
			gainItem = mNoGainTipItems[0];
			mNoGainTipItems.RemoveAt(0);
			mUseGainTipItems.Add(gainItem);
		}
		else
		{
			gainItem = InstanceGainTipItem();
			mUseGainTipItems.Add(gainItem);
		}

		gainItem.SetGainTipItem(gainType,num,isAdd);
		float dFadeOut = 1.0f;
		gainItem.StartUpFadeOut(dFadeOut);
		int downIndex = mUseGainTipItems.Count-1;
		int downL = downIndex + 1;
		Vector3 localPosition = gainItem.transform.localPosition;
		// Names and sets z for items from the newest down to index 1. With three in use, item 2
		// becomes "3" at z -3 and item 1 becomes "2" at z -2; item 0 is left as is.
		for(int i = downIndex;i > 0;i--)
		{
			mUseGainTipItems[i].gameObject.name = downL.ToString();
			localPosition = mUseGainTipItems[i].transform.localPosition;
			localPosition.z = 0 - downL;
			downL--;
			mUseGainTipItems[i].transform.localPosition = localPosition;
		}
	}

	private void AddItemEndAnimation(GameObject go)
	{
		GainTipItem tipItem = go.GetComponent<GainTipItem>();
		if(go != null)
		{
			// A freed item goes to the back of the free list, and reuse takes index 0 first.
			mNoGainTipItems.Add(tipItem);
			mUseGainTipItems.Remove(tipItem);
		}
	}

	public void CloseAllItem()
	{
		for(int i = 0,max = mUseGainTipItems.Count;i<max;i++)
		{
			mUseGainTipItems[i].CloseItem();
		}
		mNoGainTipItems.AddRange(mUseGainTipItems);
		mUseGainTipItems.Clear();
	}
}
