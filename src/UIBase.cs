using UnityEngine;

/// <summary>
/// Base of the full-screen windows: closing a window opens the one registered to come back to.
/// </summary>
public class UIBase : MonoBehaviour
{
    public delegate void preWindowOpenCallBack();

    /// <summary>
    /// The window to open again when this one closes; callers set it just before opening.
    /// </summary>
    public preWindowOpenCallBack PreWindowCallBack;

    public void CloseWindow()
    {
        if (PreWindowCallBack != null)
        {
            preWindowOpenCallBack callBack = PreWindowCallBack;
            PreWindowCallBack = null;
            callBack();
        }
    }
}
