/// <summary>
/// How the runner died.
/// </summary>
public enum DeathTypes : int {
    Wheel = 0,
}
