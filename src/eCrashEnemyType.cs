/// <summary>
/// Three kinds numbered 0 to 2; max, at 3, equals their count.
/// </summary>
public enum eCrashEnemyType : int {
    site = 0,
    randDir = 1,
    straightLine = 2,
    max = 3,
}
