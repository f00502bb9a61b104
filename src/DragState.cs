/// <summary>
/// Direction of a world map drag; a delta of zero or less counts as AntiClockWise.
/// </summary>
public enum DragState
{
    AntiClockWise,
    Clockwise,
}
