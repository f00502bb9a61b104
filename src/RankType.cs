/// <summary>
/// Which list the rank window shows.
/// </summary>
public enum RankType : int {
    eEndlessRank = 0,
    eDropRank = 1,
}
