/// <summary>
/// Kind of a prize (lottery item type, award config item type). Award (6) is a physical prize
/// whose picture is downloaded.
/// </summary>
public enum PrizeGoodsType : int {
    PrizeGoods_Item = 1,
    PrizeGoods_Prop = 2,
    PrizeGoods_LevelUp_Prop = 3,
    PrizeGoods_LimitCharacter_Prop = 4,
    PrizeGoods_NameTag = 5,
    PrizeGoods_Award = 6,
    PrizeGoods_Character_Theme = 7,
}
