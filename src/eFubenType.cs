/// <summary>
/// Kinds run from 1 to 5, with Nor at 0 as the default.
/// </summary>
public enum eFubenType : int {
    eFubenType_Nor = 0,
    eFubenType_MainCity = 1,
    eFubenType_Lin = 2,
    eFubenType_GuangChang = 3,
    eFubenType_ShuiMian = 4,
    eFubenType_ShiQiao = 5,
}
