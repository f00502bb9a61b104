using UnityEngine;

/// <summary>
/// The camera that follows the player during a run, at RunFollowDistance behind and
/// RunFollowHeight above.
/// </summary>
public class GameCamera : MonoBehaviour
{
    private const float g_DefaultFollowDistance = 6.0f;
    private const float g_DefaultFollowHeight = 0.7f;

    public static GameCamera SharedInstance = null;

    public Camera mMainCamera;

    /// <summary>
    /// Set when the camera starts a run from the start piece's view (the "new" camera).
    /// </summary>
    public bool mIsNewCamera = false;

    public float RunFollowDistance = g_DefaultFollowDistance;
    public float RunFollowHeight = g_DefaultFollowHeight;

    void Awake()
    {
        SharedInstance = this;
    }

    /// <summary>
    /// Back to the default follow distance and height.
    /// </summary>
    public void Reset()
    {
        RunFollowDistance = g_DefaultFollowDistance;
        RunFollowHeight = g_DefaultFollowHeight;
    }
}
