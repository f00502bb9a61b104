/*
 * Runs one collectible on the track. Each frame it spins, may be pulled toward the player, and is
 * collected once it comes within a squared-distance range, which applies the reward for its
 * BonusType. Update does the per-frame motion, calls PlayerPickItem and, in PVP,
 * PvpEnemyCheckPickItem, then places the shadow. SetItemActive lays and removes items. It first
 * runs Init once, which records the local pose that ResetData restores, and then hides the object,
 * destroys it or returns it to a pool, depending on how it was created. A Letter_Special holder
 * does nothing itself: when activated it loads the next letter prefab as a child and passes the
 * activation on to it.
 */
using UnityEngine;
using System;
using Random = global::UnityEngine.Random;

public class MyBonusItem : MonoBehaviour
{
    /// <summary>
    /// Seconds a dropped item stays still and cannot be collected; it is also passed as the time
    /// argument of the coin collect effect.
    /// </summary>
    private const float g_waitTime = 0.3f;

    /// <summary>
    /// Selects every branch below. Values above None and up to CoinTriple count as coins for vacuum
    /// pull and pick range, and values from Letter_E to Letter_X are letters whose character comes
    /// from the enum name.
    /// </summary>
    public BonusItemType BonusType = BonusItemType.None;

    /// <summary>
    /// Key into PropDataMgr for configured values such as coin amount, boost distance, durations
    /// and health; the value 2009 also turns on the shadow adjustment.
    /// </summary>
    public int nPropID;
    public float AngularVelocity;
    /// <summary>
    /// Used as Euler degrees per frame, scaled by AngularVelocity × 0.2; with the zero default the
    /// item does not spin.
    /// </summary>
    public Vector3 RotationAxis = new Vector3(0f, 0f, 0f);
    public Transform mRotationTrans;
    public Transform Shadow;

    /// <summary>
    /// Set only by Init. Update and ResetData both dereference it, so Init must have run first,
    /// through Start or SetItemActive.
    /// </summary>
    private Transform mCachedTransform;

    /// <summary>
    /// Once set, Update moves the item straight at the player every frame, with no range check;
    /// ResetData and coin pickup clear it.
    /// </summary>
    public bool IsMagnetized;

    /// <summary>
    /// The local pose captured in Init. ResetData puts it back on reactivation, so a reused item
    /// returns to where it was laid.
    /// </summary>
    private Vector3 mScrPos = Vector3.zero;
    private Quaternion mScrRotation = Quaternion.identity;

    /// <summary>
    /// Makes Init run once, from whichever of Start or SetItemActive comes first.
    /// </summary>
    private bool mInitData;

    private bool isFrist;
    private float mStartAngle;

    /// <summary>
    /// mIsCreatePool marks items of the "Coin" SpawnPool. mIsCreateDrop marks items dropped at
    /// runtime: they spin while paused, wait g_waitTime, are pulled in whenever within vacuum
    /// range, and are destroyed or despawned when deactivated.
    /// </summary>
    public bool mIsCreatePool;
    public bool mIsCreateDrop;
    /// <summary>
    /// Collects deltaTime for a dropped item until it reaches g_waitTime; nothing in this class
    /// sets it back to zero.
    /// </summary>
    public float mCanMoveTime;

    private float defaultBoostDistance;
    /// <summary>
    /// Fractional speed gain applied once per frame while magnetized, so the pull speeds up per
    /// frame, not per second.
    /// </summary>
    private float speedAccela = 0.05f;
    private float currentSpeed;

    public string mStrLetter = string.Empty;

    [HideInInspector]
    public bool mIsActive;

    /// <summary>
    /// Set once the PVP rival has claimed this item, so the rival scores it at most once.
    /// </summary>
    private bool bCheckedPvpEnemy;
    /// <summary>
    /// The letter item loaded under a Letter_Special holder; the holder passes its activation state
    /// on to it.
    /// </summary>
    private MyBonusItem mChildBonusItem;

    /// <summary>
    /// The letter of the loaded child. A new child is loaded only when the next letter differs from
    /// it.
    /// </summary>
    private string preLoadLetter = string.Empty;

    /// <summary>
    /// Passed by ref to PreLoadTrackBuilder.OnSwapPrefab when a letter child is taken from the
    /// preload pool.
    /// </summary>
    public PrefabPool mPrefabPool;

    /// <summary>
    /// −300 × 0.008 gives −2.4 degrees about Y, applied each frame to dropped items while the game
    /// is paused or the player is dead.
    /// </summary>
    static private Quaternion sDeltaRotation = Quaternion.Euler(new Vector3(0.0f, -300, 0.0f) * 0.008f);

    /// <summary>
    /// Resources path prefix; the letter and "_prefab" are appended, so letter "E" gives
    /// ".../LetterE_prefab".
    /// </summary>
    static private string g_WayPath = "NonPathModels/NewPickItem/Letter";

    private void Update()
    {
        // A holder has no motion or pickup of its own; its child letter item runs its own Update.
        if (this.BonusType == BonusItemType.Letter_Special)
            return;
        // While paused or dead, dropped items keep spinning and nothing else happens: no pull, no
        // pickup.
        if (GameController.SharedInstance == null || GameController.SharedInstance.IsPaused || GamePlayer.SharedInstance.IsDead)
        {
            if (this.mIsCreateDrop)
            {
                this.mRotationTrans.rotation *= MyBonusItem.sDeltaRotation;
            }
            return;
        }

        // A dropped item spends its first g_waitTime seconds counting time only, so it cannot move
        // or be collected yet.
        if (this.mIsCreateDrop)
        {
            if (this.mCanMoveTime < MyBonusItem.g_waitTime)
            {
                this.mCanMoveTime += Time.deltaTime;
                return;
            }
        }


        if (this.mRotationTrans != null)
        {
            if (this.AngularVelocity != 0f && this.mRotationTrans != null)
            {
                this.mRotationTrans.rotation *= Quaternion.Euler(this.RotationAxis * this.AngularVelocity * 0.2f);
            }
        }


        // The squared distance to the player's collection point serves both the magnet range and
        // the pick range, with no square root.
        Vector3 toPlayer = GamePlayer.SharedInstance.positionForCoinCollection;
        toPlayer -= this.mCachedTransform.position;
        float sqrMagnitude = Vector3.SqrMagnitude(toPlayer);
        // The step is currentSpeed units along the unit direction to the player, and the speed
        // then grows by speedAccela of itself.
        if (this.IsMagnetized)
        {
            toPlayer.Normalize();
            toPlayer *= this.currentSpeed;
            this.mCachedTransform.Translate(toPlayer, Space.World);
            this.currentSpeed += this.currentSpeed * this.speedAccela;
        }
        else
        {
            // Coin types are pulled in only while the player has the Vacuum effect, while dropped
            // items of any type are pulled in. VacuumRangeRadius2 is compared against the squared
            // distance.
            if (((int)this.BonusType > (int)BonusItemType.None && (int)this.BonusType <= (int)BonusItemType.CoinTriple
                && (GamePlayer.SharedInstance.HasBonusEffect(BonusItemType.Vacuum) || this.IsMagnetized))
                || this.mIsCreateDrop)
            {
                if (sqrMagnitude <= BonusItemProtoData.SharedInstance.VacuumRangeRadius2)
                {
                    this.IsMagnetized = true;
                    // Starting speed for the pull; the pull raises it by 5% each frame, so after 20
                    // frames it is about 0.3 × 1.05^20 ≈ 0.8 units per frame.
                    this.currentSpeed = 0.3f;
                }
            }
        }
        // Pickup is tested with the distance measured before this frame's magnet step.
        this.PlayerPickItem(sqrMagnitude);
        if (GamePlayer.SharedInstance.mIsPVP)
        {
            if (!bCheckedPvpEnemy)
            {
                PvpEnemyCheckPickItem(sqrMagnitude);
            }
        }

        setCoinShadowLocalPosition();
    }

    private void Start()
    {
        if (!this.mInitData)
        {
            this.Init();
        }
    }

    /// <summary>
    /// Scores the PVP rival when the player's collection point comes within squared distance 2
    /// (about 1.41 units) of the item. Only Coin, Star1, Star2 and Boost give a reward; Coin gives
    /// nothing without prop data, and Boost falls back to 500.
    /// </summary>
    private void PvpEnemyCheckPickItem(float distanceSqr)
    {

        if (distanceSqr < 2)
        {
            // The rival can claim each item at most once each time it is laid; ResetData clears the flag.
            bCheckedPvpEnemy = true;

            switch (this.BonusType)
            {
                case BonusItemType.Coin:
                    PropBaseData coiPropBaseData = PropDataMgr.Instance.GetPropBaseData(nPropID);
                    if (coiPropBaseData != null)
                    {
                        ISingleton<PVPEnemyAI>.Instance.AddCoinScore(coiPropBaseData.nPropFunctionValue);
                    }
                    break;
                case BonusItemType.Star1:
                    ISingleton<PVPEnemyAI>.Instance.AddStarScore(100);
                    break;
                case BonusItemType.Star2:
                    ISingleton<PVPEnemyAI>.Instance.AddStarScore(200);
                    break;
                case BonusItemType.Boost:
                    PropBaseData boostPropBaseData = PropDataMgr.Instance.GetPropBaseData(nPropID);
                    ISingleton<PVPEnemyAI>.Instance.AddBoost(boostPropBaseData != null ? boostPropBaseData.nPropFunctionValue : 500f);
                    break;
            }
        }

    }


    /// <summary>
    /// Picks the squared pick range for the item type, and when the player is within it, applies
    /// the reward branch for BonusType and then deactivates the item.
    /// </summary>
    private void PlayerPickItem(float distanceSqr)
    {
        // During the final sprint with zero blood, only coins and letters can still be collected;
        // other items are skipped without being consumed.
        if (GamePlayer.SharedInstance.PlayerCurrentBlood == 0
            && GamePlayer.SharedInstance.PlayerFinalSprinting
            && this.BonusType != BonusItemType.Coin)
        {
            if ((int)this.BonusType < (int)BonusItemType.Letter_E || (int)this.BonusType > (int)BonusItemType.Letter_X)
            {
                return;
            }
        }

        // Squared ranges: 1.75 for non-coin types, 2.5 for magnetized coins, 0.5 for other coins.
        // Boost multiplies the range by 1.25, so a magnetized coin's 2.5 becomes 3.125, about 1.77
        // units.
        float pickRangeSqr = 0.5f;
        if ((int)this.BonusType <= (int)BonusItemType.None || (int)this.BonusType > (int)BonusItemType.CoinTriple)
        {
            pickRangeSqr = 1.75f;
        }
        else if (this.IsMagnetized)
        {
            pickRangeSqr = 2.5f;
        }
        else if (GamePlayer.SharedInstance.IsOnAZipline())
        {
            pickRangeSqr = 0.5f;
        }
        if (GamePlayer.SharedInstance.HasBoost)
        {
            pickRangeSqr *= 1.25f;
        }

        if (distanceSqr <= pickRangeSqr)
        {
            PropBaseData propBaseData = null;
            // Gems, letters, DropR and ZongZi look up no prop data, so their branches use only
            // fixed values.
            if (this.BonusType != BonusItemType.Gem
                && ((int)this.BonusType < (int)BonusItemType.Letter_E || (int)this.BonusType > (int)BonusItemType.Letter_X)
                && (this.BonusType != BonusItemType.DropR)
                && (this.BonusType != BonusItemType.ZongZi))
            {
                propBaseData = PropDataMgr.Instance.GetPropBaseData(this.nPropID);
            }

            if (propBaseData != null)
            {
                // A guide tip is shown only the first time for each prop. bIsTip is set and the
                // profile saved so the tip stays shown across sessions.
                if (propBaseData.bIsTip == false)
                {
                    if (string.IsNullOrEmpty(propBaseData.strGuidTip) == false)
                    {
                        IngameUIMgr.Instance.OpenGuidTipUI(propBaseData.nPropID, propBaseData.strPropName, propBaseData.strGuidTip);
                        propBaseData.bIsTip = true;

                        GameProfile.SharedInstance.Serialize();
                    }
                }
            }

            if (this.BonusType == BonusItemType.Coin)
            {
                if (null != propBaseData)
                {
                    int coinCount = propBaseData.nPropFunctionValue;
                    GamePlayer.SharedInstance.AddScore(coinCount);
                    ScoreVerify.Instance.AddVeriftData(eVerifyEnum.eVerifyEnum_Coin, coinCount);
                    // With a combo above 1, every coin adds. With a combo of exactly 1,
                    // tempCoinCount alternates: the first coin raises it from 0 to 1, and the
                    // second resets it and adds, so every second coin counts.
                    if (GamePlayer.SharedInstance.ComboCount > 1)
                    {
                        GamePlayer.SharedInstance.AddComboCount(coinCount);
                    }
                    else if (GamePlayer.SharedInstance.ComboCount == 1)
                    {
                        if (GamePlayer.SharedInstance.tempCoinCount == 1)
                        {
                            GamePlayer.SharedInstance.tempCoinCount = 0;
                            GamePlayer.SharedInstance.AddComboCount(coinCount);
                        }
                        else
                        {
                            GamePlayer.SharedInstance.tempCoinCount++;
                        }
                    }
                }
                
                // Cleared because the object may be reused; ResetData clears it as well on
                // reactivation.
                this.IsMagnetized = false;
                GamePlayer.SharedInstance.AddCoinsToScore(1);
                GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.CoinCollect, g_waitTime,true);
                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Get_Coin, false, 0.5f, 1f, false);
            }
            else if (this.BonusType == BonusItemType.DropR || this.BonusType == BonusItemType.ZongZi)
            {
                GameProfile.SharedInstance.Player.nRCount++;
                GamePlayer.SharedInstance.RDropCount++;

                // The drop counter UI is updated only in Fuben mode or in non-PVP Endless mode;
                // the counts go up in every mode.
                if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Fuben ||
                    (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless && !GamePlayer.SharedInstance.mIsPVP))
                {
                    IngameUIMgr.Instance.SetDropInGameUI(GamePlayer.SharedInstance.RDropCount);
                }

                GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.CoinCollect, g_waitTime,true);
                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Get_Coin, false, 0.5f, 1f, false);
            }
            else if (this.BonusType == BonusItemType.CoinDouble || this.BonusType == BonusItemType.CoinTriple)
            {
              
            }
            else if (this.BonusType == BonusItemType.Boost)
            {
                // Uses a 500 distance when the prop has no data.
                this.defaultBoostDistance = 500f;
                if (null != propBaseData)
                {
                    this.defaultBoostDistance = propBaseData.nPropFunctionValue;
                }
                GamePlayer.SharedInstance.StartBoost(this.defaultBoostDistance, 4f, 50f);

                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.pickup_boost, false, 1f, 1f, false);
                GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.GetProp, 1,true);

                // The UI time is distance over the modified maximum run speed, so 500 at a speed
                // of 50 gives 10 seconds.
                float propTime = this.defaultBoostDistance / GamePlayer.SharedInstance.getModfiedMaxRunVelocity();
                // The buff is kept under the effect's own function type, the one the effect bar
                // looks up, so a Boost item with no prop data works too. The same holds for the
                // Vacuum, Shield and Shoe branches.
                float timeLiness = GamePlayer.SharedInstance.PropTimeliness(ePropFuctionType.ePropFuctionType_Boost, propTime);
                IngameUIMgr.Instance.ShowPropEffectsUI(ePropFuctionType.ePropFuctionType_Boost, PrizeGoodsType.PrizeGoods_Item, nPropID, timeLiness);
            }
            else if (this.BonusType == BonusItemType.Vacuum)
            {
                float duration = 5f;
                if (null != propBaseData)
                {
                    // The function value is read in ten-thousandths of a second, so 50000 gives 5
                    // seconds.
                    duration = propBaseData.nPropFunctionValue / 10000f;
                }
                GamePlayer.SharedInstance.StartVacuum(duration);
                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.pickup_Magnet, false, 1f, 1f, false);
                GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.GetProp,1,true);
                float timeLiness = GamePlayer.SharedInstance.PropTimeliness(ePropFuctionType.ePropFuctionType_Vacuum, duration);
                IngameUIMgr.Instance.ShowPropEffectsUI(ePropFuctionType.ePropFuctionType_Vacuum, PrizeGoodsType.PrizeGoods_Item, nPropID, timeLiness);


            }
            else if (this.BonusType == BonusItemType.Shield)
            {

                // For a shield the function value is a hit count, not a time; the UI duration
                // comes from GetShieldDurationBoost instead.
                int lifecount = 1;
                if (null != propBaseData)
                {
                    lifecount = propBaseData.nPropFunctionValue;
                }
                GamePlayer.SharedInstance.StartShield(lifecount);
                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.pickup_shield, false, 1f, 1f, false);

                float timeLiness = GamePlayer.SharedInstance.PropTimeliness(ePropFuctionType.ePropFuctionType_Shield, GameProfile.SharedInstance.GetShieldDurationBoost());
                IngameUIMgr.Instance.ShowPropEffectsUI(ePropFuctionType.ePropFuctionType_Shield, PrizeGoodsType.PrizeGoods_Item, nPropID, timeLiness);
            }
            else if (this.BonusType == BonusItemType.Gem)
            {
                GamePlayer.SharedInstance.AddGemsToScore(1);
                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.PickUp_Prop, false, 1f, 1f, false);
                GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.GetProp, 1f,true);
            }
            else if (this.BonusType == BonusItemType.MegaCoin)
            {
                
            }
            else if (this.BonusType == BonusItemType.Medikit)
            {
                
            }
            else if (this.BonusType == BonusItemType.Star1)
            {
                int score = 100;
                if (null != propBaseData)
                {
                    score = (propBaseData.nPropFunctionValue);
                }
                GamePlayer.SharedInstance.StartAddScroe(score);

                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.pickup_Star, false, 1f, 1f, false);
                GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.Get_Star, 1f,true);


            }
            else if (this.BonusType == BonusItemType.Star2)
            {
                int score = 200;
                if (null != propBaseData)
                {
                    score = (propBaseData.nPropFunctionValue);
                }
                GamePlayer.SharedInstance.StartAddScroe(score);

                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.pickup_Star, false, 1f, 1f, false);
                GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.Get_Star, 1f, true);

            }
            else if (this.BonusType == BonusItemType.Physical1)
            {
                // During the final sprint the health is not added, but the item is still
                // deactivated at the end of the method.
                if (!GamePlayer.SharedInstance.PlayerFinalSprinting)
                {
                    int bloodValue = 100;
                    if (null != propBaseData)
                    {
                        bloodValue = propBaseData.nPropFunctionValue;
                    }

                    GamePlayer.SharedInstance.AddPlayerCurrentBlood(bloodValue);
                    AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.PickUp_Prop, false, 1f, 1f, false);
                    GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.GetProp, 1f,true);
                }
            }
            else if (this.BonusType == BonusItemType.Physical2)
            {
                if (!GamePlayer.SharedInstance.PlayerFinalSprinting)
                {
                    int bloodValue = 200;
                    if (null != propBaseData)
                    {
                        bloodValue = propBaseData.nPropFunctionValue;
                    }

                    GamePlayer.SharedInstance.AddPlayerCurrentBlood(bloodValue);
                    AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.PickUp_Prop, false, 1f, 1f, false);
                    GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.GetProp, 1f,true);
                }
            }
            else if (this.BonusType == BonusItemType.Bulletproof)
            {
            }
            else if (this.BonusType == BonusItemType.Tanke)
            {
            }
            else if (this.BonusType == BonusItemType.Shoe)
            {
                float duration = 5f;
                if (null != propBaseData)
                {
                    duration = propBaseData.nPropFunctionValue / 10000f;
                }
                GamePlayer.SharedInstance.StartSuperShoe(duration);
                AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.PickUp_Prop, false, 1f, 1f, false);
                GamePlayer.SharedInstance.SpawnPlayerParticleEffect(PlayerParticleEffect.GetProp, 1f,true);
                float timeLiness = GamePlayer.SharedInstance.PropTimeliness(ePropFuctionType.ePropFuctionType_RunningShoes, duration);
                IngameUIMgr.Instance.ShowPropEffectsUI(ePropFuctionType.ePropFuctionType_RunningShoes, PrizeGoodsType.PrizeGoods_Item, nPropID, timeLiness);
            }
            else if(this.BonusType == BonusItemType.GlideFly)
            {
                // Pauses the game, which stops Update's pull and pickup for every item until play
                // resumes, then opens the panel.
                GameController mGameController = GameController.SharedInstance;
                mGameController.IsPaused = true;
                GamePlayer.SharedInstance.doPlayAnimation(GamePlayer.AnimType.kMyIdle, false, true, 0.1f);
                IDSASCullPanelMgr.Instance.Open(true);
             }
            else if ((int)this.BonusType >= (int)BonusItemType.Letter_E && (int)this.BonusType <= (int)BonusItemType.Letter_X)
            {
                // After the letter is recorded, the parent's MyBonusItem, the holder that loaded
                // this letter, is deactivated too. That passes false back down to this child as
                // well.
                LetterCollectManager.FinshOneLetter(mStrLetter);
                MyBonusItem item = this.transform.parent.GetComponent<MyBonusItem>();
                if (item != null)
                {
                    item.SetItemActive(false);
                }
            }
            // Runs for every pickup in range, including types whose branch does nothing.
            this.SetItemActive(false);
        }
    }

    /// <summary>
    /// Loads the letter prefab, from Resources when there is no PreLoadController or from the
    /// preload pool otherwise. It parents the object at this holder's origin with unit scale and
    /// returns its MyBonusItem, or null if loading fails.
    /// </summary>
    private MyBonusItem LoacLetter(string letter)
    {
        preLoadLetter = letter;

        string itemPrefabPath = string.Empty;
        GameObject go = null;
        if (PreLoadController.Instance == null)
        {
            itemPrefabPath = MyBonusItem.g_WayPath + preLoadLetter + "_prefab";
            go = GameObject.Instantiate(Resources.Load(itemPrefabPath)) as GameObject;
        }
        else
        {
            itemPrefabPath = "Letter" + preLoadLetter + "_prefab";
            int index = PreLoadTrackBuilder.GetPoolPrefabIndex(eSaveRoadState.eSaveRoadState_Prop, itemPrefabPath);
            // −1 means the path is not yet in the pool, so it is registered. If registering also
            // returns −1, go stays null and the method returns null.
            if (index == -1)
            {
                index = PreLoadTrackBuilder.AddPrefabToPool(eSaveRoadState.eSaveRoadState_Prop, itemPrefabPath);
            }
            if (index != -1)
            {
                go = PreLoadTrackBuilder.OnSwapPrefab(eSaveRoadState.eSaveRoadState_Prop, index, null, ref mPrefabPool).gameObject;
            }
        }
        if (go == null)
        {
            return null;
        }
        go.transform.parent = this.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        MyBonusItem item = go.GetComponent<MyBonusItem>();
        if (item == null)
        {
            Debug.LogError("path is error = " + itemPrefabPath);
            return null;
        }
        return item;
    }

    /// <summary>
    /// Also called by PlayerPickItem with false. Letter_Special holders take the lower branch, and
    /// every other type takes one of three disposal paths chosen by mIsCreatePool and
    /// mIsCreateDrop.
    /// </summary>
    public void SetItemActive(bool isActive)
    {
        this.mIsActive = isActive;
        if (this.BonusType != BonusItemType.Letter_Special)
        {
            if (!this.mInitData)
            {
                this.Init();
            }
            if (!this.mIsCreatePool)
            {
                if (!this.mIsCreateDrop)
                {
                    // Plain placed items are only shown or hidden, so the same object can be laid
                    // again.
                    this.mCachedTransform.gameObject.SetActive(isActive);
                }
                else
                {
                    if (PreLoadController.Instance == null)
                    {
                        // Without a preload controller, dropped items are destroyed instead of
                        // pooled.
                        UnityEngine.Object.Destroy(base.gameObject);
                    }
                    else
                    {
                        // The pool state follows the type: coins go back under Coin, and
                        // everything else under Drop. Clearing mIsCreateDrop makes the reused
                        // object act as a plain item.
                        eSaveRoadState state = this.BonusType == BonusItemType.Coin ? eSaveRoadState.eSaveRoadState_Coin : eSaveRoadState.eSaveRoadState_Drop;
                        this.transform.localScale = Vector3.one;
                        this.mIsCreateDrop = false;
                        mPrefabPool = null;
                        PreLoadTrackBuilder.OnDespawnPrefab(state, this.mPrefabPool, this.transform);
                    }
                }
            }
            else
            {
                // Pooled coins are despawned into the "Coin" pool and reparented under it.
                SpawnPool spawn = PoolManager.Pools["Coin"];
                if (spawn != null)
                {
                    spawn.Despawn(this.transform, spawn._perPrefabPoolOptions[0], true, true);
                    this.transform.parent = spawn.transform;
                }
            }
            // Activation restores the recorded pose and clears magnet and PVP state.
            if (isActive == true)
            {
                ResetData();
            }
        }
        else
        {
            // On activation the next letter comes from the current mode. Any mode other than
            // Endless or Fuben gives an empty string, which takes the error branch.
            if (isActive)
            {
                string letter = string.Empty;
                if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless)
                {
                    letter = LetterCollectManager.EnlessNextLettr();
                }
                else if (GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Fuben)
                {
                    letter = LetterCollectManager.FubenNextLetter();
                }
                if (letter != string.Empty)
                {
                    // The same letter reuses the existing child; a different letter disposes of
                    // the old child before loading the new one.
                    if (preLoadLetter != letter)
                    {
                        if (null != mChildBonusItem)
                        {
                            if (PreLoadController.Instance == null)
                            {
                                UnityEngine.Object.Destroy(mChildBonusItem.gameObject);
                            }
                            else
                            {
                                if (mPrefabPool != null)
                                {
                                    mPrefabPool = null;
                                    PreLoadTrackBuilder.OnDespawnPrefab(eSaveRoadState.eSaveRoadState_Prop, mPrefabPool, mChildBonusItem.transform);
                                }
                            }
                        }
                        mChildBonusItem = LoacLetter(letter);

                    }
                    
                }
                else
                {
                    Debug.LogError("strletter is error");
                }
            }
            // Both activation and deactivation are passed to the child, so hiding the holder hides
            // its letter.
            if (null != mChildBonusItem)
            {
                mChildBonusItem.SetItemActive(isActive);
            }
        }
    }

    /// <summary>
    /// Makes a reused item behave as freshly laid. currentSpeed is left as is, since magnetizing
    /// sets it again, and mCanMoveTime is also left unchanged.
    /// </summary>
    private void ResetData()
    {
        this.mCachedTransform.localPosition = this.mScrPos;
        if (this.mRotationTrans != null)
        {
            this.mRotationTrans.localRotation = this.mScrRotation;
        }
        this.IsMagnetized = false;
        this.bCheckedPvpEnemy = false;
    }

    private void Init()
    {
        this.mCachedTransform = this.transform;
        this.mScrPos = this.mCachedTransform.localPosition;
        // mStartAngle gets a random value from 0 to 180 degrees; only Init assigns it.
        this.mStartAngle = Random.Range(0f, 180f);
        if (this.mRotationTrans != null)
        {
            this.mScrRotation = this.mRotationTrans.localRotation;
        }
        this.mInitData = true;
        if ((int)this.BonusType >= (int)BonusItemType.Letter_E && (int)this.BonusType <= (int)BonusItemType.Letter_X)
        {
            // Takes the last character of the enum name, so Letter_E gives "E".
            this.mStrLetter = this.BonusType.ToString();
            this.mStrLetter = mStrLetter.Substring(mStrLetter.Length - 1, 1);
        }
    }

    public void setCoinShadowLocalPosition()
    {
        if (Shadow == null)
        {
            return;
        }

        // For prop 2009, the shadow's local y is set to −(|y| − 0.2), where y is the item's local
        // height. An item at y = 1.5 gets a shadow at −1.3, which with unit scale and no rotation
        // is 0.2 above the parent's origin level.
        if (nPropID == 2009)
        {
            float shadowLocalPositionY = -(Mathf.Abs(this.gameObject.transform.localPosition.y) - 0.2f);
            Vector3 shadowLocalPosition = Shadow.localPosition;
            shadowLocalPosition.y = shadowLocalPositionY;
            Shadow.localPosition = shadowLocalPosition;
        }
    }
}
