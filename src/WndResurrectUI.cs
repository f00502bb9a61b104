/*
 * Runs the paid revive window: the player spends one resurgence energy or buys a revive, or
 * declines, and the fight then ends as failed. OpenWndResurrectUI activates the object, which
 * triggers OnEnable to reset the controls and subscribe to purchase events, then fills in the
 * remaining-revives count, the distance hint and the goddess layout. A revive from energy or from
 * a purchase callback goes through RecurrentSuccess, which shrinks the window and then calls
 * FadeOuObjFinsh to close it and restore the in-game UI.
 */
using UnityEngine;

using System.Collections.Generic;
using Utils.IOS;
using HighlightingSystem;

public class WndResurrectUI : MonoBehaviour {

    private const string strCountDown = "resurgence";
    //奶瓶按键
    public GameObject mResurrectBtn;
    public UISprite mHeidi;
    public UILabel mResurrectTimeLabel;
    public GameObject mCloseBtn;
    public UILabel mEnergyLabel;
	public UILabel   mLeftMeterStaticLabel;
	public UILabel   mMeterLabel;

    private Color mHeidiColor;


    public GameObject mRealMoneyRoot;

    private float time = 6; //重生的秒数
    private float totaltime = 6;

	public GameObject mGoddessBabyUI;
	public List<GameObject> NotShowWhenHasGoddess;
	/// <summary>
	/// Set by CheckGoddess on each open; when true, a revive also restores full health and grants a
	/// random power-up.
	/// </summary>
	private bool hasGoddess = false;

    // Use this for initialization
    void Start () 
	{
        addUIEventListener();
    }

    public void UpdateEnergyNum()
    {
        PlayerStats playerStat = GameProfile.SharedInstance.Player;
        if (playerStat != null)
        {
            mEnergyLabel.text = string.Empty + playerStat.resurgenceEnergy;
        }
    }

    private void StartDropItems()
    {
        for (int i = 0; i < 10; ++i)
        {
            GamePlayer.SharedInstance.ShakePhoneEnemyDropItem(0);
        }
    }



    void OnEnable()
    {
        mCloseBtn.SetActive(true);
        mResurrectBtn.SetActive(true);

        // The overlay starts at half alpha, and time and totaltime both become 0.01, so a
        // SetCountDown run reaches zero on its second tick: 0.01 drops to -0.09 on the first.
        mHeidiColor = new Color(1, 1, 1, 0.5f);
        mHeidi.color = mHeidiColor;
        time = 0.01f;
        totaltime = time;

        mRealMoneyRoot.SetActive(false);

        // With GlobalConfig.IsMM set and no energy left, the real-money section is shown instead
        // of staying hidden.
        if(GlobalConfig.IsMM)
        {
            int energy = GameProfile.SharedInstance.Player.resurgenceEnergy;

            if(energy <= 0)
            {
                mRealMoneyRoot.SetActive(true);
            }
        }

        UpdateEnergyNum();

        // Subscribed here and removed in OnDisable, so each enabled period holds one handler of
        // each; an unbalanced add would run RecurrentSuccess twice per purchase.
        SkyNetSDKController.PurchaseSuccessEvent += OnSkyNetPurchaseReliveSuccess;
        SkyNetSDKController.PurchaseFailedEvent += OnSkyNetPurchaseReliveFailed;

        // When PushGiftManager allows a direct revive offer, StartResur runs 0.1 s later;
        // cancelling first keeps only one call pending.
        if (ISingleton<PushGiftManager>.Instance.showMaxAccountingByAction(Accounting_Prop_Action.DirectShowRevive, Accounting_Prop_Type.All))
        {
            if (IsInvoking("StartResur"))
            {
                CancelInvoke("StartResur");
            }
            Invoke("StartResur", 0.1f);
        }
        // Ten enemy drops with strength 0 are spawned every time the window is enabled.
        StartDropItems();
    }

    void OnDisable()
    {
        if (IsInvoking("SetCountDown"))
        {
            CancelInvoke("SetCountDown");
        }

        SkyNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseReliveSuccess;
        SkyNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseReliveFailed;
    }

    private void addUIEventListener() {
        UIEventListener.Get(mResurrectBtn).onClick += OnResurrectBtn;
        UIEventListener.Get(mCloseBtn).onClick += OnClickCloseBtn;
            
    }


    private void UpdateResurrectAnimation()
    {
        // Alpha rises from 0 to 0.5 as time falls from totaltime to 0; with totaltime 6 and time
        // 3, it is (1 - 0.5) * 0.5 = 0.25.
        float precent = time / totaltime;
        mHeidiColor.a = (1 - precent) * 0.5f;
        mHeidi.color = mHeidiColor;
    }

    private void SetCountDown()
    {
        // At or below zero, the method cancels its own repeat, shows the button and vibrates;
        // Android players with no energy are then offered the purchase through StartResur.
        if(time <= 0){
			if (IsInvoking("SetCountDown")){
				CancelInvoke("SetCountDown");
			}
			mResurrectBtn.SetActive(true);
            Handheld.Vibrate();
            PlayerStats playerStat = GameProfile.SharedInstance.Player;
            if (playerStat != null 
                && playerStat.resurgenceEnergy <= 0
                && Application.platform == RuntimePlatform.Android)
            {
                if (IsInvoking("StartResur"))
                {
                    CancelInvoke("StartResur");
                }
                Invoke("StartResur", 0.1f);
            }
        }
        // Each call lowers time by 0.1, including the call that reaches zero.
        time -= 0.1f;

        UpdateResurrectAnimation();
    }

    private void StartResur()
    {
        // Nothing happens once energy is 1 or more, so a delayed call does not start a purchase
        // the player no longer needs.
        if(GameProfile.SharedInstance.Player.resurgenceEnergy < 1)
        {
            SkyNet.PurchaseProduct("com.dalnorex.runningman.r");
        }
    }

    private void OnClickFastResurrectBtn(GameObject go){
        GamePlayer.SharedInstance.ResurrectPlayer();

        CloseWndResurrectUI();
    }

    private void OnResurrectBtn(GameObject go)
    {
        if(GameProfile.SharedInstance.Player.resurgenceEnergy >= 1)
        {
            // One energy is spent through AddGameMoney with -1 before reviving.
            GameProfile.SharedInstance.Player.AddGameMoney(eItemType.ItemType_Resurgence, -1, string.Empty, string.Empty);
            RecurrentSuccess();
        }
        else
        {
            //不够钱时
            if (ISingleton<PushGiftManager>.Instance.showMaxAccountingByAction(Accounting_Prop_Action.Revive, Accounting_Prop_Type.All))
            {
                //显示礼包
                SureToBuyRevive();
            }
            else
            {
                //显示提示框
                CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate += delegate(bool isOK)
                {
                    // The handler is attached with +=, so clearing the delegate on the first click
                    // stops it stacking with handlers added on later presses.
                    CommonDialogMgr.Instance.mCommonDialogUI.mOnClickDelegate = null;
                    if (isOK)
                    {
                        SureToBuyRevive();
                    }
                };
                CommonDialogMgr.Instance.OpenCommonDialogUI("超级药剂不足,是否立即支付2元购买?");
            }
        }
    }

    private void SureToBuyRevive()
    {
        SkyNet.PurchaseProduct("com.dalnorex.runningman.r");
    }

    private void FadeOuObjFinsh()
    {
        CloseWndResurrectUI();
        IngameUIMgr.Instance.OpenIngameMainUI(false);
        IngameUIMgr.Instance.ControlCollider(true);
        IngameUIMgr.Instance.ShowReurrectSuccessEffect(base.transform.position, false);
    }

    private void RecurrentSuccess()
    {
        if(hasGoddess)
        {
            SetGoddessRecurrent();
        }

        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Resurgence, false, 1, 1, false);
        iTween.ScaleTo(gameObject, iTween.Hash(
              "scale", Vector3.one * 0.00001f,
              "time", 0.5f,
              "easetype", iTween.EaseType.easeInBack,
              "oncomplete", "FadeOuObjFinsh",
              "oncompletetarget", gameObject));
        // Hiding the overlay and both buttons while the window shrinks blocks a second revive or
        // close during the 0.5 s tween.
        mHeidiColor.a = 0;
        mHeidi.color = mHeidiColor;
        mCloseBtn.SetActive(false);
        mResurrectBtn.SetActive(false);

        GamePlayer.SharedInstance.resetRelayIndexList();
        GamePlayer.SharedInstance.FightSuccess();
        // SetLeftTime shows 3 minus this count on the next open.
        GamePlayer.SharedInstance.nResurgenceTimes++;
        GameController.SharedInstance.IsGuidingTearCard = false;
        GameController.SharedInstance.IsGuideingAvoidTearCard = false;

        if(GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Boss)
        {
            BossManager.Instance.ClearWeapons();
        }
    }

    private void OnClickCloseBtn(GameObject go){
        CloseWndResurrectUI();
        // Declining closes the main UI and ends the fight as failed instead of reviving.
        IngameUIMgr.Instance.CloseIngameMainUI();
        MovingBoxMgr.ShareInstance.CheckIsCanCatchBox();
		GamePlayer.SharedInstance.FightFail();
    }

    //打开
    public void OpenWndResurrectUI() 
	{
        // Activation triggers OnEnable before the labels and the goddess layout are filled in.
        NGUITools.SetActive(gameObject, true);
        SetMMLayout();
        SetLeftTime();
        setProgressUI();
        CheckGoddess();
    }

    private void setProgressUI()
    {
        if(GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Fuben){
            int curLevel = GameLevelMgr.SharedInstance.LevelToPlay;
            FubenConfigData config = null;
            int tmpMaxDis = 0;

            // A missing level config is logged and leaves the length at 0, so the label shows 0M.
            if (LoadConfigMgr.Instance.mDicFbConfigData.TryGetValue(curLevel, out config))
            {
                tmpMaxDis = config.nLevelLength;
            }
            else
            {
                Debug.LogError("not find level data level id : " + curLevel);
            }
            // The distance is truncated and clamped at 0: a 3000 length with 2750.6 travelled
            // gives 250M, and 3100 travelled gives 0M.
            int leftDis = tmpMaxDis - (int)GameController.SharedInstance.DistanceTraveled;
            
            if(leftDis < 0){
                leftDis = 0;
            }
            mLeftMeterStaticLabel.gameObject.SetActive(true);
		    mMeterLabel.gameObject.SetActive(true);
		    mLeftMeterStaticLabel.text = "距离终点只有";
		    mMeterLabel.text = leftDis + "M";
        }else if(GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless && !GamePlayer.SharedInstance.mIsPVP){
			DistanceAwardData data = EndlessDistanceAwardDataMgr.Instance.GetFirstShowData();
			
		    int leftDistanceTemp = 0;
		    if(data != null){
			    leftDistanceTemp = (int)(data.nFireDistance - GameController.SharedInstance.AwardDistance);
			    mLeftMeterStaticLabel.gameObject.SetActive(true);
			    mMeterLabel.gameObject.SetActive(true);
			    mLeftMeterStaticLabel.text = "距离下个补给点只有";
			    mMeterLabel.text = leftDistanceTemp + "M";
		    }
            else{
                mLeftMeterStaticLabel.gameObject.SetActive(false);
                mMeterLabel.gameObject.SetActive(false);
            }
        }
        else
        {
            mLeftMeterStaticLabel.gameObject.SetActive(false);
            mMeterLabel.gameObject.SetActive(false);
        }
    }

    private void SetLeftTime()
    {
        // Remaining revives are 3 minus the count so far, for example "1" after two revives.
        mResurrectTimeLabel.text = string.Empty + (3 - GamePlayer.SharedInstance.nResurgenceTimes);
    }

    public void CloseWndResurrectUI() {
        NGUITools.SetActive(gameObject, false);
		// The scale returns to one because RecurrentSuccess leaves the window shrunk to 0.00001;
		// without this, the next open would be invisible.
		this.transform.localScale = Vector3.one;
    }

    public bool GetIsActive()
    {
        return gameObject.active;
    }

    private void OnSkyNetPurchaseReliveSuccess(string productId)
    {
        // Only the revive product id triggers a revive; the purchase is also flagged on the
        // profile and saved.
        if (productId == "com.dalnorex.runningman.r")
        {
            RecurrentSuccess();

            GameProfile.SharedInstance.HasBoughtRevive = true;
            GameProfile.SharedInstance.Serialize();
        }
    }

    private void OnSkyNetPurchaseReliveFailed(string productId)
    {

    }

    private void SetMMLayout()
    {
    }

	private void CheckGoddess(){
		hasGoddess = false;
		
		List<CharacterStats> characters = GameProfile.SharedInstance.Characters;
		for (int i = 0; i < characters.Count; ++i) {
			CharacterStats cs = characters [i];
			// The goddess layout shows when character 1016 is unlocked in the profile's character
			// list.
			if(cs.characterId == 1016 && cs._unlocked){
				hasGoddess = true;
			}
		}
		
		if(hasGoddess){
			SetGoddessUIState (true);
		}else{
			SetGoddessUIState (false);
		}
	}

	private void SetGoddessUIState(bool isShow)
	{
		mGoddessBabyUI.SetActive (isShow);
		for (int i = 0; i < NotShowWhenHasGoddess.Count; ++i) {
			// Each listed object takes the opposite state of the goddess UI.
			NotShowWhenHasGoddess[i].SetActive(!isShow);
		}
	}
	
	private void SetGoddessRecurrent(){
		GamePlayer.SharedInstance.FullBloodResurrect ();
		// RandomMakeProp is scheduled 2.05 s later, just past the 2f value passed to the FuHuo
		// effect.
		GamePlayer.SharedInstance.SpawnPlayerParticleEffect (PlayerParticleEffect.FuHuo, 2f, true);
		Invoke ("RandomMakeProp", 2.05f);
	}
	
	private void RandomMakeProp(){
		// Range(int, int) excludes the upper bound, so rd is 0 to 3 and one of the four power-ups
		// is always chosen.
		int rd = UnityEngine.Random.Range (0, 4);
		switch (rd) {
		case 0:
			GamePlayer.SharedInstance.StartBoost (500.0f, 4.0f, 50.0f);
			break;
		case 1:
			GamePlayer.SharedInstance.StartShield(3);
			break;
		case 2:
			GamePlayer.SharedInstance.StartVacuum(5);
			break;
		case 3:
			GamePlayer.SharedInstance.StartSuperShoe(5);
			break;
		default:
			break;
		}
	}
}
