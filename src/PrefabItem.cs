/*
 * Icon slot for an item, showing its sprite and optionally the player's count of it. The atlas is
 * chosen from the icon id. The count comes from coins, special currency or the item store,
 * depending on item type.
 */
using UnityEngine;

public class PrefabItem : MonoBehaviour
{
    public UISprite mItemIcon = null;

    public UILabel mItemNum = null;

    private int mThisItemID = 0;
    /// <summary>
    /// Kept for callers only; OpenItemIcon sets mItemID, not this.
    /// </summary>
    public int ThisItemID 
    {
        get 
        { 
            return this.mThisItemID; 
        } 
        set 
        {
            this.mThisItemID = value; 
        }  
    }

    private int mItemID = 0;

    #region Private Methods
    void SetUI(int itemID,bool isUpdataNum,int needNum = -1, bool isMeet = false)
    {
        ItemData itemData = null;

        // An unknown id or a missing atlas logs an error and leaves the icon and count as they
        // were.
        if (!LoadConfigMgr.Instance.mDicItemData.TryGetValue(itemID, out itemData))
        {
            Debug.LogError("not find item id = " + itemID);
            return;
        }

        int nIcon = itemData.nItemIcon;
        // The atlas is picked by the icon id divided by 10000, and the sprite is named by the full
        // id; e.g. icon 20315 uses atlas "ItemIcon2" and sprite "20315".
        string icon_atlas = "ItemIcon" + (nIcon / 10000);
        
        UIAtlas dItemAtlas = AssetMgr.Instance.GetLoadObject(icon_atlas, eAssetType.eAssetType_Atlas) as UIAtlas;

        if (dItemAtlas == null)
        {
            Debug.LogError("not find atlas path = " + icon_atlas);
            return;
        }

        this.mItemIcon.atlas = dItemAtlas;
        this.mItemIcon.spriteName = "" + nIcon;
        this.mItemIcon.MakePixelPerfect();


        int haveNum = 0;

        if (isUpdataNum && this.mItemNum != null)
        {
            PlayerStats player = GameProfile.SharedInstance.Player;
            if (player != null)
            {
                // Any other item type leaves the count at 0.
                eItemType type = (eItemType)itemData.nItemType;

                if (type == eItemType.ItemType_Coin)
                {
                    haveNum = player.coinCount;
                }
                else if (type == eItemType.ItemType_Diamond)
                {
                    haveNum = player.specialCurrencyCount;
                }
                else if (type == eItemType.ItemType_BaseItem)
                {
                    haveNum = player.GetItemNum(itemID);
                }

                // -1 means no requirement: 3 owned with needNum 5 reads "3/5", and without a
                // requirement it reads "x3".
                if (needNum != -1)
                {
                    this.mItemNum.text = "" + haveNum + "/" + needNum;
                }
                else
                {
                    this.mItemNum.text = "x" + haveNum;
                }
            }
        }
    }
    #endregion
    #region
    public void OpenItemIcon(int itemID,bool isUpdataNum = true,int needNum = -1, bool isMeet = false)
    {
        NGUITools.SetActive(this.gameObject, true);

        this.mItemID = itemID;

        this.SetUI(this.mItemID, isUpdataNum, needNum, isMeet);
    }
    /// <summary>
    /// 刷新商品图片
    /// </summary>
    public void OpenItemIcon(PrizeGoodsType type, int goosID, bool isMaixPiece)
    {
        NGUITools.SetActive(this.gameObject, true);
        mItemID = goosID;
        // UIDialogMgr draws goods icons; the count label is not touched here, so SetNumLabel sets
        // it separately.
        UIDialogMgr.Instance.SetGoodsItemSprite(type, mItemIcon, goosID, isMaixPiece, false);
    }
    public void SetNumLabel(string numlabel)
    {
        if (this.mItemNum != null)
        {
            this.mItemNum.text = "x" + numlabel;
        }
    }

    public void CloseItemIcon()
    {
        NGUITools.SetActive(this.gameObject, false);
    }
    #endregion
}
