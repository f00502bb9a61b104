using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The player's profile: PlayerStats, the characters and the progress flags. SharedInstance loads
/// the save (persistentDataPath/GameProfile.txt, JSON); without one it starts a new profile from
/// config: the characters of Config/CharacterInitData in id order (bInitUnlock ones owned) and the
/// currencies of Config/PlayerStats (PlayerStats field names). Serialize writes the save again,
/// with the prop levels of PropDataMgr and PELRIMEXShopDataMgr.
/// </summary>
public class GameProfile
{
    public const string SaveFileName = "GameProfile.txt";

    public static string appkey = "runner";

    private static GameProfile instance;

    public PlayerStats Player;

    public List<CharacterStats> Characters = new List<CharacterStats>();

    /// <summary>
    /// The last level cleared; the one before the first level while none is.
    /// </summary>
    public int CurrentLevelID = GlobalConfig.g_FirstLevelId - 1;

    public int EndlessHighestCharId;

    public int MyEndlessRank;

    public int endless_max_drop;

    public int level_max_drop;

    public int endless_switch;

    public int level_switch;

    public bool bIsGuideJumpFromBull;

    public bool IsGuideBullComplete;

    /// <summary>
    /// The boss guide (PELRIMEXNewbieGuideMgr.OpenTipBoss) is still to show.
    /// </summary>
    public bool IsBossNewbieGuide = true;

    public bool HasBoughtRevive;

    public string serverUID = string.Empty;

    /// <summary>
    /// Purchases per super gift id.
    /// </summary>
    public Dictionary<int, int> mDicSuperGiftBoughtTime = new Dictionary<int, int>();

    /// <summary>
    /// Raised with the super gift id when the gift reaches its purchase limit.
    /// </summary>
    public event Action<int> OnSuperGiftBoughtTimeOverLimitTime;

    public static GameProfile SharedInstance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameProfile();
                instance.Deserialize();
                GameLevelMgr.SharedInstance.UpdateLevelState();
            }
            return instance;
        }
    }

    private static string SaveFilePath
    {
        get { return Application.persistentDataPath + Path.DirectorySeparatorChar + SaveFileName; }
    }

    public CharacterStats GetActiveCharacter()
    {
        return GetActiveCharacterForID(Player.activePlayerCharacter);
    }

    public CharacterStats GetActiveCharacterForID(int characterId)
    {
        for (int i = 0; i < Characters.Count; i++)
        {
            if (Characters[i].characterId == characterId)
            {
                return Characters[i];
            }
        }
        return null;
    }

    private void NewProfile()
    {
        Player = null;
        string text = ReaderCSVMgr.GetConfigText("PlayerStats");
        if (!string.IsNullOrEmpty(text))
        {
            Hashtable table = MiniJSON2.jsonDecode(text) as Hashtable;
            if (table != null)
            {
                Player = JSONReader.ConvertValue(table, typeof(PlayerStats), null) as PlayerStats;
            }
        }
        if (Player == null)
        {
            Player = new PlayerStats();
        }
        // In characterId order: the config table's own order is lost when it is read.
        Characters = new List<CharacterStats>();
        List<int> characterIds = new List<int>(LoadConfigMgr.Instance.mDicCharaterInitData.Keys);
        characterIds.Sort();
        foreach (int characterId in characterIds)
        {
            Characters.Add(new CharacterStats(LoadConfigMgr.Instance.mDicCharaterInitData[characterId]));
        }
        if (GetActiveCharacter() == null)
        {
            for (int i = 0; i < Characters.Count; i++)
            {
                if (Characters[i].unlocked)
                {
                    Player.activePlayerCharacter = Characters[i].characterId;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Loads the save, or makes a new profile when there is none or it cannot be read.
    /// </summary>
    private void Deserialize()
    {
        NewProfile();
        if (!File.Exists(SaveFilePath))
        {
            return;
        }
        Hashtable save = MiniJSON2.jsonDecode(File.ReadAllText(SaveFilePath)) as Hashtable;
        if (save == null)
        {
            Debug.LogError("profile save cannot be read; starting a new profile");
            return;
        }
        Hashtable profile = save["Profile"] as Hashtable;
        if (profile != null)
        {
            JSONReader.FillObject(this, profile);
        }
        Hashtable player = save["Player"] as Hashtable;
        if (player != null)
        {
            JSONReader.FillObject(Player, player);
        }
        ArrayList characters = save["Characters"] as ArrayList;
        if (characters != null)
        {
            foreach (object item in characters)
            {
                Hashtable character = item as Hashtable;
                if (character == null)
                {
                    continue;
                }
                CharacterStats stats = GetActiveCharacterForID(JSONTools.ReadInt(character["characterId"]));
                if (stats != null)
                {
                    JSONReader.FillObject(stats, character);
                    stats.UpdateCharacterData();
                }
            }
        }
        Hashtable levelData = save["LevelData"] as Hashtable;
        if (levelData != null)
        {
            JSONReader.FillObject(Player.mGameLeveMgr, levelData);
        }
        Hashtable theme = save["Theme"] as Hashtable;
        if (theme != null)
        {
            JSONReader.FillObject(CharacterThemeData.Instance, theme);
        }
        if (save["PropData"] is Hashtable)
        {
            PropDataMgr.Instance.LoadPropData(ToDictionary((Hashtable)save["PropData"]));
        }
        if (save["TipPropData"] is Hashtable)
        {
            PropDataMgr.Instance.LoadTipPropData(ToDictionary((Hashtable)save["TipPropData"]));
        }
        if (save["ShopPropData"] is Hashtable)
        {
            PELRIMEXShopDataMgr.Instance.LoadPropData(ToDictionary((Hashtable)save["ShopPropData"]));
        }
        if (save["GamePlayer"] is Hashtable && GamePlayer.SharedInstance != null)
        {
            JSONReader.FillObject(GamePlayer.SharedInstance, (Hashtable)save["GamePlayer"]);
        }
    }

    private static Dictionary<string, object> ToDictionary(Hashtable table)
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        foreach (DictionaryEntry entry in table)
        {
            dic[entry.Key.ToString()] = entry.Value;
        }
        return dic;
    }

    public void Serialize()
    {
        Hashtable profile = new Hashtable();
        profile["CurrentLevelID"] = CurrentLevelID;
        profile["EndlessHighestCharId"] = EndlessHighestCharId;
        profile["MyEndlessRank"] = MyEndlessRank;
        profile["endless_max_drop"] = endless_max_drop;
        profile["level_max_drop"] = level_max_drop;
        profile["endless_switch"] = endless_switch;
        profile["level_switch"] = level_switch;
        profile["bIsGuideJumpFromBull"] = bIsGuideJumpFromBull;
        profile["IsGuideBullComplete"] = IsGuideBullComplete;
        profile["IsBossNewbieGuide"] = IsBossNewbieGuide;
        profile["HasBoughtRevive"] = HasBoughtRevive;
        profile["serverUID"] = serverUID;
        profile["mDicSuperGiftBoughtTime"] = mDicSuperGiftBoughtTime;

        Hashtable player = new Hashtable();
        player["coinCount"] = Player.coinCount;
        player["specialCurrencyCount"] = Player.specialCurrencyCount;
        player["energyCount"] = Player.energyCount;
        player["resurgenceEnergy"] = Player.resurgenceEnergy;
        player["awardCount"] = Player.awardCount;
        player["activePlayerCharacter"] = Player.activePlayerCharacter;
        player["nickName"] = Player.nickName;
        player["endlessBestScore"] = Player.endlessBestScore;
        player["nRCount"] = Player.nRCount;
        player["nHighestGameType"] = Player.nHighestGameType;
        player["mDicItemNum"] = Player.mDicItemNum;
        player["mLevelUpPropNum"] = Player.mLevelUpPropNum;
        player["dicOwnPropData"] = Player.dicOwnPropData;
        player["mBuyItemList"] = Player.mBuyItemList;
        player["mDicAchieveCount"] = Player.mDicAchieveCount;

        ArrayList characters = new ArrayList();
        foreach (CharacterStats stats in Characters)
        {
            Hashtable character = new Hashtable();
            character["characterId"] = stats.characterId;
            character["leve"] = stats.leve;
            character["_unlocked"] = stats._unlocked;
            character["limited"] = stats.limited;
            character["_limitEndTime"] = stats._limitEndTime;
            character["ownNameBrandNum"] = stats.ownNameBrandNum;
            characters.Add(character);
        }

        Hashtable theme = new Hashtable();
        theme["currentThemeId"] = CharacterThemeData.Instance.currentThemeId;
        theme["mOwnThemeIds"] = CharacterThemeData.Instance.mOwnThemeIds;

        Hashtable levelData = new Hashtable();
        levelData["mDicLevelScore"] = Player.mGameLeveMgr.mDicLevelScore;
        levelData["mDicLevelStar"] = Player.mGameLeveMgr.mDicLevelStar;

        Hashtable save = new Hashtable();
        save["Profile"] = profile;
        save["Player"] = player;
        save["LevelData"] = levelData;
        save["Characters"] = characters;
        save["Theme"] = theme;
        save["PropData"] = PropDataMgr.Instance.SavePropData();
        save["TipPropData"] = PropDataMgr.Instance.SaveTipPropData();
        save["ShopPropData"] = PELRIMEXShopDataMgr.Instance.SavePropData();
        if (GamePlayer.SharedInstance != null)
        {
            Hashtable gamePlayer = new Hashtable();
            gamePlayer["IsAllowSpawnPlayerParticleEffect"] = GamePlayer.SharedInstance.IsAllowSpawnPlayerParticleEffect;
            save["GamePlayer"] = gamePlayer;
        }
        File.WriteAllText(SaveFilePath, MiniJSON2.jsonEncode(save));
    }

    /// <summary>
    /// The level ranks live in Player.mGameLeveMgr; they are written with the profile.
    /// </summary>
    public void SerializeGameLeveRank()
    {
        Serialize();
    }

    public void SerializeCommonEntityAward()
    {
        EntityAwardCache.SaveEntityAwards();
    }

    public int GetBoughtedSuperGiftTime(int superGiftId)
    {
        int times = 0;
        mDicSuperGiftBoughtTime.TryGetValue(superGiftId, out times);
        return times;
    }

    /// <summary>
    /// True once the super gift was bought as often as its config allows (mLimitTime, 0 for no
    /// limit).
    /// </summary>
    public bool BoughtEnoughSuperGiftTimes(int superGiftId)
    {
        SuperGiftConfigData config;
        if (!LoadConfigMgr.Instance.mDicSuperGiftData.TryGetValue(superGiftId, out config) || config.mLimitTime <= 0)
        {
            return false;
        }
        return GetBoughtedSuperGiftTime(superGiftId) >= config.mLimitTime;
    }

    /// <summary>
    /// Counts one purchase of the super gift; raises OnSuperGiftBoughtTimeOverLimitTime when that
    /// reaches its limit.
    /// </summary>
    public void AddSuperGiftBoughtTime(int superGiftId)
    {
        mDicSuperGiftBoughtTime[superGiftId] = GetBoughtedSuperGiftTime(superGiftId) + 1;
        if (BoughtEnoughSuperGiftTimes(superGiftId) && OnSuperGiftBoughtTimeOverLimitTime != null)
        {
            OnSuperGiftBoughtTimeOverLimitTime(superGiftId);
        }
    }

    /// <summary>
    /// The character is owned: each super gift that gives it (a limited character prop of that
    /// character among the gift's goods) counts as bought, up to its limit.
    /// </summary>
    public void AddSuperGiftBoughtTimeByCharacterId(int characterId)
    {
        foreach (KeyValuePair<int, SuperGiftConfigData> gift in LoadConfigMgr.Instance.mDicSuperGiftData)
        {
            List<PrizeShowData> prizes = PrizeDataMgrMgr.Instance.GetPrizeInfo(gift.Value.nAwardID);
            LimitCharacterPropConfigData prop;
            if (prizes != null && !BoughtEnoughSuperGiftTimes(gift.Key) && prizes.Exists(prize =>
                prize.eGoodsType == PrizeGoodsType.PrizeGoods_LimitCharacter_Prop
                && LoadConfigMgr.Instance.mLimitCharacterPropConfigData.TryGetValue(prize.nGoodsId, out prop)
                && prop.nCharacterId == characterId))
            {
                AddSuperGiftBoughtTime(gift.Key);
            }
        }
    }

    /// <summary>
    /// Top run speed (units a second) a run's speed rises to.
    /// </summary>
    public float GetMaxSpeed()
    {
        return 22f;
    }

    /// <summary>
    /// Seconds the shield shows on the prop effect bar.
    /// </summary>
    public float GetShieldDurationBoost()
    {
        return 10f;
    }

    /// <summary>
    /// The score a boss won in time seconds adds (Config/BossTimeScoreAdd: the row whose
    /// [minRange, maxRange] holds the time); 0 when no row does.
    /// </summary>
    public int GetPlayBossAddScore(int time)
    {
        foreach (BossTimeScoreAdd row in LoadConfigMgr.Instance.mBossTimeScoreAddData.Values)
        {
            if (time >= row.minRange && time <= row.maxRange)
            {
                return row.scoreAdd;
            }
        }
        return 0;
    }
}
