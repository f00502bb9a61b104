/// <summary>
/// Kind of a packaged track piece; its integer value is the nRoadID key of the packaged road
/// config. No value is named in the code yet.
/// </summary>
public enum PieceType : int {
}
