/// <summary>
/// Modes run from 1 to 4; the default value 0 names none.
/// </summary>
public enum ePlayGameMode : int {
    ePlayGameMode_Endless = 1,
    ePlayGameMode_Fuben = 2,
    ePlayGameMode_PvP = 3,
    ePlayGameMode_Boss = 4,
}
