// Stand-in for NGUI's UIImageButton: a button that shows one of three sprites on its target
// (normal, pressed, disabled). isEnabled switches its collider and the sprite.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string pressedSprite;
    public string disabledSprite;

    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            else enabled = value;
            UpdateImage();
        }
    }

    void OnEnable()
    {
        UpdateImage();
    }

    void UpdateImage()
    {
        if (target == null) return;
        string sprite = isEnabled ? normalSprite : disabledSprite;
        if (!string.IsNullOrEmpty(sprite)) target.spriteName = sprite;
    }

    void OnPress(bool pressed)
    {
        if (target == null || !isEnabled) return;
        string sprite = pressed ? pressedSprite : normalSprite;
        if (!string.IsNullOrEmpty(sprite)) target.spriteName = sprite;
    }
}
