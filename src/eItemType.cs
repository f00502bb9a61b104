/// <summary>
/// Item kinds cover 0 to 11 with no gaps but are declared out of order: Package 6 comes after
/// Resurgence 7, and Crystal 8 after BaseItem 10.
/// </summary>
public enum eItemType : int {
    ItemType_Nor = 0,
    ItemType_Coin = 1,
    ItemType_Diamond = 2,
    ItemType_RealMoney = 3,
    ItemType_Prop = 4,
    ItemType_Energy = 5,
    ItemType_Resurgence = 7,
    ItemType_Package = 6,
    ItemType_Award = 9,
    ItemType_BaseItem = 10,
    ItemType_Crystal = 8,
    ItemType_ApplyingSoldier = 11,
}
