/*
 * Shows a timed prop's icon with a radial countdown. The open method links the item to the
 * player's buff of the same function type and starts the timer. Update then runs SetCountDown each
 * frame. It shrinks the fill and writes the remaining fraction into the buff, and hides the item
 * when time runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class PELRIMEXPropCountDownItem : MonoBehaviour 
{
	public UISprite mItemSprite;
	public UISprite mCountdownProcess;
	private float mCountdownTime;
    private float mTotalTime;
    [HideInInspector]
	public ePropFuctionType mFunctionType;

    private PlayerBuffData mPlayerBuffData;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (mPlayerBuffData != null)
        {
            SetCountDown();
        }
	}

	public void OpenPELRIMEXPropCountDownItem(ePropFuctionType funcType, PrizeGoodsType goodsType,int goodsID,float countDownTime)
	{
        mPlayerBuffData = null;

		mFunctionType = funcType;

        List<PlayerBuffData> bufflist = GamePlayer.SharedInstance.mPlayerBuffDataList;

        // With no matching buff the item still shows, but nothing counts down, because Update acts
        // only when a buff was found.
        PlayerBuffData findData = bufflist.Find(data => { return data.functionType == funcType; });

        if (findData != null)
        {
            mPlayerBuffData = findData;
        }

		this.gameObject.SetActive(true);
		UIDialogMgr.Instance.SetGoodsItemSprite(goodsType,mItemSprite, goodsID,false,false);
		mCountdownProcess.fillAmount = 1.0f;
		mCountdownTime = countDownTime;
        mTotalTime = mCountdownTime;
	}

	public void ClosePELRIMEXPropCountDownItem()
	{
		this.gameObject.SetActive(false);
	}

	void SetCountDown()
	{
		if(mCountdownProcess == null)
		{
            return;
		}

        if (mPlayerBuffData == null)
        {
            return;
        }

        // Also ends when the buff's fTimeliness has dropped to zero. Both values are zeroed so the
        // buff reads as expired.
        if (mCountdownTime <= 0 || mPlayerBuffData.fTimeliness <= 0f)
        {
            ClosePELRIMEXPropCountDownItem();
            mPlayerBuffData.fTimeliness = 0;
            mCountdownTime = 0;
        }
        else
        {
            // The fill is set before the decrement, so it shows last frame's remainder. With 10 s
            // total and 4 s left, fill is 0.4 and fTimeliness becomes (4 - deltaTime) / 10, a
            // fraction rather than seconds.
            mCountdownProcess.fillAmount = mCountdownTime / mTotalTime;
            mCountdownTime -= Time.deltaTime;
            mPlayerBuffData.fTimeliness = mCountdownTime / mTotalTime;
        }	
	}
}
