// Stand-in for NGUI's UIPanel: the group of widgets drawn together, with depth, render queue,
// alpha and an optional clip rectangle (the visible area of a scroll view).
using UnityEngine;

public class UIPanel : UIRect
{
    public enum RenderQueue
    {
        Automatic,
        StartAt,
    }

    /// <summary>
    /// NGUI keeps this enum in UIDrawCall; here it lives with the panel.
    /// </summary>
    public enum Clipping
    {
        None,
    }

    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;

    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth = 0;
    [SerializeField] Clipping mClipping = Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    /// <summary>
    /// The visible rectangle: the clip region moved by the clip offset, or the screen without clipping.
    /// </summary>
    public Vector4 finalClipRegion
    {
        get
        {
            if (mClipping != Clipping.None)
            {
                return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
            }
            return new Vector4(0f, 0f, Screen.width, Screen.height);
        }
    }

    public Vector2 GetViewSize()
    {
        Vector4 cr = finalClipRegion;
        return new Vector2(cr.z, cr.w);
    }

    /// <summary>
    /// Corners of the visible rectangle in the panel's space: bottom-left, top-left, top-right,
    /// bottom-right.
    /// </summary>
    public Vector3[] localCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - 0.5f * cr.z;
            float y0 = cr.y - 0.5f * cr.w;
            float x1 = x0 + cr.z;
            float y1 = y0 + cr.w;
            return new Vector3[]
            {
                new Vector3(x0, y0, 0f),
                new Vector3(x0, y1, 0f),
                new Vector3(x1, y1, 0f),
                new Vector3(x1, y0, 0f),
            };
        }
    }

    /// <summary>
    /// Moves the panel by relative (in its parent's space) while the clip rectangle stays where it
    /// was on screen, as NGUI's scroll views do.
    /// </summary>
    internal void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        mClipOffset = new Vector2(mClipOffset.x - relative.x, mClipOffset.y - relative.y);
    }
}
