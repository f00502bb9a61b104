using UnityEngine;

/// <summary>
/// Reads the player's swipes during a run and hands each one to the runner: left and right change
/// lanes, up jumps, down slides. A touch gives one move, when it has travelled far enough; Reset
/// drops a touch in progress so it is not read as a move.
/// </summary>
public class InputController
{
    private const float g_SwipeDistance = 40f;

    private bool mTouching;
    private bool mUsed;
    private Vector2 mStartPos;

    public void Reset()
    {
        mTouching = false;
        mUsed = false;
    }

    public void Update()
    {
        if (Input.touchCount == 0)
        {
            return;
        }
        Touch touch = Input.GetTouch(0);
        if (touch.phase == TouchPhase.Began)
        {
            mTouching = true;
            mUsed = false;
            mStartPos = touch.position;
            return;
        }
        if (!mTouching || mUsed)
        {
            return;
        }
        if (touch.phase == TouchPhase.Ended)
        {
            mTouching = false;
        }
        Vector2 move = touch.position - mStartPos;
        if (Mathf.Abs(move.x) < g_SwipeDistance && Mathf.Abs(move.y) < g_SwipeDistance)
        {
            return;
        }
        mUsed = true;
        GamePlayer player = GamePlayer.SharedInstance;
        if (Mathf.Abs(move.x) > Mathf.Abs(move.y))
        {
            player.ChangeLane(move.x > 0f ? 1 : -1);
        }
        else if (move.y > 0f)
        {
            player.Jump();
        }
        else
        {
            player.Slide();
        }
    }
}
