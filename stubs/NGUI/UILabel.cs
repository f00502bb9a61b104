// Stand-in for NGUI's UILabel: a text widget that keeps its text and font size.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] bool mEncoding = true;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = value; }
    }

    /// <summary>
    /// Whether [RRGGBB] colour codes in the text are read as colours (kept as a flag only).
    /// </summary>
    public bool supportEncoding
    {
        get { return mEncoding; }
        set { mEncoding = value; }
    }
}
