/// <summary>
/// Two states: NorTrigger at 0 is the default, and Trigger is 1.
/// </summary>
public enum eChangeTrackState : int {
    eChangeTrackState_NorTrigger = 0,
    eChangeTrackState_Trigger = 1,
}
