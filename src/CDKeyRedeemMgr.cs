/*
 * Runs the gift code flow. Open resets the window. The redeem button checks the typed code and
 * posts it to the server with the player's uid. RedeemBack reads the reply and credits the listed
 * items to the profile's player. It then saves the profile and refreshes the money shown on the
 * character select window.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Window to redeem a gift code ("UI/CDkeyRedeemWindow"). The server checks the code and answers
/// the items it names ({id, num}), which are credited and saved; a code it refuses credits nothing.
/// </summary>
public class CDKeyRedeemMgr : MonoBehaviour
{
    private const string MSG_REDEEM_CDKEY = "common/cdkey";
    private const string KeyHint = "请输入兑换码";

    private static CDKeyRedeemMgr instance;
    public static CDKeyRedeemMgr Instance
    {
        get
        {
            // The first use of Instance loads the dialog and keeps its component, so later calls
            // reuse that same window.
            if (instance == null)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_CDKey);
                instance = obj.GetComponent<CDKeyRedeemMgr>();
            }
            return instance;
        }
    }

    public UILabel mKeyLabel;
    public UILabel mTipLabel;
    public GameObject mRedeemBtn;
    public GameObject mCloseBtn;

    private IMyNetwork net = new RealNetwork(GlobalConfig.SERVER_URL);

    void Awake()
    {
        UIEventListener.Get(mRedeemBtn).onClick += OnClickRedeemBtn;
        UIEventListener.Get(mCloseBtn).onClick += OnClickCloseBtn;
    }

    public void Open()
    {
        // The hint is written into the key label, so the redeem check can tell an untouched field
        // from a typed code.
        mKeyLabel.text = KeyHint;
        mTipLabel.text = string.Empty;
        NGUITools.SetActive(gameObject, true);
    }

    private void OnClickCloseBtn(GameObject go)
    {
        NGUITools.SetActive(gameObject, false);
    }

    private void OnClickRedeemBtn(GameObject go)
    {
        string key = mKeyLabel.text.Trim();
        // An empty code, or the unchanged hint, posts nothing and shows the hint again as the tip.
        if (key.Length == 0 || key == KeyHint)
        {
            mTipLabel.text = KeyHint;
            return;
        }
        Hashtable para = new Hashtable();
        para.Add("uid", PlayerInfoDataMgr.g_Udid);
        para.Add("cdkey", key);
        net.PostMessage(MSG_REDEEM_CDKEY, RedeemBack, para);
    }

    private void RedeemBack(Hashtable ht)
    {
        // A null reply shows a network error and credits nothing.
        if (ht == null)
        {
            mTipLabel.text = "网络异常，请稍后再试";
            return;
        }
        // A nonzero error_code or a missing data table are both reported as an invalid or used
        // code.
        if (JSONTools.ReadInt(ht["error_code"]) != 0 || !(ht["data"] is Hashtable))
        {
            mTipLabel.text = "兑换码无效或已使用";
            return;
        }
        ArrayList items = ((Hashtable)ht["data"])["items"] as ArrayList;
        PlayerStats player = GameProfile.SharedInstance.Player;
        foreach (object item in items)
        {
            Hashtable row = (Hashtable)item;
            // Each row adds num of item id, tagged with the message name as its source.
            player.AddItem(JSONTools.ReadInt(row["id"]), JSONTools.ReadInt(row["num"]), MSG_REDEEM_CDKEY);
        }
        // The profile is saved once, after all rows are credited.
        GameProfile.SharedInstance.Serialize();
        WndCharacterSelectUIMgr.Instance.UpdataCharMoney();
        mTipLabel.text = "兑换成功";
    }
}
