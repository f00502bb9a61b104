/*
 * Queues item tips and shows them one at a time for two seconds each. OpenGuidTipUI adds a tip and
 * shows it at once unless a timer is already running. UpdateUI shows the head of the list, removes
 * it and schedules CloseGuidTipUI. That call shows the next queued tip, or hides the panel when
 * none remain; special tip panels and the blood-out panel are toggled separately.
 */
using UnityEngine;
using System.Collections.Generic;

public class IngameGuidTip
{
    public int itemID;
    public string strName;
    public string strTip;
    public IngameGuidTip(int itemID,string strName,string strTip)
    {
        this.itemID = itemID;
        this.strName = strName;
        this.strTip = strTip;
    }
}

public class GuidTipUI : MonoBehaviour 
{
	public List<IngameGuidTip> mIngameGuidTipList = new List<IngameGuidTip>();

    public UISprite mItemSprite;
    public UILabel mItemNameLabel;
    public UILabel mItemTip;

    public UIPanel mBlootOutTips;

	public GameObject GuidItemUI;

    public List<GameObject> SpecialTipPanels;//特殊提示的界面

	public static bool bHaveBeenTip = false;

    public void OpenGuidTipUI(int itemID, string strName, string strTip)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
		if(!GuidItemUI.activeSelf)
		{
			GuidItemUI.SetActive(true);
		}
		IngameGuidTip igTip = new IngameGuidTip(itemID,strName,strTip);
		mIngameGuidTipList.Add (igTip);
		// While a tip is shown the new one waits in the list; the timer shows it next.
		if (!IsInvoking("CloseGuidTipUI"))
		{
			UpdateUI();
		}
	}

	void UpdateUI()
	{
		if(mIngameGuidTipList.Count > 0)
		{
			IngameGuidTip tip= mIngameGuidTipList[0];

            UIDialogMgr.Instance.SetItemSpriteAtlasForItemID(mItemSprite, tip.itemID, true, false);

            mItemNameLabel.text = string.Empty + tip.strName;

			mItemTip.text = string.Empty + tip.strTip;

			// Restarts the two-second timer for the tip now shown.
			if (IsInvoking("CloseGuidTipUI"))
			{
				CancelInvoke("CloseGuidTipUI");
			}

			Invoke("CloseGuidTipUI",2f);
			mIngameGuidTipList.RemoveAt(0);
		}
	}


    /// <summary>
    /// 清楚积存的道具提示信息
    /// </summary>
	public void ClearDate()
	{
		// Drops only the queued tips; a tip already on screen stays until its timer ends.
		mIngameGuidTipList.Clear ();
	}


    /// <summary>
    /// 关闭道具提示界面
    /// </summary>
	public void CloseGuidTipUI()
	{
		// With tips still queued, this shows the next one instead of closing.
		if(mIngameGuidTipList.Count>0)
		{
			UpdateUI();
		}
		else
		{
			if(GuidItemUI.activeSelf)
			{
				GuidItemUI.SetActive(false);
			}
			if(gameObject.activeSelf)
			{
				gameObject.SetActive(false);
			}
		}
	}

    /// <summary>
    /// 开启特殊提示界面
    /// </summary>
    public void OpenSpecialTipUI(eSpecialTip state)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
		if (state == eSpecialTip.eTipsSpeed) 
		{
			// Static, so once the speed tip has been shown it stays set across instances.
			bHaveBeenTip = true;
		}
        // SpecialTipPanels is indexed by the enum value, so its order must match eSpecialTip.
        SpecialTipPanels[(int)state].SetActive(true);
    }

    public void BloodRunOutTip()
    {
        mBlootOutTips.gameObject.SetActive(true);
    }
    public void CloseBloodRunOutTip()
    {
        mBlootOutTips.gameObject.SetActive(false);
    }

   public void CloseTipUI()
   {
       // If tips are still queued, this shows the next one rather than hiding the item tip; the
       // special panels are hidden either way.
       CloseGuidTipUI();
       for (int i = 0,max=SpecialTipPanels.Count; i<max; i++)
       {
           SpecialTipPanels[i].SetActive(false);
       }
   }
}
