/*
 * Sends the player's typed message to the server and shows the outcome in the tip label. Opening
 * resets the label to the hint; sending trims the text, refuses an empty or untouched one, posts
 * uid, version and message, and SendBack turns the reply's error_code into the tip.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Form in which the player sends a message (a question, or new contact details) to the server.
/// </summary>
public class UserMessageUI : MonoBehaviour
{
    private const string MSG_UPLOAD_USER_MESSAGE = "common/userMessage";
    private const string MessageHint = "请输入您的留言";

    public UILabel mMessageLabel;
    public UILabel mTipLabel;
    public GameObject mSendBtn;
    public GameObject mCloseBtn;

    private IMyNetwork net = new RealNetwork(GlobalConfig.SERVER_URL);

    void Awake()
    {
        UIEventListener.Get(mSendBtn).onClick += OnClickSendBtn;
        UIEventListener.Get(mCloseBtn).onClick += OnClickCloseBtn;
    }

    public void OpenUserMessageUI()
    {
        mMessageLabel.text = MessageHint;
        mTipLabel.text = string.Empty;
        NGUITools.SetActive(gameObject, true);
    }

    private void OnClickCloseBtn(GameObject go)
    {
        NGUITools.SetActive(gameObject, false);
    }

    private void OnClickSendBtn(GameObject go)
    {
        string message = mMessageLabel.text.Trim();
        // The label starts out holding the hint, so an untouched form equals MessageHint and is
        // refused like an empty one.
        if (message.Length == 0 || message == MessageHint)
        {
            mTipLabel.text = MessageHint;
            return;
        }
        Hashtable para = new Hashtable();
        para.Add("uid", PlayerInfoDataMgr.g_Udid);
        para.Add("version", GlobalConfig.GetVersion());
        para.Add("message", message);
        net.PostMessage(MSG_UPLOAD_USER_MESSAGE, SendBack, para);
    }

    private void SendBack(Hashtable ht)
    {
        // A null reply counts as a failure; only error_code 0 is success.
        bool sent = ht != null && JSONTools.ReadInt(ht["error_code"]) == 0;
        mTipLabel.text = sent ? "提交成功，感谢您的留言" : "提交失败，请稍后再试";
    }
}
