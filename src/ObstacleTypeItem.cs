/// <summary>
/// Kind of obstacle saved with a packaged road placement: a low one is jumped over, a high one
/// slid under, and a block must be avoided by changing lanes.
/// </summary>
public enum ObstacleTypeItem : int {
    Low = 0,
    High = 1,
    Block = 2,
}
