using System.Collections.Generic;

/// <summary>
/// Score ranges of the endless ranking with the number of players in each, parallel lists: range i
/// runs from StartScore[i] to EndScore[i] and holds PeopleCount[i] players.
/// </summary>
public class RankRangeData
{
    public List<int> StartScore = new List<int>();
    public List<int> EndScore = new List<int>();
    public List<int> PeopleCount = new List<int>();

    public bool HasBeenFilled
    {
        get
        {
            return PeopleCount.Count > 0;
        }
    }

    public int TotalPeopleCount
    {
        get
        {
            int total = 0;
            for (int i = 0; i < PeopleCount.Count; i++)
            {
                total += PeopleCount[i];
            }
            return total;
        }
    }

    /// <summary>
    /// One more than the players above the score: every player of a range above it, and the share
    /// of the range holding it that lies above it.
    /// </summary>
    public int CalculateRank(int score)
    {
        float above = 0f;
        for (int i = 0; i < PeopleCount.Count; i++)
        {
            if (StartScore[i] > score)
            {
                above += PeopleCount[i];
            }
            else if (EndScore[i] > score)
            {
                above += PeopleCount[i] * (float)(EndScore[i] - score) / (float)(EndScore[i] - StartScore[i]);
            }
        }
        return (int)above + 1;
    }

    /// <summary>
    /// Share of all players ranked below the rank, from 0 to 1.
    /// </summary>
    public float GetCurPercent(int rank)
    {
        int total = TotalPeopleCount;
        if (total <= 0)
        {
            return 0f;
        }
        float percent = 1f - (float)rank / (float)total;
        if (percent < 0f)
        {
            percent = 0f;
        }
        return percent;
    }
}
