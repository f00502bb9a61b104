/// <summary>
/// Four throwable object kinds numbered 0 to 3.
/// </summary>
public enum eThrowObj : int {
    eThrowObj_bingxiang = 0,
    eThrowObj_dianshiji = 1,
    eThrowObj_xiangjiao = 2,
    eThrowObj_xigua = 3,
}
