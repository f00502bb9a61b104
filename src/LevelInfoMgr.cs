using UnityEngine;

/// <summary>
/// The level info panel of the world map. ShareInstance is set in Awake.
/// </summary>
public class LevelInfoMgr : MonoBehaviour
{
    public static LevelInfoMgr ShareInstance = null;

    void Awake()
    {
        ShareInstance = this;
    }

    public void CloseLevelInfoMgr()
    {
        gameObject.SetActive(false);
    }
}
