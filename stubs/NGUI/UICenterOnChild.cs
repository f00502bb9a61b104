// Stand-in for NGUI's UICenterOnChild: placed on the content (e.g. a grid) of a scroll view, it
// moves the view so that one child sits in the middle of the visible area and reports it.
// The move is instant (NGUI springs there).
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public OnCenterCallback onCenter;

    /// <summary>
    /// The game's own addition to NGUI: whether Start centres on the nearest child.
    /// </summary>
    public bool callRecenterOnStart = true;

    UIScrollView mScrollView;
    GameObject mCenteredObject;

    public GameObject centeredObject
    {
        get { return mCenteredObject; }
    }

    void OnEnable()
    {
        FindScrollView();
    }

    void Start()
    {
        FindScrollView();
        if (callRecenterOnStart) Recenter();
    }

    void FindScrollView()
    {
        if (mScrollView == null) mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (mScrollView != null) mScrollView.centerOnChild = this;
    }

    /// <summary>
    /// Centres on the active child nearest to the middle of the visible area.
    /// </summary>
    public void Recenter()
    {
        FindScrollView();
        if (mScrollView == null || mScrollView.panel == null) return;
        UIPanel panel = mScrollView.panel;
        Vector4 clip = panel.finalClipRegion;
        Vector3 center = new Vector3(clip.x, clip.y, 0f);

        Transform closest = null;
        float min = float.MaxValue;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            Vector3 d = NGUITools.PositionIn(t, panel.transform) - center;
            d.z = 0f;
            float sqr = d.x * d.x + d.y * d.y;
            if (sqr < min)
            {
                min = sqr;
                closest = t;
            }
        }
        if (closest != null) CenterOn(closest);
    }

    public void CenterOn(Transform target)
    {
        FindScrollView();
        if (mScrollView == null || mScrollView.panel == null || target == null) return;
        UIPanel panel = mScrollView.panel;
        Vector4 clip = panel.finalClipRegion;
        Vector3 offset = NGUITools.PositionIn(target, panel.transform) - new Vector3(clip.x, clip.y, 0f);
        if (!mScrollView.canMoveHorizontally) offset.x = 0f;
        if (!mScrollView.canMoveVertically) offset.y = 0f;
        offset.z = 0f;
        panel.MoveRelative(-offset);

        mCenteredObject = target.gameObject;
        if (onCenter != null) onCenter(mCenteredObject);
    }
}
