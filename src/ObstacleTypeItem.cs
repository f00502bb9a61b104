/// <summary>
/// Kind of obstacle saved with a packaged road placement. No value is named in the code yet.
/// </summary>
public enum ObstacleTypeItem : int {
}
