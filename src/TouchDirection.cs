/// <summary>
/// Swipe direction a tutorial hint points to.
/// </summary>
public enum TouchDirection : int {
    eLeft = 0,
    eRight = 1,
}
