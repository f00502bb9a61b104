/*
 * Shows the icon, name, missing count and guide tip of one level-up prop, all read from the
 * level-up prop config by item id.
 */
using UnityEngine;

/// <summary>
/// Panel telling which level-up prop is missing and how many, and where it is found. The first use
/// of Instance loads it.
/// </summary>
public class CharacterLevelUpPropItemInfoPanelController : MonoBehaviour
{
    static CharacterLevelUpPropItemInfoPanelController instance;

    public static CharacterLevelUpPropItemInfoPanelController Instance
    {
        get
        {
            if (instance == null)
            {
                // The dialog is loaded only on first access, and the component is kept for reuse.
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_CharacterLevelUpPropItemInfoPanel);
                instance = go.GetComponent<CharacterLevelUpPropItemInfoPanelController>();
            }
            return instance;
        }
    }

    public UISprite mIcon;
    public UILabel mNameLabel;
    public UILabel mNeedLabel;
    public UILabel mGuideLabel;
    public GameObject mCloseBtn;

    void Awake()
    {
        UIEventListener.Get(mCloseBtn).onClick += OnClickCloseBtn;
    }

    public void ShowItemInfoPanel(int nItemId, int nNeedNum)
    {
        LevelUpPropConfigData config = null;
        // An id missing from the config logs an error and returns before the panel is activated,
        // so nothing is shown.
        if (!LoadConfigMgr.Instance.mLevelUpPropConfigData.TryGetValue(nItemId, out config))
        {
            Debug.LogError("not find level up prop id = " + nItemId);
            return;
        }

        NGUITools.SetActive(gameObject, true);
        mIcon.spriteName = config.strIcon;
        mNameLabel.text = config.strPropName;
        // A need of 3 is shown as "还需3个".
        mNeedLabel.text = "还需" + nNeedNum + "个";
        mGuideLabel.text = config.strGuidTip;
    }

    void OnClickCloseBtn(GameObject go)
    {
        NGUITools.SetActive(gameObject, false);
    }
}
