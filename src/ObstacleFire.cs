using UnityEngine;

/// <summary>
/// An NPC on a track piece that throws an object towards mEndPosition (local to the piece) once
/// the player comes within mThrowDistance: the object flies in an arc for mFlyTime and lies where
/// it lands; it hurts the player it meets, flying or lying, as an obstacle does.
/// </summary>
public class ObstacleFire : MonoBehaviour
{
    private const float g_ArcHeight = 2f;

    public Vector3 mEndPosition;
    public eNpcType meNpcType;
    public eThrowObj meThrowObj;

    /// <summary>
    /// The thrown object, a child of the NPC.
    /// </summary>
    public Transform mThrowTrans;
    public float mThrowDistance = 25f;
    public float mFlyTime = 1f;

    private bool mInit;
    private Vector3 mStartLocal;
    private bool mThrowing;
    private bool mHit;
    private float mTime;

    public void Init()
    {
        if (!mInit)
        {
            mStartLocal = mThrowTrans.localPosition;
            mInit = true;
        }
        Reset();
    }

    public void Reset()
    {
        mThrowing = false;
        mHit = false;
        mTime = 0f;
        if (mInit)
        {
            mThrowTrans.localPosition = mStartLocal;
        }
    }

    void Update()
    {
        GameController controller = GameController.SharedInstance;
        GamePlayer player = GamePlayer.SharedInstance;
        if (!mInit || !controller.IsGameStarted || controller.IsPaused || player.IsDead)
        {
            return;
        }
        Vector3 playerPos = player.CachedTransform.position;
        if (!mThrowing)
        {
            mThrowing = Vector3.Dot(transform.position - playerPos, player.currentDirection) < mThrowDistance;
            return;
        }
        if (mTime < mFlyTime)
        {
            mTime += Time.deltaTime;
            float t = Mathf.Clamp01(mTime / mFlyTime);
            Vector3 start = transform.TransformPoint(mStartLocal);
            Vector3 end = transform.parent != null ? transform.parent.TransformPoint(mEndPosition) : mEndPosition;
            Vector3 flying = start + (end - start) * t;
            flying.y += 4f * g_ArcHeight * t * (1f - t);
            mThrowTrans.position = flying;
        }
        Vector3 pos = mThrowTrans.position;
        if (!mHit && Mathf.Abs(pos.x - playerPos.x) < 0.8f && Mathf.Abs(pos.z - playerPos.z) < 0.8f && pos.y < playerPos.y + 1.8f)
        {
            mHit = true;
            if (player.HasBoost || player.HasInvincibility)
            {
                return;
            }
            if (player.HasShield)
            {
                player.HurtShield(1);
            }
            else
            {
                player.Crash(100, true);
            }
        }
    }
}
