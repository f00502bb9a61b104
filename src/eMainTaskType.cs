/// <summary>
/// Level task kinds, the taskType values of LevelTaskConfigData.
/// </summary>
public enum eMainTaskType : int {
    kFBTaskType_GainLetter = 2,
    kFBTaskType_StayTime = 9,
}
