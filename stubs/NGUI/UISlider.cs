// Stand-in for NGUI's UISlider (a progress bar with a thumb): keeps a value between 0 and 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    [SerializeField] float rawValue = 1f;

    public float value
    {
        get { return rawValue; }
        set { rawValue = Mathf.Clamp01(value); }
    }
}
