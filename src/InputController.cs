/// <summary>
/// Reads the player's swipes during a run; Reset drops a touch in progress so it is not read as a
/// move. No touch is kept yet, so Reset has nothing to drop.
/// </summary>
public class InputController
{
    public void Reset()
    {
    }
}
