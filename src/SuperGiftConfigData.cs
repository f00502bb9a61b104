using System;

/// <summary>
/// Super gift row (Config/SuperGiftConfigData): the gift's award id and its carousel icon
/// (start time, hours shown, icon time, title sprite, effect).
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
}
