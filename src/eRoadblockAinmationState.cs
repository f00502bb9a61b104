/// <summary>
/// Nor, at -1, lies below Site 0, Distance 1 and Collision 2.
/// </summary>
public enum eRoadblockAinmationState : int {
    eRoadblockAinmationState_Nor = -1,
    eRoadblockAinmationState_Site = 0,
    eRoadblockAinmationState_Distance = 1,
    eRoadblockAinmationState_Collision = 2,
}
