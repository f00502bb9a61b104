using UnityEngine;

/// <summary>
/// The start piece of a run, where the camera opens on the player before running.
/// </summary>
public class NewStartingTemple : MonoBehaviour
{
    public void StartTemple()
    {
        throw new System.NotImplementedException();
    }
}
