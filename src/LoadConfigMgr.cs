/*
 * Turns the JSON config texts into typed lookup tables that the rest of the game reads through the
 * public fields of the lazily built Instance. Every table takes the same path: LoadTable fetches
 * the text through ReaderCSVMgr, MiniJSON2 decodes it into Hashtables, ArrayLists and doubles, and
 * JSONReader.ConvertValue shapes that into the field's dictionary type. A load that fails at any
 * step leaves the field as it was. Each field therefore holds the new data, the last good data or
 * the empty dictionary it started as. After each item load, the item data also gets a second index
 * keyed by shop SDK id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The config tables, read from Resources/Config: each table is one JSON text named after its
/// record class (Config/ItemData, Config/FubenConfigData, ...), an object whose keys are the
/// dictionary keys and whose values are the records, with the record classes' field names. A
/// missing text leaves its table empty. All tables load when Instance is first used; the Load*
/// methods read theirs again.
/// </summary>
public class LoadConfigMgr
{
    private static LoadConfigMgr instance;

    public Dictionary<int, ItemData> mDicItemData = new Dictionary<int, ItemData>();
    /// <summary>
    /// Derived from mDicItemData and rebuilt only by LoadItemData. Replacing mDicItemData any other
    /// way leaves this index out of step.
    /// </summary>
    public Dictionary<string, ItemData> mDicItemDataSDKKey = new Dictionary<string, ItemData>();
    public Dictionary<int, CharacterInitData> mDicCharaterInitData = new Dictionary<int, CharacterInitData>();
    public Dictionary<CHARACTER_SPELLS_TYPE, CharacterSpellsData> mDicCharacterSpellsData = new Dictionary<CHARACTER_SPELLS_TYPE, CharacterSpellsData>();
    public Dictionary<int, WeaponInitData> mDicWeaponInitData = new Dictionary<int, WeaponInitData>();
    public Dictionary<int, UpLeveCharacterPropertyData> mDicUpCharaterAddPropertyData = new Dictionary<int, UpLeveCharacterPropertyData>();
    public Dictionary<int, FubenConfigData> mDicFbConfigData = new Dictionary<int, FubenConfigData>();
    /// <summary>
    /// Two levels of keys, so its JSON text is an object whose values are themselves objects of
    /// LevelTaskConfigData records.
    /// </summary>
    public Dictionary<int, Dictionary<int, LevelTaskConfigData>> mDicLevelTaskConfigData = new Dictionary<int, Dictionary<int, LevelTaskConfigData>>();
    public Dictionary<int, LetterNameConfigData> mDicLetterNameConfigData = new Dictionary<int, LetterNameConfigData>();
    public Dictionary<int, TrackDistanceRateConfigData> mDicTrackDistanceRateConfigData = new Dictionary<int, TrackDistanceRateConfigData>();
    public Dictionary<int, ModelUnLockConditionData> mDicModelUnLockConditionData = new Dictionary<int, ModelUnLockConditionData>();
    public Dictionary<int, LotteryConfigData> mDicLotteryConfigData = new Dictionary<int, LotteryConfigData>();
    public Dictionary<int, SuperGiftConfigData> mDicSuperGiftData = new Dictionary<int, SuperGiftConfigData>();
    public Dictionary<int, PropUpLeveConfig> mDicPropUpLeveData = new Dictionary<int, PropUpLeveConfig>();
    public Dictionary<int, PropEffectsConfigData> mDicPropEffectsConfigData = new Dictionary<int, PropEffectsConfigData>();
    public Dictionary<int, PrewarPropConfigData> mDicPrewarPropConfigData = new Dictionary<int, PrewarPropConfigData>();
    public Dictionary<int, LevelUpPropConfigData> mLevelUpPropConfigData = new Dictionary<int, LevelUpPropConfigData>();
    public Dictionary<int, LimitCharacterPropConfigData> mLimitCharacterPropConfigData = new Dictionary<int, LimitCharacterPropConfigData>();
    public Dictionary<int, CharacterNameTagConfigData> mCharacterNameTagConfigData = new Dictionary<int, CharacterNameTagConfigData>();
    public Dictionary<int, CharacterThemePropConfigData> mCharacterThemeConfigData = new Dictionary<int, CharacterThemePropConfigData>();
    public Dictionary<Mystery_Box_Prop.MYSTERY_BOX_TYPE, Mystery_Box_Prop> mMysteryBoxPropData = new Dictionary<Mystery_Box_Prop.MYSTERY_BOX_TYPE, Mystery_Box_Prop>();
    public Dictionary<int, BossBoxConfigData> mBossBoxConfigData = new Dictionary<int, BossBoxConfigData>();
    public Dictionary<int, BossLotteryConfig> mBossLotteryConfigData = new Dictionary<int, BossLotteryConfig>();
    public Dictionary<int, BossResultConfig> mBossResultConfigData = new Dictionary<int, BossResultConfig>();
    public Dictionary<int, BossTimeScoreAdd> mBossTimeScoreAddData = new Dictionary<int, BossTimeScoreAdd>();
    public Dictionary<int, ResurrectDropConfigData> mResurrectDropConfigData = new Dictionary<int, ResurrectDropConfigData>();
    public Dictionary<int, QuizConfigData> mQuizConfigData = new Dictionary<int, QuizConfigData>();
    public Dictionary<int, DistanceAwardData> mDistanceAwardCfgData = new Dictionary<int, DistanceAwardData>();
    public Dictionary<int, ReadlyRoadBaseDate> mPackageRoadConfigData = new Dictionary<int, ReadlyRoadBaseDate>();
    public Dictionary<int, TipsConfigData> mTipsConfigData = new Dictionary<int, TipsConfigData>();
    public Dictionary<int, PVPSceneConfigData> mDicPVPSceneConfigData = new Dictionary<int, PVPSceneConfigData>();

    /// <summary>
    /// instance is assigned before LoadAllConfig runs. Code reached during loading that reads
    /// Instance gets this same object with its tables still filling, rather than starting a second
    /// load.
    /// </summary>
    public static LoadConfigMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LoadConfigMgr();
                instance.LoadAllConfig();
            }
            return instance;
        }
    }

    /// <summary>
    /// Each line replaces a field with the table read from the text of the same name. The item
    /// table goes through LoadItemData so its SDK index is built too. The last three use the same
    /// public methods that later reloads call, so a first load and a reload behave alike.
    /// </summary>
    private void LoadAllConfig()
    {
        LoadItemData();
        mDicCharaterInitData = LoadTable(mDicCharaterInitData, "CharacterInitData");
        mDicCharacterSpellsData = LoadTable(mDicCharacterSpellsData, "CharacterSpellsData");
        mDicWeaponInitData = LoadTable(mDicWeaponInitData, "WeaponInitData");
        mDicUpCharaterAddPropertyData = LoadTable(mDicUpCharaterAddPropertyData, "UpLeveCharacterPropertyData");
        mDicFbConfigData = LoadTable(mDicFbConfigData, "FubenConfigData");
        mDicLevelTaskConfigData = LoadTable(mDicLevelTaskConfigData, "LevelTaskConfigData");
        mDicLetterNameConfigData = LoadTable(mDicLetterNameConfigData, "LetterNameConfigData");
        mDicTrackDistanceRateConfigData = LoadTable(mDicTrackDistanceRateConfigData, "TrackDistanceRateConfigData");
        mDicModelUnLockConditionData = LoadTable(mDicModelUnLockConditionData, "ModelUnLockConditionData");
        mDicLotteryConfigData = LoadTable(mDicLotteryConfigData, "LotteryConfigData");
        mDicSuperGiftData = LoadTable(mDicSuperGiftData, "SuperGiftConfigData");
        mDicPropUpLeveData = LoadTable(mDicPropUpLeveData, "PropUpLeveConfig");
        mDicPrewarPropConfigData = LoadTable(mDicPrewarPropConfigData, "PrewarPropConfigData");
        mLevelUpPropConfigData = LoadTable(mLevelUpPropConfigData, "LevelUpPropConfigData");
        mLimitCharacterPropConfigData = LoadTable(mLimitCharacterPropConfigData, "LimitCharacterPropConfigData");
        mCharacterNameTagConfigData = LoadTable(mCharacterNameTagConfigData, "CharacterNameTagConfigData");
        mCharacterThemeConfigData = LoadTable(mCharacterThemeConfigData, "CharacterThemePropConfigData");
        mMysteryBoxPropData = LoadTable(mMysteryBoxPropData, "Mystery_Box_Prop");
        mBossBoxConfigData = LoadTable(mBossBoxConfigData, "BossBoxConfigData");
        mBossLotteryConfigData = LoadTable(mBossLotteryConfigData, "BossLotteryConfig");
        mBossResultConfigData = LoadTable(mBossResultConfigData, "BossResultConfig");
        mBossTimeScoreAddData = LoadTable(mBossTimeScoreAddData, "BossTimeScoreAdd");
        mResurrectDropConfigData = LoadTable(mResurrectDropConfigData, "ResurrectDropConfigData");
        mQuizConfigData = LoadTable(mQuizConfigData, "QuizConfigData");
        mDistanceAwardCfgData = LoadTable(mDistanceAwardCfgData, "DistanceAwardData");
        mDicPVPSceneConfigData = LoadTable(mDicPVPSceneConfigData, "PVPSceneConfigData");
        LoadPropEffectsConfigData();
        LoadTipsConfigData();
        LoadPackageRoadDataConfigData();
    }

    /// <summary>
    /// Reads Config/name into a table of type T; returns the current table when there is no text
    /// or it cannot be read.
    /// </summary>
    private T LoadTable<T>(T current, string name) where T : class
    {
        // A null or empty text counts as no table, and the current dictionary is kept without any
        // log line.
        string text = ReaderCSVMgr.GetConfigText(name);
        if (string.IsNullOrEmpty(text))
        {
            return current;
        }
        // jsonDecode also gives null for a text that is just the JSON literal null, so that case
        // is logged as invalid as well.
        object json = MiniJSON2.jsonDecode(text);
        if (json == null)
        {
            Debug.LogError("config " + name + " is not valid JSON");
            return current;
        }
        // If the conversion yields something that is not a T, the cast gives null and the old
        // table stays in place. Unlike a decode failure, this is not logged.
        T table = JSONReader.ConvertValue(json, typeof(T), null) as T;
        return table != null ? table : current;
    }

    public void LoadItemData()
    {
        mDicItemData = LoadTable(mDicItemData, "ItemData");
        // A fresh dictionary on every call drops SDK ids whose items have left the table. If
        // LoadTable kept the old item table, the index is rebuilt from that same table, so the two
        // stay in step.
        mDicItemDataSDKKey = new Dictionary<string, ItemData>();
        foreach (ItemData data in mDicItemData.Values)
        {
            // Items without an SDK shop id are found only by their numeric key. When two items
            // share an id, the one enumerated last wins.
            if (!string.IsNullOrEmpty(data.sSDKShopItemID))
            {
                mDicItemDataSDKKey[data.sSDKShopItemID] = data;
            }
        }
    }

    /// <summary>
    /// These reloads swap in a new dictionary, not edit the old one. Code that kept a reference to
    /// the previous table goes on seeing the old rows.
    /// </summary>
    public void LoadPropEffectsConfigData()
    {
        mDicPropEffectsConfigData = LoadTable(mDicPropEffectsConfigData, "PropEffectsConfigData");
    }

    public void LoadTipsConfigData()
    {
        mTipsConfigData = LoadTable(mTipsConfigData, "TipsConfigData");
    }

    public void LoadPackageRoadDataConfigData()
    {
        // The text name is the record class name as spelled, which is the rule every table here
        // follows.
        mPackageRoadConfigData = LoadTable(mPackageRoadConfigData, "ReadlyRoadBaseDate");
    }

    /// <summary>
    /// The grade row whose score range [minScoreRange, maxSoreRange] holds the score; null if none.
    /// </summary>
    public BossResultConfig GetBossResultConfigDataByScore(int score)
    {
        // Returns the first row in dictionary enumeration order whose range holds the score, so
        // overlapping ranges give an unordered winner. For example, with rows 0..999 and
        // 1000..1999, a score of 1000 matches the second row, because both ends of each range
        // count. A score of 2500 falls in no row and returns null.
        foreach (BossResultConfig config in mBossResultConfigData.Values)
        {
            if (score >= config.minScoreRange && score <= config.maxSoreRange)
            {
                return config;
            }
        }
        return null;
    }
}
