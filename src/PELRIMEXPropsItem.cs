/*
 * One selectable prop slot. Opening it stores the prop data and index, shows the level and icon,
 * and sets the selected marker; a click reports the slot's index to the dialog manager.
 */
using UnityEngine;

public class PELRIMEXPropsItem : MonoBehaviour
{
    public UISprite mItemSprite;
    public UILabel mLevelLabel;
    public GameObject mItemSelectedIcon;
    private PropBaseData mPropBaseData;
    private int nItemIndex;
    void Start()
    {
        UIEventListener.Get(gameObject).onClick += this.OnClickGameObject;
    }
    private void OnClickGameObject(GameObject go)
    {
        PELRIMEXPrewarPropsMgr.Instance.UpdataAfterSelectItem(nItemIndex);
    }
    /// <summary>
    /// Data and index are stored before the redraw, because UpdataPropUI reads mPropBaseData.
    /// </summary>
    public void OpenPropsItem(PropBaseData data,int itemIndex,bool isSelected)
    {
        gameObject.SetActive(true);
        mPropBaseData = data;
        nItemIndex = itemIndex;
        UpdataPropUI();
        UpdataSelectUI(isSelected);
    }
    //关闭自身
    public void CloseItem()
    {
        gameObject.SetActive(false);
    }
    //更新道具
    public void UpdataPropUI()
    {
        if (mPropBaseData == null)
        {
            return;
        }
        // 道具等级不能大于道具最大等级
        if (mPropBaseData.nPropLeve > mPropBaseData.nPropMaxLeve)
        {
            return;
        }

        mLevelLabel.text = "(Lv." + mPropBaseData.nPropLeve + "/" + mPropBaseData.nPropMaxLeve + ")";
        UIDialogMgr.Instance.SetItemSpriteAtlasForItemIconID(mItemSprite,mPropBaseData.nItemIcon,false,false);
    }
    /// <summary>
    /// Only toggles the marker, so the selection can change without redrawing the prop.
    /// </summary>
    public void UpdataSelectUI(bool isSelected)
    {
        if (isSelected)
        {
            NGUITools.SetActive(mItemSelectedIcon, true);
        }
        else
        {
            NGUITools.SetActive(mItemSelectedIcon, false);
        }
    }
}
