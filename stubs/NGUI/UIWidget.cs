// Stand-in for NGUI's UIWidget: a rectangle on screen with colour, alpha, depth and size. Nothing
// is drawn; the values are kept for the code and the host to read.
using UnityEngine;

public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value < 2 ? 2 : value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value < 2 ? 2 : value; }
    }

    /// <summary>
    /// NGUI sizes a widget to its art here; the stand-in has no art, so the size stays.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
    }
}
