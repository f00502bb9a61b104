using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dialog that lists the prizes just won ("UI/PELRIMEXRewardDialogMgr"): a row per prize (the
/// item template's Icon sprite, Name and Num labels) under a title; OK closes it.
/// </summary>
public class PELRIMEXRewardDialogMgr : MonoBehaviour
{
    private static PELRIMEXRewardDialogMgr instance;
    public static PELRIMEXRewardDialogMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndRewardDialog);
                instance = obj.GetComponent<PELRIMEXRewardDialogMgr>();
            }
            return instance;
        }
    }

    public UILabel mTitleLabel;
    public UIGrid mGrid;
    public GameObject mItemTemplate;
    public GameObject mOkBtn;

    private System.Action mOnClose;

    void Awake()
    {
        UIEventListener.Get(mOkBtn).onClick += OnClickOkBtn;
    }

    /// <summary>
    /// isAddAward credits the prizes to the player and saves; otherwise they are only shown
    /// (isShowOnly: the caller has credited them). onClose runs when the dialog closes.
    /// </summary>
    public void OpenRewardDialogUI(List<PrizeShowData> prizeList, string title, System.Action onClose = null, bool isAddAward = false, bool isShowOnly = false)
    {
        mOnClose = onClose;
        mTitleLabel.text = string.IsNullOrEmpty(title) ? "恭喜获得" : title;
        foreach (Transform child in mGrid.GetChildList())
        {
            Destroy(child.gameObject);
        }
        foreach (PrizeShowData prize in prizeList)
        {
            GameObject go = NGUITools.AddChild(mGrid.gameObject, mItemTemplate);
            UIDialogMgr.Instance.SetGoodsItemSprite(prize.eGoodsType, go.transform.Find("Icon").GetComponent<UISprite>(), prize.nGoodsId, false, false);
            string name = string.IsNullOrEmpty(prize.strItemName) ? UIDialogMgr.Instance.GetGoodItemNameByTypeAndId(prize.eGoodsType, prize.nGoodsId) : prize.strItemName;
            go.transform.Find("Name").GetComponent<UILabel>().text = name;
            go.transform.Find("Num").GetComponent<UILabel>().text = "x" + prize.nGoodsNum;
            if (isAddAward && !isShowOnly)
            {
                GameProfile.SharedInstance.Player.CommonAddAwardItem(prize.eGoodsType, prize.nGoodsId, prize.nGoodsNum, string.Empty);
            }
        }
        if (isAddAward && !isShowOnly)
        {
            GameProfile.SharedInstance.Serialize();
        }
        mGrid.Reposition();
        NGUITools.SetActive(gameObject, true);
    }

    void OnClickOkBtn(GameObject go)
    {
        NGUITools.SetActive(gameObject, false);
        System.Action onClose = mOnClose;
        mOnClose = null;
        if (onClose != null)
        {
            onClose();
        }
    }
}
