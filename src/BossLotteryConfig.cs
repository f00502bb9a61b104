/// <summary>
/// Lottery entry that links an item ID and item type to a min/max rate range and an item count.
/// </summary>
public class BossLotteryConfig
{
    public int id;

    public int itemID;

    public int itemType;

    public int getItemMinRate;

    public int getItemMaxRate;

    public int getItemNum;
}
