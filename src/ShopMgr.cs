using UnityEngine;

/// <summary>
/// The old shop dialog ("UI/ShopMgr").
/// </summary>
public class ShopMgr : MonoBehaviour
{
    private static ShopMgr instance;
    public static ShopMgr Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndShop);
                instance = obj.GetComponent<ShopMgr>();
            }
            return instance;
        }
    }

    public void OpenShopMainUI()
    {
        throw new System.NotImplementedException();
    }
}
