/*
 * Gives global access to the prop window. The first read of Instance loads the dialog through
 * UIDialogMgr and takes its WndPropUIMgr component. Each method forwards to the WndPropUI
 * reference when it is set and does nothing otherwise.
 */
using UnityEngine;

public class WndPropUIMgr : MonoBehaviour
{

    // 单例
    private static WndPropUIMgr instance = null;

    public WndPropUI mWndPropUI = null;

    public static WndPropUIMgr Instance
    {
        get
        {
            //单例
            if (instance == null)
            {
                //创建面板
                GameObject dialog = UIDialogMgr.Instance.LoadDialog(eLoadDialog.eLoadDialog_WndPropUIMgr);
                // If the loaded dialog has no WndPropUIMgr component, instance stays null and the
                // next read loads the dialog again.
                instance = dialog.GetComponent<WndPropUIMgr>();
            }
            return instance;
        }
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void OpenWndPropUI()
    {
        if (this.mWndPropUI != null)
        {
            this.mWndPropUI.OpenWndPropUI();
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void CloseWndPropUI()
    {
        if (this.mWndPropUI != null)
        {
            this.mWndPropUI.CloseWndPropUI();
        }
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void PropUIDataUpdate()
    {
        if (this.mWndPropUI != null)
        {
            this.mWndPropUI.DataUpdate();
        }
    }
}
