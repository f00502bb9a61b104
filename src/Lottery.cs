/*
 * Fills one lottery prize cell with its item, icon, name and count. SetIcon shows either a sprite
 * from UIDialogMgr or, for the Award type, a 60×60 texture polled from EntityAwardCache.
 */
using System.Collections;
using System.Collections.Generic;
using DataPool;
using Database;
using UnityEngine;

public class Lottery : MonoBehaviour
{

    public UISprite icon;
    public UILabel itemName;
    public LotteryItem lItem;
    public UITexture mLoadIcon;
    public UILabel mNumLabel;

    public void SetValue(LotteryItem item)
    {
        lItem = item;
        SetIcon((PrizeGoodsType)item.type, item.award_id);
        SetNameLabel(item.lotter_name);
    }

    public void SetIcon(PrizeGoodsType type, int itemID)
    {
        // Stopping coroutines first keeps an earlier image download from writing into a cell that
        // now shows a different prize.
        StopAllCoroutines();
        bool isShowImg = type == PrizeGoodsType.PrizeGoods_Award ? true : false;
        mLoadIcon.gameObject.SetActive(isShowImg);
        icon.gameObject.SetActive(!isShowImg);
        if (!isShowImg)
        {
            // The LimitCharacter_Prop type passes true as the fourth argument to
            // SetGoodsItemSprite, while the other sprite types pass false.
            if (type == PrizeGoodsType.PrizeGoods_LimitCharacter_Prop)
            {
                UIDialogMgr.Instance.SetGoodsItemSprite(type, icon, itemID, true, false);
            }
            else
            {
                UIDialogMgr.Instance.SetGoodsItemSprite(type, icon, itemID, false, false);
            }
        }
        else
        {
            StartCoroutine(downLoadPicture(itemID));
        }
    }

    public void SetNameLabel(string name)
    {
        itemName.text = name;
    }

    public void SetNumLabel(int num)
    {
        mNumLabel.text = string.Empty + num;
    }

    IEnumerator downLoadPicture(int entityID)
    {
        Texture2D tex = null;
        // The cache is polled once per frame until it returns a texture; if none is ever returned,
        // the loop keeps running until SetIcon or a disable stops it.
        while (tex == null)
        {
            tex = EntityAwardCache.getImageFromLocal(entityID, 60, 60);
            yield return 0;
        }
        mLoadIcon.mainTexture = tex;
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}
