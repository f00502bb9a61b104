/// <summary>
/// Members carry the ePELRIMEXShopMainUIState_ prefix rather than the type's own name. Values run
/// from 0 to 5, with Nor at 0.
/// </summary>
public enum ePELRIMEXShopDataState : int {
    ePELRIMEXShopMainUIState_Nor = 0,
    ePELRIMEXShopMainUIState_Prop = 1,
    ePELRIMEXShopMainUIState_Phy = 2,
    ePELRIMEXShopMainUIState_Coin = 3,
    ePELRIMEXShopMainUIState_Diamond = 4,
    ePELRIMEXShopMainUIState_SuperGift = 5,
}
