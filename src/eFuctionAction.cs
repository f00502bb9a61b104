/// <summary>
/// Actions run from 1 to 7 with no zero member; Max, at 8, is one past the last.
/// </summary>
public enum eFuctionAction : int {
    eFuctionAction_Endless = 1,
    eFuctionAction_Nv = 2,
    eFuctionAction_Pk = 3,
    eFuctionAction_Boss = 4,
    eFuctionAction_Lottery = 5,
    eFuctionAction_EntityLottery = 6,
    eFuctionAction_PkIntergralLottery = 7,
    eFuctionAction_Max = 8,
}
