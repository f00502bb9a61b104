using UnityEngine;

/// <summary>
/// Reads the player's swipes during a run; Reset drops a touch in progress so it is not read as a
/// move.
/// </summary>
public class InputController
{
    private bool mIsTouching = false;
    private Vector3 mTouchStartPosition = Vector3.zero;

    public void Reset()
    {
        mIsTouching = false;
        mTouchStartPosition = Vector3.zero;
    }
}
