/*
 * Shows a picture dialog and routes its two button clicks to callbacks stored by Open. Instance
 * loads the dialog once through UIDialogMgr and keeps the component in a static field. Start binds
 * both buttons, and Open fills the labels and sprite, stores the callbacks and activates the
 * object. A click hides the dialog before running its callback, so a callback that calls Open
 * again leaves the dialog shown.
 */
using System;
using UnityEngine;

/// <summary>
/// Yes/no dialog with a picture. Each button closes the dialog and then runs its callback. The
/// first use of Instance loads the dialog.
/// </summary>
public class ImageCommonDialog : MonoBehaviour
{
    static ImageCommonDialog instance;

    public UILabel mTitleLabel;
    public UILabel mSubTitleLabel;
    public UILabel mContentLabel;
    public UISprite mImageSprite;
    public GameObject mNoBtn;
    public GameObject mYesBtn;

    Action mOnNo;
    Action mOnYes;

    public static ImageCommonDialog Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_ImageCommonDialog);
                instance = go.GetComponent<ImageCommonDialog>();
            }
            return instance;
        }
    }

    void Start()
    {
        UIEventListener.Get(mNoBtn).onClick += OnClickNoBtn;
        UIEventListener.Get(mYesBtn).onClick += OnClickYesBtn;
    }

    public void Open(string title, string subTitle, string content, string spriteName, Action onNo, Action onYes)
    {
        mTitleLabel.text = title;
        mSubTitleLabel.text = subTitle;
        mContentLabel.text = content;
        mImageSprite.spriteName = spriteName;
        // These replace the callbacks of the previous Open; a null one makes its button only close
        // the dialog.
        mOnNo = onNo;
        mOnYes = onYes;
        gameObject.SetActive(true);
    }

    void OnClickNoBtn(GameObject go)
    {
        gameObject.SetActive(false);
        if (mOnNo != null)
        {
            mOnNo();
        }
    }

    void OnClickYesBtn(GameObject go)
    {
        gameObject.SetActive(false);
        if (mOnYes != null)
        {
            mOnYes();
        }
    }
}
