/// <summary>
/// None sits at 1, between Left at 0 and Right at 2.
/// </summary>
public enum TransferDirection : int {
    Left = 0,
    None = 1,
    Right = 2,
}
