/// <summary>
/// The three lanes of the track.
/// </summary>
public enum GameModeSubwayRoad : int {
    Left = 0,
    Middle = 1,
    Right = 2,
}
