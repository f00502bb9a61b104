using System.Collections.Generic;

/// <summary>
/// Character level-up row (Config/UpLeveCharacterPropertyData), keyed by the current level. The
/// adds are totals over the character's init values at that level; nUpPorpertyData holds what the
/// next level adds, by ePropertyState. The three arrays run in parallel: cost item type
/// (eItemType), item id and count of the next level-up.
/// </summary>
public class UpLeveCharacterPropertyData
{
    public int nHpAdd;

    public int nCoinAdd;

    public int nScoreAdd;

    public Dictionary<int, int> nUpPorpertyData;

    public int[] nItemTypes;

    public int[] nItemPelriMex;

    public int[] nCostItemNums;
}
