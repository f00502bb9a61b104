using System;

/// <summary>
/// The server's clock as last reported: the offset from the local clock is kept, so the current
/// server time runs on between replies.
/// </summary>
public class ServerTime : ISingleton<ServerTime>
{
    /// <summary>
    /// Set while a bought limited character's expiry panel is showing.
    /// </summary>
    public bool bShowBoughtLimitCharactering = false;

    /// <summary>
    /// How many limited characters are still counted as running.
    /// </summary>
    public int numToCheckLimitCharacter = 0;

    private long mTimeOffset = 0;

    /// <summary>
    /// Server time in Unix seconds.
    /// </summary>
    public long currentTimeStamp
    {
        get
        {
            return LocalTimeStamp() + mTimeOffset;
        }
    }

    public void checkServerTime(uint serverTime)
    {
        mTimeOffset = (long)serverTime - LocalTimeStamp();
    }

    private long LocalTimeStamp()
    {
        TimeSpan ts = DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        return (long)ts.TotalSeconds;
    }
}
