/// <summary>
/// Nor is -1, road entries run from 0 to 4, and Max is 5. Drop, at 6, lies above Max.
/// </summary>
public enum eSaveRoadState : int {
    eSaveRoadState_Nor = -1,
    eSaveRoadState_Road = 0,
    eSaveRoadState_Coin = 1,
    eSaveRoadState_Obstacle = 2,
    eSaveRoadState_Prop = 3,
    eSaveRoadState_SpecialPrefab = 4,
    eSaveRoadState_Max = 5,
    eSaveRoadState_Drop = 6,
}
