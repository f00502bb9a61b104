using System.Collections.Generic;

/// <summary>
/// Character config row (Config/CharacterInitData), keyed by characterId. A new profile owns the
/// characters with bInitUnlock. Percents are in hundredths of a percent (10000 = 100%).
/// </summary>
public class CharacterInitData
{
    public int characterId;

    public string characterName;

    public string strLoadPath;

    public int nRankingHeadID;

    public int profileImageId;

    public int nSound;

    public int weaponId;

    public int unlockCost;

    /// <summary>
    /// The currency unlockCost is paid in, as CostItemType: 1 coins, 2 diamonds.
    /// </summary>
    public int unlockCostType;

    public int maxLeve;

    public int initHp;

    public int maxhp;

    public int initCoinPercent;

    public int maxCoinPercent;

    public int initScorePercent;

    public int maxScorePercent;

    public int nameBrandNum;

    public bool bInitUnlock;

    public bool mIsShow;

    /// <summary>
    /// Spells and the level each one opens at.
    /// </summary>
    public Dictionary<CHARACTER_SPELLS_TYPE, int> spellsData;

    /// <summary>
    /// [0] the text shown when a limited-time character runs out, [1] its button text.
    /// </summary>
    public string[] mLimitedEndContent;
}
