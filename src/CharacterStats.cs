using System.Collections.Generic;

/// <summary>
/// One character of the player's save: built from its CharacterInitData, with the level, owned
/// (unlocked) and limited-time state. addCoinPercent/addScorePercent are the bonuses at the current
/// level, in hundredths of a percent.
/// </summary>
public class CharacterStats
{
    public int characterId;

    public string displayName;

    public string strPath;

    public int profileImageId;

    public int nSound;

    public int weaponId;

    public int unlockCost;

    /// <summary>
    /// CostItemType of unlockCost: 1 coins, 2 diamonds.
    /// </summary>
    public int unlockCostType;

    public int leve = 1;

    public int maxLeve;

    public bool _unlocked;

    public bool limited;

    /// <summary>
    /// Server time stamp (seconds) when the limited-time ownership ends.
    /// </summary>
    public int _limitEndTime;

    public bool mIsShow;

    public int initHp;

    public int maxhp;

    public int initCoinPercent;

    public int maxCoinPercent;

    public int initScorePercent;

    public int maxScorePercent;

    public int addCoinPercent;

    public int addScorePercent;

    public Dictionary<CHARACTER_SPELLS_TYPE, int> spellsData;

    public int nameBrandNum;

    public int ownNameBrandNum;

    public CharacterStats(CharacterInitData config)
    {
        characterId = config.characterId;
        displayName = config.characterName;
        strPath = config.strLoadPath;
        profileImageId = config.profileImageId;
        nSound = config.nSound;
        weaponId = config.weaponId;
        unlockCost = config.unlockCost;
        unlockCostType = config.unlockCostType;
        maxLeve = config.maxLeve;
        _unlocked = config.bInitUnlock;
        mIsShow = config.mIsShow;
        initHp = config.initHp;
        maxhp = config.maxhp;
        initCoinPercent = config.initCoinPercent;
        maxCoinPercent = config.maxCoinPercent;
        initScorePercent = config.initScorePercent;
        maxScorePercent = config.maxScorePercent;
        nameBrandNum = config.nameBrandNum;
        spellsData = config.spellsData;
        UpdateCharacterData();
    }

    public bool unlocked
    {
        get { return _unlocked; }
        set { _unlocked = value; }
    }

    /// <summary>
    /// Recomputes the level bonuses from the level-up table.
    /// </summary>
    public void UpdateCharacterData()
    {
        addCoinPercent = initCoinPercent;
        addScorePercent = initScorePercent;
        UpLeveCharacterPropertyData data = null;
        if (LoadConfigMgr.Instance.mDicUpCharaterAddPropertyData.TryGetValue(leve, out data))
        {
            addCoinPercent += data.nCoinAdd;
            addScorePercent += data.nScoreAdd;
        }
    }

    /// <summary>
    /// True when the character has the spell and has reached the level it opens at.
    /// </summary>
    public bool IsOwnSpells(CHARACTER_SPELLS_TYPE spellsType)
    {
        int openLevel = 0;
        if (spellsData == null || !spellsData.TryGetValue(spellsType, out openLevel))
        {
            return false;
        }
        return leve >= openLevel;
    }

    public void MarkedAsLimited(int limitEndTime, bool serialize)
    {
        limited = true;
        _limitEndTime = limitEndTime;
        if (serialize)
        {
            GameProfile.SharedInstance.Serialize();
        }
    }

    public void MarkedAsNotLimited()
    {
        limited = false;
        _limitEndTime = 0;
    }
}
