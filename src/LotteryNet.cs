using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The lottery's server requests. LotteryVersion is the version of the lottery data cached in
/// PlayerPrefs.
/// </summary>
public class LotteryNet : ISingleton<LotteryNet>
{
    public string LotteryVersion;

    public void LoadBaseLotteryData(System.Action<LotteryVo> callBack)
    {
        throw new System.NotImplementedException();
    }

    public void Marquee(System.Action<List<Marquee>> callBack)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// Draws times prizes paid by cost_by for the given characters (ids joined by ","); the callback
    /// gets the drawn lottery item ids.
    /// </summary>
    public void Lottery(string characterIds, int times, int cost_by, System.Action<List<int>> callBack)
    {
        throw new System.NotImplementedException();
    }

    public void GetEntityAwardByPlayerID(System.Action<ArrayList> callBack)
    {
        throw new System.NotImplementedException();
    }
}
