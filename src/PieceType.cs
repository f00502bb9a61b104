/// <summary>
/// Kind of a packaged track piece; its integer value is the nRoadID key of the packaged road
/// config. Start is the empty piece a run begins on.
/// </summary>
public enum PieceType : int {
    Start = 0,
    Road1 = 1,
    Road2 = 2,
    Road3 = 3,
}
