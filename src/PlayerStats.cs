/*
 * Keeps the player's saved counts and routes each change by the item's config type. AddItem and
 * GetItemNum look up the same ItemData and pick the same counter, so SubItem checks and takes from
 * one place. CommonAddAwardItem sends each prize kind to its own store: items, level-up materials,
 * name tags, themes, props, character loans or the physical-prize cache. UpdateRunResult and
 * UpdateTollgateTaskData turn a finished run into achievement counts and the level's finished-task
 * count.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's save state: currencies, items, props, characters' active id and run records.
/// Items are config ids (ItemData): an item's nItemType decides which counter it changes (1001
/// coins -> coinCount, 1002 diamonds -> specialCurrencyCount, energy, revive energy, lottery
/// tickets); level-up materials (ItemType_Crystal) count in mLevelUpPropNum, other items in
/// mDicItemNum.
/// </summary>
public class PlayerStats
{
    public int coinCount;

    public int specialCurrencyCount;

    public int energyCount;

    public int resurgenceEnergy;

    public int awardCount;

    public int activePlayerCharacter;

    public string nickName = string.Empty;

    public int endlessBestScore;

    public int nRCount;

    public GameType nHighestGameType = GameType.GameType_Nomal;

    /// <summary>
    /// Item id to count, for ids that are neither currencies nor level-up materials; a missing key
    /// reads as 0.
    /// </summary>
    public Dictionary<int, int> mDicItemNum = new Dictionary<int, int>();

    public Dictionary<int, int> mLevelUpPropNum = new Dictionary<int, int>();

    /// <summary>
    /// Keyed by prop type; an entry is created the first time a prop prize arrives.
    /// </summary>
    public Dictionary<int, PropOwnData> dicOwnPropData = new Dictionary<int, PropOwnData>();

    /// <summary>
    /// Items bought at least once (the first purchase gives the first-buy amount).
    /// </summary>
    public List<int> mBuyItemList = new List<int>();

    public List<RankingInfoData> RankData = new List<RankingInfoData>();

    public LevelDataMgr mLevelDataMgr = new LevelDataMgr();

    public GameLeveDataMgr mGameLeveMgr = new GameLeveDataMgr();

    public PrewarPropsDataMgr mPrewarPropsDataMgr = new PrewarPropsDataMgr();

    /// <summary>
    /// Achievement counts by eAchievementType.
    /// </summary>
    public Dictionary<int, int> mDicAchieveCount = new Dictionary<int, int>();

    /// <summary>
    /// num may be negative (SubItem passes -num), and nothing here stops a counter going below
    /// zero.
    /// </summary>
    public void AddGameMoney(eItemType type, int num, string sdkText = "", string desc = "")
    {
        switch (type)
        {
            case eItemType.ItemType_Coin:
                coinCount += num;
                break;
            case eItemType.ItemType_Diamond:
                specialCurrencyCount += num;
                break;
            case eItemType.ItemType_Energy:
                energyCount += num;
                break;
            case eItemType.ItemType_Resurgence:
                resurgenceEnergy += num;
                break;
            case eItemType.ItemType_Award:
                awardCount += num;
                break;
            // Any other type is logged and changes nothing, so callers holding an item id should
            // go through AddItem, which handles Crystal and plain items.
            default:
                Debug.LogError("AddGameMoney: not a currency " + type);
                break;
        }
    }

    public void AddItem(int itemID, int num, string sdkText)
    {
        ItemData data = null;
        // An id missing from mDicItemData keeps BaseItem and falls to the default branch, so it is
        // counted in mDicItemNum under that id.
        eItemType type = eItemType.ItemType_BaseItem;
        if (LoadConfigMgr.Instance.mDicItemData.TryGetValue(itemID, out data))
        {
            type = (eItemType)data.nItemType;
        }
        switch (type)
        {
            case eItemType.ItemType_Coin:
            case eItemType.ItemType_Diamond:
            case eItemType.ItemType_Energy:
            case eItemType.ItemType_Resurgence:
            case eItemType.ItemType_Award:
                AddGameMoney(type, num, sdkText);
                break;
            case eItemType.ItemType_Crystal:
                AddLevelUpPropCount(itemID, num);
                break;
            default:
                // TryGetValue leaves count at 0 for a new id: adding 3 stores 3, and a later -3
                // stores 0 while the key stays.
                int count = 0;
                mDicItemNum.TryGetValue(itemID, out count);
                mDicItemNum[itemID] = count + num;
                break;
        }
    }

    public int GetItemNum(int itemID)
    {
        ItemData data = null;
        eItemType type = eItemType.ItemType_BaseItem;
        if (LoadConfigMgr.Instance.mDicItemData.TryGetValue(itemID, out data))
        {
            type = (eItemType)data.nItemType;
        }
        // The switch mirrors AddItem case by case; if the two drifted apart, SubItem would check
        // one counter and subtract from another.
        int count = 0;
        switch (type)
        {
            case eItemType.ItemType_Coin:
                return coinCount;
            case eItemType.ItemType_Diamond:
                return specialCurrencyCount;
            case eItemType.ItemType_Energy:
                return energyCount;
            case eItemType.ItemType_Resurgence:
                return resurgenceEnergy;
            case eItemType.ItemType_Award:
                return awardCount;
            case eItemType.ItemType_Crystal:
                mLevelUpPropNum.TryGetValue(itemID, out count);
                return count;
            default:
                mDicItemNum.TryGetValue(itemID, out count);
                return count;
        }
    }

    /// <summary>
    /// Takes num of the item when the player has that many; false (and nothing taken) otherwise.
    /// </summary>
    public bool SubItem(int itemID, int num, string shopItemID)
    {
        // With 5 coins, asking for 7 returns false and leaves coinCount at 5; asking for 5
        // subtracts through AddItem and leaves 0.
        if (GetItemNum(itemID) < num)
        {
            return false;
        }
        // shopItemID is handed on as AddItem's sdkText.
        AddItem(itemID, -num, shopItemID);
        return true;
    }

    public void AddLevelUpPropCount(int propID, int num)
    {
        int count = 0;
        mLevelUpPropNum.TryGetValue(propID, out count);
        mLevelUpPropNum[propID] = count + num;
    }

    public bool bIsFirstBuyItem(int itemID)
    {
        return !mBuyItemList.Contains(itemID);
    }

    public void AddItem2BuyList(int itemID)
    {
        if (!mBuyItemList.Contains(itemID))
        {
            mBuyItemList.Add(itemID);
        }
    }

    /// <summary>
    /// Credits a paid product (its sSDKShopItemID): the item's first-buy amount the first time,
    /// its normal amount afterwards.
    /// </summary>
    public void AddSDKSuccessItem(string productsId)
    {
        ItemData data = null;
        if (!LoadConfigMgr.Instance.mDicItemDataSDKKey.TryGetValue(productsId, out data))
        {
            Debug.LogError("AddSDKSuccessItem: no item for product " + productsId);
            return;
        }
        // The first-buy test runs before AddItem2BuyList records the id, so the first purchase
        // gets nFirstBuyFucntionValue and every later one nPropFuctionValue.
        int num = bIsFirstBuyItem(data.nItemID) ? data.nFirstBuyFucntionValue : data.nPropFuctionValue;
        AddItem(data.nItemID, num, productsId);
        AddItem2BuyList(data.nItemID);
    }

    public void CommonAddAwardItem(PrizeGoodsType goodsType, int goodsID, int num, string sdkText)
    {
        if (goodsType == PrizeGoodsType.PrizeGoods_Item)
        {
            AddItem(goodsID, num, sdkText);
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_LevelUp_Prop)
        {
            // Level-up props are counted directly, without looking up their item type.
            AddLevelUpPropCount(goodsID, num);
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_NameTag)
        {
            CharacterNameTagConfigData config = null;
            // With no name-tag config or no such character, the prize is dropped without a
            // message.
            if (LoadConfigMgr.Instance.mCharacterNameTagConfigData.TryGetValue(goodsID, out config))
            {
                CharacterStats stats = GameProfile.SharedInstance.GetActiveCharacterForID(config.nCharacterId);
                if (stats != null)
                {
                    stats.ownNameBrandNum += num;
                }
            }
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_Character_Theme)
        {
            // A theme already owned is not added again, so the owned list holds no duplicates.
            if (!CharacterThemeData.Instance.hasCurrentTheme(goodsID))
            {
                CharacterThemeData.Instance.mOwnThemeIds.Add(goodsID);
            }
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_Prop)
        {
            PropOwnData own = null;
            if (!dicOwnPropData.TryGetValue(goodsID, out own))
            {
                own = new PropOwnData();
                own.propItemType = goodsID;
                dicOwnPropData[goodsID] = own;
            }
            // The new or existing entry is the one stored in the dictionary, so this increment is
            // kept.
            own.propCount += num;
        }
        else if (goodsType == PrizeGoodsType.PrizeGoods_LimitCharacter_Prop)
        {
            // A locked character is lent for the prop's limit_Time seconds, added to a running loan.
            LimitCharacterPropConfigData config = null;
            if (LoadConfigMgr.Instance.mLimitCharacterPropConfigData.TryGetValue(goodsID, out config))
            {
                CharacterStats stats = GameProfile.SharedInstance.GetActiveCharacterForID(config.nCharacterId);
                if (stats != null && !stats.unlocked)
                {
                    // A running loan is extended from its end, otherwise from server time now:
                    // limit_Time 3600 with num 2 from now T ends at T+7200, and a second such
                    // prize moves it to T+14400. Unlocked characters get nothing.
                    long start = stats.limited ? stats._limitEndTime : ISingleton<ServerTime>.Instance.currentTimeStamp;
                    stats.MarkedAsLimited((int)(start + (long)config.limit_Time * num), false);
                }
            }
        }
        else
        {
            // Every remaining kind, Award included, goes to the physical-prize cache with an empty
            // name.
            AddCommonEntityAward(goodsID, goodsType, string.Empty, num);
        }
    }

    /// <summary>
    /// Keeps a prize won in the physical prize draw in EntityAwardCache; saved by
    /// GameProfile.SerializeCommonEntityAward.
    /// </summary>
    public void AddCommonEntityAward(int awardID, PrizeGoodsType goodsType, string awardName, int num)
    {
        // Each call appends a new entry; two of the same award give two entries rather than one
        // with a summed count.
        PrizeShowData award = new PrizeShowData();
        award.eGoodsType = goodsType;
        award.nGoodsId = awardID;
        award.nGoodsNum = num;
        award.strItemName = awardName;
        EntityAwardCache.EntityAwards.Add(award);
    }

    /// <summary>
    /// isSet keeps the highest num (a one-run record); otherwise num is added to the total.
    /// </summary>
    public void AddAchieveCount(eAchievementType type, int num, bool isSet)
    {
        int count = 0;
        mDicAchieveCount.TryGetValue((int)type, out count);
        // With 120 stored, isSet with 90 keeps 120, while adding 90 gives 210.
        mDicAchieveCount[(int)type] = isSet ? Mathf.Max(count, num) : count + num;
    }

    /// <summary>
    /// The run's records and totals: score, coins, distance, bull jumps, and one game played.
    /// The coins themselves are credited by the result screen.
    /// </summary>
    public void UpdateRunResult(int score, int coins)
    {
        GamePlayer player = GamePlayer.SharedInstance;
        // DistanceTraveled is truncated toward zero before it is counted.
        int distance = (int)GameController.SharedInstance.DistanceTraveled;
        // These four keep the best single-run values.
        AddAchieveCount(eAchievementType.eAchievementType_SingGameScoreCount, score, true);
        AddAchieveCount(eAchievementType.eAchievementType_SingGameCoinCount, coins, true);
        AddAchieveCount(eAchievementType.eAchievementType_SingGameDistanceCount, distance, true);
        AddAchieveCount(eAchievementType.eAchievementType_OneRoundJumpFromBullCount, player.JumpFromBullCount, true);
        // These five add to lifetime totals, the last one counting one game played.
        AddAchieveCount(eAchievementType.eAchievementType_GetScoreCount, score, false);
        AddAchieveCount(eAchievementType.eAchievementType_GetCoinCount, coins, false);
        AddAchieveCount(eAchievementType.eAchievementType_GetDistanceCount, distance, false);
        AddAchieveCount(eAchievementType.eAchievementType_JumpFromBullCount, player.JumpFromBullCount, false);
        AddAchieveCount(eAchievementType.eAchievementType_NomalPlayGameCount, 1, false);
    }

    /// <summary>
    /// Counts the tasks of the level being played that are finished now into
    /// GameLevelMgr.mFinishTaskNum.
    /// </summary>
    public void UpdateTollgateTaskData()
    {
        GameLevelMgr levelMgr = GameLevelMgr.SharedInstance;
        // Reset first so repeated calls do not accumulate; a level with no task table leaves the
        // count at 0.
        levelMgr.mFinishTaskNum = 0;
        Dictionary<int, LevelTaskConfigData> tasks = null;
        if (!LoadConfigMgr.Instance.mDicLevelTaskConfigData.TryGetValue(levelMgr.LevelToPlay, out tasks))
        {
            return;
        }
        foreach (LevelTaskConfigData task in tasks.Values)
        {
            // Finished is judged by GameLevelMgr against the current run, so the count reflects
            // the moment of the call.
            if (levelMgr.IsTaskFinished(task))
            {
                levelMgr.mFinishTaskNum++;
            }
        }
    }
}
