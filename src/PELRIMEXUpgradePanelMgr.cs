using UnityEngine;

/// <summary>
/// The older character upgrade dialog. The first use of Instance loads it.
/// </summary>
public class PELRIMEXUpgradePanelMgr : UIBaseDialog
{
    static PELRIMEXUpgradePanelMgr instance;

    public static PELRIMEXUpgradePanelMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_PELRIMEXUpgradePanelMgr);
                instance = go.GetComponent<PELRIMEXUpgradePanelMgr>();
            }
            return instance;
        }
    }

    public override void CloseDialog()
    {
        gameObject.SetActive(false);
    }
}
