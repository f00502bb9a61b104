using UnityEngine;

/// <summary>
/// The common message box: a text with OK and Cancel (a question) or with OK only (a notice).
/// A question's answer goes to mOnClickDelegate, which the callers set and clear themselves.
/// </summary>
public class CommonDialogUI : MonoBehaviour
{
    public delegate void OnClickDelegate(bool isOk);

    public OnClickDelegate mOnClickDelegate;

    public UILabel mContentLabel;
    public GameObject mOkBtn;
    public GameObject mCancelBtn;

    private bool mIsQuestion = false;

    void Awake()
    {
        UIEventListener.Get(mOkBtn).onClick += OnClickOkBtn;
        UIEventListener.Get(mCancelBtn).onClick += OnClickCancelBtn;
    }

    public void OpenCommonDialogUI(string content, bool bIsQuestion)
    {
        mIsQuestion = bIsQuestion;
        mContentLabel.text = content;
        NGUITools.SetActive(mCancelBtn, bIsQuestion);
        NGUITools.SetActive(gameObject, true);
    }

    public void CloseCommonDialogUI()
    {
        NGUITools.SetActive(gameObject, false);
    }

    void OnClickOkBtn(GameObject go)
    {
        OnAnswer(true);
    }

    void OnClickCancelBtn(GameObject go)
    {
        OnAnswer(false);
    }

    void OnAnswer(bool isOk)
    {
        CloseCommonDialogUI();
        AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Window_Open_Close);
        if (mIsQuestion && mOnClickDelegate != null)
        {
            mOnClickDelegate(isOk);
        }
    }
}
