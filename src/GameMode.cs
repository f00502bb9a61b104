/// <summary>
/// The world a run takes place in; the game has only the subway.
/// </summary>
public enum GameMode
{
    Subway = 0,
}
