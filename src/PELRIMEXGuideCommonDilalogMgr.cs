using System;
using UnityEngine;

/// <summary>
/// Guide dialogs: a text with an OK and a close button (the callback gets true for OK, false for
/// close), and the PK and entity-lottery tips. The first use of Instance loads the dialog.
/// </summary>
public class PELRIMEXGuideCommonDilalogMgr : MonoBehaviour
{
    static PELRIMEXGuideCommonDilalogMgr instance;

    public GameObject mGuideCommonDilalog;
    public UILabel mContentLabel;
    public GameObject mOkBtn;
    public GameObject mCloseBtn;

    Action<bool> mOnClick;

    public static PELRIMEXGuideCommonDilalogMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_GuideCommonDilogMgr);
                instance = go.GetComponent<PELRIMEXGuideCommonDilalogMgr>();
            }
            return instance;
        }
    }

    void Start()
    {
        UIEventListener.Get(mOkBtn).onClick += OnClickOkBtn;
        UIEventListener.Get(mCloseBtn).onClick += OnClickCloseBtn;
    }

    public void OpenGuideCommonDilalog(string content, Action<bool> onClick)
    {
        mContentLabel.text = content;
        mOnClick = onClick;
        mGuideCommonDilalog.SetActive(true);
    }

    void OnClickOkBtn(GameObject go)
    {
        CloseGuideCommonDilalog(true);
    }

    void OnClickCloseBtn(GameObject go)
    {
        CloseGuideCommonDilalog(false);
    }

    void CloseGuideCommonDilalog(bool isOk)
    {
        mGuideCommonDilalog.SetActive(false);
        Action<bool> onClick = mOnClick;
        mOnClick = null;
        if (onClick != null)
        {
            onClick(isOk);
        }
    }

    /// <summary>
    /// The lottery's integral is short: OK goes to the PK page, where integral is won.
    /// </summary>
    public void OpenIDGotoPkUI()
    {
        OpenGuideCommonDilalog("积分不足，去PK赢取积分吧！", (bool isOk) =>
        {
            if (isOk)
            {
                LotteryMgr.Instance.OnClickIntegraBtn();
            }
        });
    }

    /// <summary>
    /// Tells the player the physical prize draw can be played; OK opens it.
    /// </summary>
    public void OpenPELRIMEXEntityTipUI()
    {
        OpenGuideCommonDilalog("奖券已经够抽一次实物大奖了，去寻宝吧！", (bool isOk) =>
        {
            if (isOk)
            {
                LotteryMgr.Instance.OpenEntityLottery();
            }
        });
    }
}
