/*
 * Shows upcoming endless-mode distance awards as icons on a bar and animates each award as it
 * fires. Update asks the data manager to check the distance; it calls OnFireAward when a threshold
 * is reached and refreshes the bar every call. A fired award's fly item tweens to a centre point,
 * then, by nFlyType, either tweens to a fixed local point or homes in on the player frame by
 * frame. Both paths end in OnTweenEnd, which grants the award; after the last award the panel
 * closes and will not reopen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EndlessDistanceAwardUI : MonoBehaviour 
{
	private const int g_Start_x = -167;
	private bool isActive;
	[SerializeField]
	private SampleIcon[] icons;
    private float showRatio = 0.6f;

	private List<DistanceAwardData> mShowList = null;

	[SerializeField]
	UILabel mTipLabel;
	/// <summary>
	/// 飞行中的光束
	/// </summary>
	[SerializeField]
	private SampleIcon mFlyItem;

    private Vector3 mFlyItemOrigPos = Vector3.zero;

    private Vector3 mCenterPoint = new Vector3(183, -528);

    private bool bIsLastAward=false;//最后一个奖励

    private DistanceAwardData mCurentAwardData;//当前要获取的奖励

    private Camera mWorldCamera;
    private Camera mUICamera;
    private Transform mPlayerTrans;
 
    /// <summary>
    /// 开启永恒模式里程奖励
    /// </summary>
    public void OpenEndlessDistanceAwardUI()
    {
        // Only OnFireAward changes bIsLastAward, so after the last award fires this method always
        // returns early.
        if (bIsLastAward)
        {
            return;
        }

        if (mWorldCamera == null || mUICamera == null)
        {
            InitCamera();
        }

        if (mPlayerTrans == null)
        {
            mPlayerTrans = GamePlayer.SharedInstance.transform;
        }

        // Shown only in endless mode outside PVP. The fly item's position is captured here so it
        // can be put back after each fly.
        if(GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless && !GamePlayer.SharedInstance.mIsPVP)
        {
            this.gameObject.SetActive(true);
            mFlyItemOrigPos = mFlyItem.transform.localPosition;
            isActive = true;
        }
    }

    public void CloseThisPanel()
    {
        isActive = false;
        mFlyItem.transform.localPosition = mFlyItemOrigPos;
        this.gameObject.SetActive(false);
    }

	void InitCamera()
	{
		mWorldCamera = NGUITools.FindCameraForLayer(GamePlayer.SharedInstance.gameObject.layer);
		mUICamera = NGUITools.FindCameraForLayer(this.gameObject.layer);
	}

    void UpdateEndlessDistanceAwardUI()
    {
		// Returns up to three awards, so icons needs at least three slots.
		mShowList = EndlessDistanceAwardDataMgr.Instance.GetPreShowAwardList(3);
		float fTraveled = GameController.SharedInstance.AwardDistance;
		float fRange = 0.0f;

		if((mShowList!=null)&&(mShowList.Count>0))
		{
			float icon_x = 0.0f;
			for(int i=0;i<mShowList.Count;i++)
			{
				// Icons sit along the bar at 0.6 units per metre from x = -167. An award 200 m
				// ahead lands at 120 - 167 = -47 and is shown; one 600 m ahead lands at 193 and is
				// hidden by the 160 limit. A passed award goes left of -167 and is hidden too.
				fRange=mShowList[i].nFireDistance-fTraveled;
				if(i==0)
				{
                    mTipLabel.text = (int)fRange + "m";
				}
				icon_x = showRatio*fRange+g_Start_x;
				icons[i].transform.localPosition = new Vector3(icon_x, 0.0f, 0);
				icons[i].transform.localScale = Vector3.one;
				icons[i].SetIcon((PrizeGoodsType)mShowList[i].nType, mShowList[i].nAwardItemID);
				icons[i].gameObject.SetActive(((icons[i].transform.localPosition.x < 160.0f) && (icons[i].transform.localPosition.x > g_Start_x)));
			}
			// Icons past the previewed awards are hidden.
			for(int i = mShowList.Count; i< icons.Length; i++)
			{
				icons[i].gameObject.SetActive(false);
			}
		}
    }

    void Update()
    {
        if (isActive)
        {
            EndlessDistanceAwardDataMgr.Instance.UpdateDistanceAwardData(
                GameController.SharedInstance.AwardDistance, OnFireAward, UpdateEndlessDistanceAwardUI);

            if (mStartMove2Player)
            {
                Fly2Player();
            }

        }
    }

    private bool mStartMove2Player = false;

    private Vector3 mPlayerUIPositon
    {
        get
        {
            // Maps the player into UI space: world to screen with the world camera, then screen to
            // world with the UI camera. The result is lifted by 0.2 and its z is zeroed.
            Vector3 pos = mWorldCamera.WorldToScreenPoint(mPlayerTrans.position);
            pos = mUICamera.ScreenToWorldPoint(pos);
            pos.y += 0.2f;
            pos.z = 0;
            return pos;
        }
    }

    void OnFireAward(bool lastAward,DistanceAwardData awardData)
    {
        bIsLastAward = lastAward;
        mCurentAwardData = awardData;
        mFlyItem.gameObject.SetActive(true);
        mFlyItem.SetIcon((PrizeGoodsType)mCurentAwardData.nType,mCurentAwardData.nAwardItemID);
        StartFly();
    }

    /// <summary>
    /// 飞行出现
    /// </summary>
    void StartFly()
    {
        // After 0.8 s iTween calls OnFly2CenterEnd by name on this object, so the method name must
        // match the string. The item grows to twice its scale on the way.
        iTween.MoveTo(mFlyItem.gameObject, iTween.Hash("position", mCenterPoint, "oncomplete", "OnFly2CenterEnd", "islocal", true, "time", 0.8f,
            "oncompletetarget", this.gameObject));
        iTween.ScaleTo(mFlyItem.gameObject, Vector3.one * 2, 0.8f);
    }

    void OnFly2CenterEnd()
    {
        // nFlyType 1 sends the item to its parent's local origin, and 2 homes in on the player.
        // Any other value leaves it at the centre and grants no award.
        if (mCurentAwardData.nFlyType == 1)
        {
            StartCoroutine(TweenCenter2TopLeft());
        }
        else if (mCurentAwardData.nFlyType == 2)
        {
            StartCoroutine(Tween2Player());
        }
    }

    IEnumerator TweenCenter2TopLeft()
    {
        //先放大一下
        iTween.ScaleTo(mFlyItem.gameObject, iTween.Hash("scale", Vector3.one * 5, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBack));
        // The 0.3 s wait lets the 0.2 s pop finish before the next tween starts.
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(mFlyItem.gameObject, iTween.Hash("position", Vector3.zero, "oncomplete", "OnTweenEnd", "islocal", true, "time", 1f,
                "oncompletetarget", this.gameObject));
        iTween.ScaleTo(mFlyItem.gameObject, Vector3.zero, 1f);
    }

    IEnumerator Tween2Player()
    {
        //先放大一下
        iTween.ScaleTo(mFlyItem.gameObject, iTween.Hash("scale", Vector3.one * 5, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.3f);
        // From here Update moves the item each frame through Fly2Player, while it shrinks to
        // nothing over 0.9 s.
        mStartMove2Player = true;
        iTween.ScaleTo(mFlyItem.gameObject, Vector3.zero, 0.9f);
    }

    void Fly2Player()
    {
        Vector3 offsetPos = mPlayerUIPositon - mFlyItem.transform.position;
        // Lands once the player is within this frame's step (in UI world units), which the
        // fixed step would otherwise jump over back and forth.
        if (Mathf.Abs(offsetPos.magnitude) < Time.deltaTime * 1.1f)
        {
            OnTweenEnd();
            mStartMove2Player = false;
        }

        // Normalising gives a constant speed of 1.1 UI world units per second. The target is
        // re-read every frame, so the item follows the player as they move.
        offsetPos = offsetPos.normalized;

        mFlyItem.transform.position += offsetPos * Time.deltaTime * 1.1f;
    }

    //光束落点
    void OnTweenEnd()
    {
        // The item is hidden and returned to its start before the award is granted, so the next
        // award starts from the same place.
        mFlyItem.gameObject.SetActive(false);
        mFlyItem.transform.localPosition = mFlyItemOrigPos;
        GainAward();

        if (bIsLastAward)
        {
            CloseThisPanel();
        }

    }

    void GainAward()
    {
        // Only item awards whose prop function type is 2 take effect here; they add
        // nPropFuctionValue to the player's current blood.
        if (mCurentAwardData.nType == (int)PrizeGoodsType.PrizeGoods_Item)
        {
            ItemData itemData;
            if (LoadConfigMgr.Instance.mDicItemData.TryGetValue(mCurentAwardData.nAwardItemID, out itemData))
            {
                if (itemData.nPropFuctionType == 2)//增加血量
                {
                    int totalBlood = itemData.nPropFuctionValue;
                    GamePlayer.SharedInstance.AddPlayerCurrentBlood(totalBlood);

                }
            }
        }
      
    }
}
