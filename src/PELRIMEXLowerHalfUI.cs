using UnityEngine;

/// <summary>
/// A half of the prewar props screen: the lower half lists the props to buy for the coming run,
/// the upper half the props page shown after a level.
/// </summary>
public class PELRIMEXLowerHalfUI : MonoBehaviour
{
    public void UpdataLowerHalfUI(bool isUp, PrewarProps_State state)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// The props page: the prop rows to buy with coins or diamonds (WndPropUI).
    /// </summary>
    public void UpdataUpperHalfUI()
    {
        NGUITools.SetActive(gameObject, true);
        WndPropUIMgr.Instance.OpenWndPropUI();
    }
}
