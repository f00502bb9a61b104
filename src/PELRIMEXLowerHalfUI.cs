using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A half of the prewar props screen: the lower half lists the props to buy for the coming run,
/// the upper half the props page shown after a level.
/// </summary>
public class PELRIMEXLowerHalfUI : MonoBehaviour
{
    /// <summary>
    /// The row copied for each prop, and the grid it is laid out in.
    /// </summary>
    public GameObject mItemSource;
    public UIGrid mGrid;

    private List<PELRIMEXPropsItem> mItems = new List<PELRIMEXPropsItem>();

    /// <summary>
    /// Lists the run's props with their levels (the shown type-4 items, as the props page does).
    /// isUp marks a change of mode, which only animates the half.
    /// </summary>
    public void UpdataLowerHalfUI(bool isUp, PrewarProps_State state)
    {
        NGUITools.SetActive(gameObject, true);
        List<PropBaseData> props = PropDataMgr.Instance.mListPropBaseData.FindAll(data =>
        {
            ItemData item = null;
            return LoadConfigMgr.Instance.mDicItemData.TryGetValue(data.nPropID, out item) && item.bIsShowPropUI != 0;
        });
        for (int i = 0; i < props.Count; i++)
        {
            if (i >= mItems.Count)
            {
                mItems.Add(NGUITools.AddChild(mGrid.gameObject, mItemSource).GetComponent<PELRIMEXPropsItem>());
            }
            mItems[i].OpenPropsItem(props[i], i, false);
        }
        for (int i = props.Count; i < mItems.Count; i++)
        {
            mItems[i].CloseItem();
        }
        mGrid.Reposition();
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
