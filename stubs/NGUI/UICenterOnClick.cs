// Stand-in for NGUI's UICenterOnClick: clicking this item centres it through the UICenterOnChild
// above it.
using UnityEngine;

public class UICenterOnClick : MonoBehaviour
{
    public void OnClick()
    {
        UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);
        if (center != null && center.enabled) center.CenterOn(transform);
    }
}
