using UnityEngine;

/// <summary>
/// Window to redeem a gift code ("UI/CDkeyRedeemWindow").
/// </summary>
public class CDKeyRedeemMgr : MonoBehaviour
{
    private static CDKeyRedeemMgr instance;
    public static CDKeyRedeemMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_CDKey);
                instance = obj.GetComponent<CDKeyRedeemMgr>();
            }
            return instance;
        }
    }

    public void Open()
    {
        throw new System.NotImplementedException();
    }
}
