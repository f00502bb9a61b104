// Stand-in for NGUI's UIScrollView: a clipped panel whose content is moved into view. The drag
// amount places the content: (0, 0) shows its top-left, (1, 1) its bottom-right. Moves are instant
// (no spring or momentum).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
    }

    public Movement movement = Movement.Horizontal;

    /// <summary>
    /// Set by the UICenterOnChild below this view when it wakes.
    /// </summary>
    public UICenterOnChild centerOnChild = null;

    /// <summary>
    /// The game's own addition to NGUI: whether the view asks its UICenterOnChild to recentre after
    /// a drag settles. Kept as a flag; the stand-in has no drag momentum to settle.
    /// </summary>
    public bool isCallRecenterInLateUpdate = true;

    UIPanel mPanel;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
    }

    public void ResetPosition()
    {
        SetDragAmount(0f, 0f, false);
    }

    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        if (p == null) return;

        float minX, minY, maxX, maxY;
        if (!NGUITools.CalculateWidgetBounds(transform, transform, out minX, out minY, out maxX, out maxY)) return;
        if (minX == maxX || minY == maxY) return;

        Vector4 clip = p.finalClipRegion;
        float hx = clip.z * 0.5f;
        float hy = clip.w * 0.5f;
        float left = minX + hx;
        float right = maxX - hx;
        float bottom = minY + hy;
        float top = maxY - hy;

        float ox = Mathf.Lerp(left, right, x);
        float oy = Mathf.Lerp(top, bottom, y);

        Vector3 relative = Vector3.zero;
        if (canMoveHorizontally) relative.x = clip.x - ox;
        if (canMoveVertically) relative.y = clip.y - oy;
        p.MoveRelative(relative);
    }
}
