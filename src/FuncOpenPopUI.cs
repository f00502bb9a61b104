using UnityEngine;

/// <summary>
/// Popup that tells a function has opened after a level clear (opened through
/// WorldMapUIMgr.OpenFuncOpenUI).
/// </summary>
public class FuncOpenPopUI : MonoBehaviour
{
    /// <summary>
    /// eNone: nothing to show.
    /// </summary>
    public enum GuideMode
    {
        eNone = 0,
        eDeblockingNv = 1,
    }
}
