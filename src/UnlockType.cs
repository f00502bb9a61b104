/// <summary>
/// Unlock kinds, with None as the zero default value.
/// </summary>
public enum UnlockType : int {
    None = 0,
    Character = 1,
    Level = 2,
}
