using UnityEngine;

/// <summary>
/// Panel telling which level-up prop is missing and how many. The first use of Instance loads it.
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
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_CharacterLevelUpPropItemInfoPanel);
                instance = go.GetComponent<CharacterLevelUpPropItemInfoPanelController>();
            }
            return instance;
        }
    }

    public void ShowItemInfoPanel(int nItemId, int nNeedNum)
    {
        throw new System.NotImplementedException();
    }
}
