using UnityEngine;

/// <summary>
/// Present in the scene when the track's prefabs are preloaded into pools (PreLoadTrackBuilder);
/// Instance stays null without it, and callers then load from Resources.
/// </summary>
public class PreLoadController : MonoBehaviour
{
	public static PreLoadController Instance = null;

	void Awake()
	{
		Instance = this;
	}
}
