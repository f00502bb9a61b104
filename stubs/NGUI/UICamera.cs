// Stand-in for NGUI's UICamera: the component on a UI camera that turns touches into messages.
// Nothing is rendered and nothing is ray-cast; the host names the touched object instead.
//
// Host-facing methods (the host's `click`, `press` and `drag` commands call these; tests too):
//   UICamera.SimulateClick(GameObject go)               a tap: OnPress(true), OnPress(false), OnClick
//   UICamera.SimulatePress(GameObject go, bool pressed) OnPress(pressed) alone
//   UICamera.SimulateDrag(GameObject go, Vector2 delta) a drag gesture: OnPress(true),
//                                                        OnDrag(delta), OnPress(false); no OnClick
//   UICamera.IsReachable(GameObject go)                 whether a touch can reach go
// Each returns false and sends nothing when go cannot be touched: go is null or destroyed, not
// active in the hierarchy, its collider is disabled, or its UIButton/UIImageButton is disabled
// (NGUI's ray-cast would not hit it either). Otherwise it sets UICamera.currentTouch,
// currentTouchID, hoveredObject and currentCamera as NGUI does during an event, and sends each
// message to every component of go with SendMessage (private methods too). So the components'
// own OnClick/OnPress/OnDrag methods run, UIEventListener fires onClick/onPress/onDrag, UIButton
// runs its onClick delegates (enabled buttons only), UIToggle flips, UICenterOnClick centres.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>
    /// One touch (or the mouse): where it is, how far it moved and what it pressed.
    /// </summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
    }

    public static List<UICamera> list = new List<UICamera>();

    /// <summary>
    /// The camera of the event being handled (the last UI camera otherwise).
    /// </summary>
    public static Camera currentCamera;

    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -1;
    public static GameObject hoveredObject;

    static MouseOrTouch mTouch = new MouseOrTouch();

    public Camera cachedCamera
    {
        get { return GetComponent<Camera>(); }
    }

    void Awake()
    {
        if (!list.Contains(this)) list.Add(this);
        if (currentCamera == null) currentCamera = cachedCamera;
    }

    void OnDestroy()
    {
        list.Remove(this);
    }

    public static bool IsReachable(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider col = go.GetComponent<Collider>();
        if (col != null && !col.enabled) return false;
        UIButton button = go.GetComponent<UIButton>();
        if (button != null && !button.isEnabled) return false;
        UIImageButton imageButton = go.GetComponent<UIImageButton>();
        if (imageButton != null && !imageButton.isEnabled) return false;
        return true;
    }

    public static bool SimulateClick(GameObject go)
    {
        if (!IsReachable(go)) return false;
        Begin(go);
        Press(go, true);
        Press(go, false);
        if (go != null && go.activeInHierarchy) Notify(go, "OnClick", null);
        End();
        return true;
    }

    public static bool SimulatePress(GameObject go, bool pressed)
    {
        if (!IsReachable(go)) return false;
        Begin(go);
        Press(go, pressed);
        End();
        return true;
    }

    public static bool SimulateDrag(GameObject go, Vector2 delta)
    {
        if (!IsReachable(go)) return false;
        Begin(go);
        Press(go, true);
        mTouch.dragged = go;
        mTouch.delta = delta;
        mTouch.totalDelta = delta;
        mTouch.pos = mTouch.pos + delta;
        if (go != null && go.activeInHierarchy) Notify(go, "OnDrag", delta);
        mTouch.delta = Vector2.zero;
        Press(go, false);
        End();
        return true;
    }

    static void Begin(GameObject go)
    {
        mTouch = new MouseOrTouch();
        mTouch.current = go;
        mTouch.pos = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
        currentTouch = mTouch;
        currentTouchID = -1;
        hoveredObject = go;
        Camera cam = NGUITools.FindCameraForLayer(go.layer);
        if (cam != null) currentCamera = cam;
    }

    static void End()
    {
        currentTouch = null;
    }

    static void Press(GameObject go, bool pressed)
    {
        mTouch.pressed = pressed ? go : null;
        if (go != null && go.activeInHierarchy) Notify(go, "OnPress", pressed);
        if (!pressed) mTouch.dragged = null;
    }

    /// <summary>
    /// Sends the message to every component of go, as NGUI does.
    /// </summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null) return;
        if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
        else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
