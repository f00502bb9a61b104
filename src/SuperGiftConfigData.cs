using System;

/// <summary>
/// Super gift row (Config/SuperGiftConfigData): the gift's award id and its carousel icon
/// (start time, hours shown, icon time, title sprite, effect) and how often it can be bought.
/// </summary>
public class SuperGiftConfigData
{
    public int nAwardID;

    public bool mIsCarousel;

    public DateTime mCarouselStartTime;

    public int mCarouselLastTime;

    public int mIconLastTime;

    public bool mIsShowEffect;

    public string titleSpriteName;

    /// <summary>
    /// Purchases allowed; 0 for no limit.
    /// </summary>
    public int mLimitTime;
}
