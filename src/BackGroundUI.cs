using UnityEngine;

/// <summary>
/// The world map background view (WorldMapUIMgr.backGroundUI).
/// </summary>
public class BackGroundUI : MonoBehaviour
{
    public void CloseUI()
    {
        gameObject.SetActive(false);
    }
}
