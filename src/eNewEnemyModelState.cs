/// <summary>
/// The bounds min -1 and max 1 bracket Monkey, the only model, at 0.
/// </summary>
public enum eNewEnemyModelState : int {
    min = -1,
    Monkey = 0,
    max = 1,
}
