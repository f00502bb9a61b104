using UnityEngine;

/// <summary>
/// The start piece of a run, where the camera opens on the player before running.
/// </summary>
public class NewStartingTemple : MonoBehaviour
{
    /// <summary>
    /// The camera opens on the player: the new camera at the run's follow distance.
    /// </summary>
    public void StartTemple()
    {
        GameCamera.SharedInstance.Reset();
        GameCamera.SharedInstance.mIsNewCamera = true;
    }
}
