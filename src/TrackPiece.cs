/*
 * Fills a track piece with pooled child objects described by a road configuration for its piece
 * type, records them grouped by road state, and returns them to their pools when the piece is
 * despawned. PackageTrackpieceData walks each configured state, may replace a coin entry with a
 * drop, letter or glide-fly prop, places every spawned transform and stores it in
 * mPackageTrackDatas. It then passes any obstacles to ObstacleDection.
 * DespawnPackageTrackpieceData undoes this and clears the dictionary, so a fill should be followed
 * by a despawn before the next fill.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This behaviour describes a segment of a track. In endless mode, TrackPiece prefabs are loaded 
/// in and out as the the player travels down the track
/// </summary>
public partial class TrackPiece : DynamicElement
{
    /// <summary>
    /// Left starts at 0, so Left to LeftAndRight are 0 to 3 and Total equals 4, the number of those
    /// entries. None sits outside that range at -1.
    /// </summary>
    public enum CoinPlacement
    {
        None = -1,
        Left = 0,
        Center,
        Right,
        LeftAndRight,
        Total,
    }

    /// <summary>
    /// Each handler receives the piece and a segment index within it.
    /// </summary>
    public delegate void DoTurnHandler(TrackPiece trackPiece, int segmentIndex);
    public delegate void DoZipLineGrabHandler(TrackPiece trackPiece, int segmentIndex);
    public delegate void DoZipLineHangHandler(TrackPiece trackPiece, int segmentIndex);
    public delegate void DoZipLineLetGoHandler(TrackPiece trackPiece, int segmentIndex);
    public delegate void DoZipLineClearBaseHandler(TrackPiece trackPiece, int segmentIndex);

    /// <summary>
    /// 打包保存轨道数据
    /// </summary>
    private void PackageTrackpieceData(PieceType type)
    {
        // Stays true in modes other than level and non-PVP endless, but dropRate then stays 0.
        // Random.Range(1, 10000) gives at least 1, so no R drop can happen there.
        bool mResult = true;//是否可以刷新R卡
        bool isSpecial = ISingleton<EndlessRankNetwork>.Instance.IsSpecialDay;

        ePlayGameMode mPlayMode = GameController.SharedInstance.mPlayGameMode;

        float dropRate = 0;//刷R卡的概率

        if (mPlayMode == ePlayGameMode.ePlayGameMode_Fuben)
        {
            int levelID = GameLevelMgr.SharedInstance.LevelToPlay;
            dropRate = RDropDataMgr.GetDropRate(mPlayMode, levelID);//获取闯关刷R卡的概率
            // Level mode allows no drop when its switch is off or the player's level count has
            // reached its cap.
            if (LEVEL_SWITCH == false || GamePlayer.SharedInstance.LevelRCount >= LEVEL_MAX_R_COUNT)
            {
                mResult = false;
            }
        }
        else if (mPlayMode == ePlayGameMode.ePlayGameMode_Endless && !GamePlayer.SharedInstance.mIsPVP)
        {
            dropRate = RDropDataMgr.GetDropRate(mPlayMode, 0);//获取无尽模式刷R卡的概率

            if (ENDLESS_SWITCH == false || GamePlayer.SharedInstance.EndlessRCount >= ENDLESS_MAX_R_COUNT)
            {
                mResult = false;
            }
        }

        // Entries from an earlier fill are dropped here without returning them to pools, so
        // DespawnPackageTrackpieceData must run first.
        mPackageTrackDatas.Clear();
        LoadConfigMgr.Instance.LoadPackageRoadDataConfigData();

        Dictionary<int, ReadlyRoadBaseDate> mPackageRoadConfas = LoadConfigMgr.Instance.mPackageRoadConfigData;

        ReadlyRoadBaseDate mReadlyRoadBaseData = null;//需要打包的数据
        Obstacle mObstacleItem = null;

        List<PackageTrackTransData> mRoadTrans = null;

        if (GameController.SharedInstance.IsShowLetterInEndless)
        {
            // Cycles 0, 1, 2 while letters are shown, and a letter is placed only when it is 0.
            // Starting from 0, the calls give 1, 2, 0, so every third packaged piece can carry
            // one.
            generateLetterIndex++;
            generateLetterIndex = generateLetterIndex % 3;
        }

        bool mIsFind = false;
        // If the type has no configuration, nothing is spawned and the obstacle step finds an
        // empty dictionary.
        if (mPackageRoadConfas.TryGetValue((int)type, out mReadlyRoadBaseData))
        {
            foreach (var stateItem in mReadlyRoadBaseData.mDicReadlyRoadDates.Keys)
            {
                if (stateItem == eSaveRoadState.eSaveRoadState_Nor)
                {
                    continue;
                }
                // This skips every state, so during a boss the piece gets no configured objects at
                // all.
                if (GameController.SharedInstance.IsBossingInEndless)
                {
                    continue;
                }

                List<PackageRoadBaseData> mPackageRoadBaseData = mReadlyRoadBaseData.mDicReadlyRoadDates[stateItem];

                PackageRoadBaseData mUnitRoadData = null;

                int mConfigLength = mPackageRoadBaseData.Count;

                bool isSpawnR = false;//是否生成R卡
                int spawnIndex = 0;

                // Once mResult is cleared below, later coin groups in the same call cannot roll
                // again, so each call spawns at most one R drop.
                if (stateItem == eSaveRoadState.eSaveRoadState_Coin && mResult)
                {
                    //生成随机值
                    var rate = Random.Range(1, 10000);
                    // For a dropRate of 0.05, value is 500 and rate is uniform over 1 to 9999, so
                    // a drop happens for 500 of the 9999 outcomes, about 5%.
                    var value = dropRate * 10000;
                    if (rate <= value)
                    {
                        mResult = false;
                        isSpawnR = true;
                        // Picks which entry of this coin list is replaced, from 0 to mConfigLength
                        // - 1.
                        spawnIndex = Random.Range(0, mConfigLength);
                    }
                }


                for (int i = 0; i < mConfigLength; i++)
                {
                    mUnitRoadData = mPackageRoadBaseData[i];

                    Vector3 mRoadRote = mUnitRoadData.vLocalRoatation;
                    PrefabPool mPoopPool = null;
                    Transform mRoadTrans1 = null;

                    eSaveRoadState mSwapState = stateItem;

                    // The chosen coin slot keeps its configured position but spawns a prop prefab
                    // instead. A pool index of -1 means the prefab is not pooled yet, so it is
                    // added first.
                    if (isSpawnR == true && spawnIndex == i)
                    {
                        mSwapState = eSaveRoadState.eSaveRoadState_Prop;

                        int poolIndex = isSpecial ? PreLoadTrackBuilder.GetPoolPrefabIndex(mSwapState, "ZongZi") : PreLoadTrackBuilder.GetPoolPrefabIndex(mSwapState, "DropR");
                        if (poolIndex == -1)
                        {
                            poolIndex = isSpecial ? PreLoadTrackBuilder.AddPrefabToPool(mSwapState, "ZongZi") : PreLoadTrackBuilder.AddPrefabToPool(mSwapState, "DropR");
                        }

                        mRoadTrans1 = PreLoadTrackBuilder.OnSwapPrefab(mSwapState, poolIndex, this.transform, ref mPoopPool);

                        // These counters persist on GamePlayer and feed the cap checks at the top
                        // of later calls.
                        if (mPlayMode == ePlayGameMode.ePlayGameMode_Endless && !GamePlayer.SharedInstance.mIsPVP)
                        {
                            if (GamePlayer.SharedInstance.EndlessRCount <= ENDLESS_MAX_R_COUNT)
                            {
                                GamePlayer.SharedInstance.EndlessRCount += 1;
                            }
                        }
                        else if (mPlayMode == ePlayGameMode.ePlayGameMode_Fuben)
                        {
                            if (GamePlayer.SharedInstance.LevelRCount <= LEVEL_MAX_R_COUNT)
                            {
                                GamePlayer.SharedInstance.LevelRCount += 1;
                            }
                        }
                    }
                    else if (stateItem == eSaveRoadState.eSaveRoadState_Coin && GameController.SharedInstance.IsShowLetterInEndless && generateLetterIndex == 0 && !mIsFind && LetterCollectManager.CanGenerateNext())
                    {
                        mIsFind = true;
                        mSwapState = eSaveRoadState.eSaveRoadState_Prop;

                        int poolIndex = PreLoadTrackBuilder.GetPoolPrefabIndex(mSwapState, "LetterSpecial_prefab");
                        if (poolIndex == -1)
                        {
                            poolIndex = PreLoadTrackBuilder.AddPrefabToPool(mSwapState, "LetterSpecial_prefab");
                        }

                        mRoadTrans1 = PreLoadTrackBuilder.OnSwapPrefab(mSwapState, poolIndex, this.transform, ref mPoopPool);
                    }
                    else if (stateItem == eSaveRoadState.eSaveRoadState_Coin && AwardSceneGameControl.Instance.mASGameState == AwardSceneGameControl.eASGameState.eASGameState_CreateProp)
                    {
                        mSwapState = eSaveRoadState.eSaveRoadState_Prop;
                        int poolIndex = PreLoadTrackBuilder.GetPoolPrefabIndex(mSwapState, "Prop_GlideFly_Prefab");
                        if (poolIndex == -1)
                        {
                            poolIndex = PreLoadTrackBuilder.AddPrefabToPool(mSwapState, "Prop_GlideFly_Prefab");
                        }

                        mRoadTrans1 = PreLoadTrackBuilder.OnSwapPrefab(mSwapState, poolIndex, this.transform, ref mPoopPool);

                        AwardSceneGameControl.Instance.mASGameState = AwardSceneGameControl.eASGameState.eASGameState_Wait;
                        // The glide-fly prop ignores the configured rotation.
                        mRoadRote = Vector3.zero;
                    }
                    else
                    {
                        // Unswapped entries use the configured nDateID as their pool prefab index.
                        mRoadTrans1 = PreLoadTrackBuilder.OnSwapPrefab(mSwapState, mUnitRoadData.nDateID, this.transform, ref mPoopPool);
                    }

                    mRoadTrans1.gameObject.SetActive(true);
                    // A component that already exists keeps its settings. Only a newly added
                    // Obstacle takes its type from the configuration and is marked uninitialised.
                    if (mSwapState == eSaveRoadState.eSaveRoadState_Obstacle)
                    {
                        mObstacleItem = mRoadTrans1.GetComponent<Obstacle>();
                        if (mObstacleItem == null)
                        {
                            mObstacleItem = mRoadTrans1.gameObject.AddComponent<Obstacle>();
                            mObstacleItem.obstacleTypeChoose = mUnitRoadData.eObstacleState;
                            mObstacleItem.mIsInit = false;
                        }
                    }
                    else if (mSwapState == eSaveRoadState.eSaveRoadState_Prop
                    || mSwapState == eSaveRoadState.eSaveRoadState_Coin
                    || mSwapState == eSaveRoadState.eSaveRoadState_SpecialPrefab
                    )
                    {
                        InitOtherData(mRoadTrans1.gameObject, mUnitRoadData);
                    }


                    // The values are local to this piece, since this.transform was passed as the
                    // parent to OnSwapPrefab.
                    mRoadTrans1.localPosition = mUnitRoadData.vLocalPos;
                    mRoadTrans1.localRotation = Quaternion.Euler(mRoadRote);

                    PackageTrackTransData mPackageData = new PackageTrackTransData();
                    mPackageData.mTrans = mRoadTrans1;
                    mPackageData.mPrefabPool = mPoopPool;

                    // Grouping uses mSwapState, not stateItem, so swapped coin slots are stored
                    // under Prop. They are then despawned to the prop pool and seen by the letter
                    // and glide-fly checks.
                    if (!mPackageTrackDatas.TryGetValue(mSwapState, out mRoadTrans))
                    {
                        mRoadTrans = new List<PackageTrackTransData>();
                        mPackageTrackDatas.Add(mSwapState, mRoadTrans);
                    }

                    mRoadTrans.Add(mPackageData);
                }
            }
        }

        //轨道生成后，设置属性
        OnSpawnTrackPieceData();
    }

    /// <summary>
    /// Returns every tracked object to the pool it came from, keyed by its stored state, after
    /// resetting fire obstacles and reacting to props that are still active.
    /// </summary>
    private void DespawnPackageTrackpieceData()
    {
        bool mIsEndLess = GameController.SharedInstance.mPlayGameMode == ePlayGameMode.ePlayGameMode_Endless;
        bool isshowLetter = GameController.SharedInstance.IsShowLetterInEndless;

        foreach (var state in mPackageTrackDatas.Keys)
        {
            List<PackageTrackTransData> mRoadTrans = mPackageTrackDatas[state];

            PackageTrackTransData mPackageData = null;
            for (int i = 0, length = mRoadTrans.Count; i < length; i++)
            {
                mPackageData = mRoadTrans[i];

                ResetOtherState(mPackageData.mTrans.gameObject);

                // A Letter_Special item whose mIsActive is still true at despawn turns off endless
                // letter display, sets the wrong-collection flag and refreshes the in-game letter
                // UI.
                if (mIsEndLess && isshowLetter && state == eSaveRoadState.eSaveRoadState_Prop)
                {
                    MyBonusItem bonusItem = mPackageData.mTrans.GetComponent<MyBonusItem>();
                    if (bonusItem != null)
                    {
                        if (bonusItem.BonusType == BonusItemType.Letter_Special && bonusItem.mIsActive)
                        {
                            GameController.SharedInstance.IsShowLetterInEndless = false;
                            LetterCollectManager.currentCollectWrong = true;
                            IngameUIMgr.Instance.mIngameMainUI.UpdateLetterEndless(true);
                        }
                    }
                }
                else if (state == eSaveRoadState.eSaveRoadState_Prop)
                {
                    // A GlideFly item still active at despawn while the award scene waits ends
                    // that scene.
                    if (AwardSceneGameControl.Instance.mASGameState == AwardSceneGameControl.eASGameState.eASGameState_Wait)
                    {
                        MyBonusItem bonusItem = mPackageData.mTrans.GetComponent<MyBonusItem>();
                        if (bonusItem != null)
                        {
                            if (bonusItem.BonusType == BonusItemType.GlideFly && bonusItem.mIsActive)
                            {
                                AwardSceneGameControl.Instance.EndAwardScene();
                            }
                        }
                    }
                }

                PreLoadTrackBuilder.OnDespawnPrefab(state, mPackageData.mPrefabPool, mPackageData.mTrans);
            }
        }

        // Cleared after the loop, because the dictionary cannot be changed while its keys are
        // being enumerated.
        mPackageTrackDatas.Clear();
    }

    /// <summary>
    /// Runs only when obstacles were spawned. It adds ObstacleDection by type name if the piece
    /// lacks one, then hands it the obstacle list.
    /// </summary>
    private void OnSpawnTrackPieceData()
    {
        if (mPackageTrackDatas.ContainsKey(eSaveRoadState.eSaveRoadState_Obstacle))
        {
            List<PackageTrackTransData> mObstacleDatas = mPackageTrackDatas[eSaveRoadState.eSaveRoadState_Obstacle];
            ObstacleDection mObstacleDection = GetComponent<ObstacleDection>();
            if (mObstacleDection == null)
            {
                mObstacleDection = base.gameObject.AddComponent("ObstacleDection") as ObstacleDection;
            }

            mObstacleDection.ExcuteObstacleDection(mObstacleDatas);
        }
    }

    /// <summary>
    /// Searches the spawned object and its children, and sets up each component only when it is
    /// found. Fire obstacles take their end position, NPC type and thrown object from the
    /// configuration before Init.
    /// </summary>
    private void InitOtherData(GameObject go, PackageRoadBaseData data)
    {
        MyBonusItem mBonusItem = go.GetComponentInChildren<MyBonusItem>();
        if (mBonusItem != null)
        {
            mBonusItem.SetItemActive(true);
        }

        ObstacleFire mFire = go.GetComponentInChildren<ObstacleFire>();
        if (mFire != null)
        {
            mFire.mEndPosition = data.mEndPosition;
            mFire.meNpcType = data.mNpcType;
            mFire.meThrowObj = data.mThrowObj;
            mFire.Init();
        }

        FatWomanMgr mFatWoman = go.GetComponentInChildren<FatWomanMgr>();
        if (mFatWoman != null)
        {
            mFatWoman.ResetData();
        }
    }

    /// <summary>
    /// Only fire obstacles need resetting before an object goes back to its pool.
    /// </summary>
    private void ResetOtherState(GameObject go)
    {
        ObstacleFire mFire = go.GetComponentInChildren<ObstacleFire>();
        if (mFire != null)
        {
            mFire.Reset();
        }
    }

    /// <summary>
    /// Matches by transform reference within the given state's list. Returns null when the state
    /// has no list or no entry matches.
    /// </summary>
    public PackageTrackTransData GetPackageData(Transform trans, eSaveRoadState state)
    {
        PackageTrackTransData mTransData = null;
        if (mPackageTrackDatas.ContainsKey(state))
        {
            List<PackageTrackTransData> mTransDatas = mPackageTrackDatas[state];
            mTransData = mTransDatas.Find(data => data.mTrans == trans);
        }
        return mTransData;
    }

    /// <summary>
    /// Stops tracking the transform without despawning it, so the next DespawnPackageTrackpieceData
    /// does not return it to a pool. If no entry matches, the null lookup result removes nothing.
    /// </summary>
    public void RemovePackageTrans(Transform trans, eSaveRoadState state)
    {
        PackageTrackTransData mTransData = GetPackageData(trans, state);
        if (mPackageTrackDatas.ContainsKey(state))
        {
            List<PackageTrackTransData> mTransDatas = mPackageTrackDatas[state];
            mTransDatas.Remove(mTransData);
        }
    }
}
