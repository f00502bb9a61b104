using UnityEngine;

/// <summary>
/// Popup that tells a function has opened after a level clear (opened through
/// WorldMapUIMgr.OpenFuncOpenUI); its button closes it.
/// </summary>
public class FuncOpenPopUI : MonoBehaviour
{
    /// <summary>
    /// eNone: nothing to show.
    /// </summary>
    public enum GuideMode
    {
        eNone = 0,
        eDeblockingNv = 1,
    }

    public UILabel mTipLabel;

    public GameObject mCloseBtn;

    void Start()
    {
        UIEventListener.Get(mCloseBtn).onClick += OnClickCloseBtn;
    }

    public void Open(GuideMode mode)
    {
        if (mode == GuideMode.eDeblockingNv)
        {
            CharacterStats character = GameProfile.SharedInstance.GetActiveCharacterForID(1002);
            mTipLabel.text = "可以解锁新角色" + character.displayName + "了！";
        }
        gameObject.SetActive(true);
    }

    void OnClickCloseBtn(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
