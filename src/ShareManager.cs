using UnityEngine;

/// <summary>
/// The share screen opened from a result screen: it stands in front of that screen with the
/// player's best endless score, and closing it shows the result screen again. The first use of
/// Instance loads it.
/// </summary>
public class ShareManager : MonoBehaviour
{
    static ShareManager instance;

    public GameObject mShareUI;
    public UILabel mScoreLab;
    public GameObject mCloseBtn;

    private GameObject mFromUI;

    public static ShareManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_ShareUI);
                instance = go.GetComponent<ShareManager>();
            }
            return instance;
        }
    }

    void Awake()
    {
        UIEventListener.Get(mCloseBtn).onClick += OnClickClose;
    }

    public void Open(GameObject fromUI)
    {
        mFromUI = fromUI;
        NGUITools.SetActive(mFromUI, false);
        NGUITools.SetActive(mShareUI, true);
        mScoreLab.text = "我在无尽模式跑出了" + GameProfile.SharedInstance.Player.endlessBestScore + "分";
    }

    private void OnClickClose(GameObject go)
    {
        NGUITools.SetActive(mShareUI, false);
        NGUITools.SetActive(mFromUI, true);
    }
}
