/// <summary>
/// Crash enemy states numbered 0 to 4 in declared order, with wait first.
/// </summary>
public enum eCrashEnemyState : int {
    wait = 0,
    startDo = 1,
    DoCalculatePos = 2,
    outScreen = 3,
    outScene = 4,
}
