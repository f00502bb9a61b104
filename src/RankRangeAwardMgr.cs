using System.Collections.Generic;

/// <summary>
/// The drop rank award tiers from the server, in the order received.
/// </summary>
public class RankRangeAwardMgr
{
    public static RankRangeAwardMgr s_Instance = new RankRangeAwardMgr();

    public string timeStamp = string.Empty;

    private List<RankRangeAwardData> mRangeAwardDatas = new List<RankRangeAwardData>();

    public void ClearRangeAwardData()
    {
        mRangeAwardDatas.Clear();
    }

    public void AddRangeAwardData(RankRangeAwardData data)
    {
        mRangeAwardDatas.Add(data);
    }

    /// <summary>
    /// Reads each tier's rank bounds from its strRange ("3-10"; a single number is a one-rank
    /// tier).
    /// </summary>
    public void Warmup()
    {
        foreach (RankRangeAwardData data in mRangeAwardDatas)
        {
            string[] bounds = data.strRange.Split('-');
            data.nStartRank = int.Parse(bounds[0].Trim());
            data.nEndRank = int.Parse(bounds[bounds.Length - 1].Trim());
        }
    }

    /// <summary>
    /// The tier holding the rank, or null.
    /// </summary>
    public RankRangeAwardData GetCurentRankAward(int rank)
    {
        return mRangeAwardDatas.Find(data => rank >= data.nStartRank && rank <= data.nEndRank);
    }

    /// <summary>
    /// The last tier received, or null when there is none.
    /// </summary>
    public RankRangeAwardData GetLastRankRangeAward()
    {
        if (mRangeAwardDatas.Count == 0)
        {
            return null;
        }
        return mRangeAwardDatas[mRangeAwardDatas.Count - 1];
    }

    /// <summary>
    /// Deletes the tiers' award images kept in the data folder (named after their URLs' file
    /// names) once the award period is over.
    /// </summary>
    public void deleteLoaclImageCache()
    {
        foreach (RankRangeAwardData data in mRangeAwardDatas)
        {
            if (data.strImagURLs == null)
            {
                continue;
            }
            foreach (string url in data.strImagURLs)
            {
                if (string.IsNullOrEmpty(url))
                {
                    continue;
                }
                string path = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, System.IO.Path.GetFileName(url));
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
            }
        }
    }
}
