// Stand-in for NGUI's NGUITools: helpers for activating, parenting, layering and finding things.
using UnityEngine;

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Instantiates prefab under parent at the local origin with unit scale and the parent's layer.
    /// The copy wakes (Awake) as it is made, as with any Instantiate.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null) return;
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            SetLayer(t.GetChild(i).gameObject, layer);
        }
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    /// <summary>
    /// The camera that draws the layer: a UI camera first, then the main camera, then any enabled one.
    /// </summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        foreach (UICamera uiCam in UICamera.list)
        {
            Camera cam = uiCam != null ? uiCam.cachedCamera : null;
            if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
        }
        Camera main = Camera.main;
        if (main != null && (main.cullingMask & layerMask) != 0) return main;
        foreach (Camera cam in Camera.allCameras)
        {
            if (cam != null && cam.enabled && (cam.cullingMask & layerMask) != 0) return cam;
        }
        return null;
    }

    /// <summary>
    /// The position of t in the local space of space (an ancestor of t), by the local transforms
    /// between them.
    /// </summary>
    internal static Vector3 PositionIn(Transform t, Transform space)
    {
        Vector3 p = Vector3.zero;
        for (Transform cur = t; cur != null && cur != space; cur = cur.parent)
        {
            Vector3 s = cur.localScale;
            p = cur.localRotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z) + cur.localPosition;
        }
        return p;
    }

    /// <summary>
    /// The rectangle covered by the active widgets under root, in the local space of space
    /// (widgets taken as centred on their position). False when there is no widget.
    /// </summary>
    internal static bool CalculateWidgetBounds(Transform root, Transform space, out float minX, out float minY, out float maxX, out float maxY)
    {
        minX = minY = float.MaxValue;
        maxX = maxY = float.MinValue;
        bool any = false;
        foreach (UIWidget w in root.GetComponentsInChildren<UIWidget>())
        {
            if (!w.gameObject.activeInHierarchy) continue;
            Vector3 c = PositionIn(w.transform, space);
            float hw = w.width * 0.5f;
            float hh = w.height * 0.5f;
            minX = Mathf.Min(minX, c.x - hw);
            maxX = Mathf.Max(maxX, c.x + hw);
            minY = Mathf.Min(minY, c.y - hh);
            maxY = Mathf.Max(maxY, c.y + hh);
            any = true;
        }
        return any;
    }
}
