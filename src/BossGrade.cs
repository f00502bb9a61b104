/// <summary>
/// Boss result grades, best first; the value is the grade key of BossResultConfig.
/// </summary>
public enum BossGrade : int {
    BossGrade_SS = 1,
    BossGrade_S = 2,
    BossGrade_AA = 3,
    BossGrade_A = 4,
    BossGrade_B = 5,
}
