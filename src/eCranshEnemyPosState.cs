/// <summary>
/// Nor and Left share the value 0; Right is 1, Jump 2 and Max 3.
/// </summary>
public enum eCranshEnemyPosState : int {
    Nor = 0,
    Left = 0,
    Right = 1,
    Jump = 2,
    Max = 3,
}
