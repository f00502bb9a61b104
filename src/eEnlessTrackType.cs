/// <summary>
/// Track types run from 1 to 3; 0, the default value, names none.
/// </summary>
public enum eEnlessTrackType : int {
    eEnlessTrackType_Hangzhou = 1,
    eEnlessTrackType_WuZhen = 2,
    eEnlessTrackType_HanGuo = 3,
}
