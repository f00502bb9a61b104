/*
 * Tip popup that hides itself when its close button is clicked and, each time it opens, picks its
 * icon sprite from EndlessRankNetwork.IsSpecialDay.
 */
using UnityEngine;

public class EndlessTipPanel : MonoBehaviour {
    [SerializeField]
    GameObject mCloseBtn = null;
    [SerializeField]
    UISprite mIcon = null;

	// Use this for initialization
	void Start () {
        UIEventListener.Get(mCloseBtn).onClick += OnClose;
	}

    void OnClose(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 打开提示面板
    /// </summary>
    public void OpenTipPanel()
    {
        this.gameObject.SetActive(true);
        // The icon is optional. Without it, the panel only becomes visible.
        if (mIcon != null)
        {
            bool isSpecialTime = ISingleton<EndlessRankNetwork>.Instance.IsSpecialDay;
            mIcon.spriteName = isSpecialTime ? "ZongZi" : "BlueCoin";
        }
    }
}
