/// <summary>
/// Endless difficulty modes. Nomal, Speed and Fly rise in order (PlayModelSelectUI compares the
/// values); the int value also keys the mode unlock config.
/// </summary>
public enum GameType
{
    GameType_Nomal = 0,
    GameType_Speed = 1,
    GameType_Fly = 2,
    GameType_FastSpeed = 3,
    GameType_Diff = 4,
}
